/*
 * A WinForms TextBox that accepts only a short number. OnKeyPress filters each typed character,
 * first against ValidString and then through check, which builds the text that the key would
 * produce. Ctrl+V and Shift+Insert go through the string overload of check before the base handler
 * pastes. Unless IntType is on, checkNum requires that text to parse as an int of at least 0, or
 * at least 1 when AllowZero is false. Delete over a full selection and leaving an empty field both
 * restore strInitValue, which the two property setters rewrite.
 */
using System;
using System.Linq;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Win32;

namespace renraZo.Util
{
    /// <summary>
    /// 二進位的TextBox控制項
    /// </summary>
    public class BinEdit : System.Windows.Forms.TextBox
    {
        /// <summary>
        /// Characters OnKeyPress lets through; setting IntType replaces this set either way.
        /// </summary>
        string ValidString = "01";      //可輸入的文字範圍
        /// <summary>
        /// Both AllowZero and IntType=true overwrite this, so the last setter wins, e.g.
        /// AllowZero=false then IntType=true leaves "0".
        /// </summary>
        string strInitValue = "0";      //初始值
        bool bAllowZero = true;         //是否可輸入0
        bool bIntType = false;          //是否為整數

        /// <summary>
        /// 建構式
        /// </summary>
        public BinEdit()
        {
            // An empty context menu replaces the default edit menu, so pasting is left to the
            // shortcuts ProcessCmdKey handles.
            ContextMenu = new System.Windows.Forms.ContextMenu();
            Text = strInitValue;
            // Three characters keep the value within 0–999, or down to "-99" in int mode.
            MaxLength = 3;
        }

        /// <summary>
        /// 初始值(0或1)
        /// </summary>
        [Category("Custom"),
        Description("Initial Value"),
        DefaultValue(true)]
        public bool AllowZero
        {
            get
            {
                return bAllowZero;
            }
            set
            {
                bAllowZero = value;
                if (bAllowZero)
                    strInitValue = "0";
                else
                    strInitValue = "1";
            }
        }
        /// <summary>
        /// 此元件是否為Int類型
        /// </summary>
        [Category("Custom"),
        Description("Is Int Type"),
        DefaultValue(false)]
        public bool IntType
        {
            get { return bIntType; }
            set
            {
                bIntType = value;
                if (bIntType)
                {
                    ValidString = "-0123456789";
                    strInitValue = "0";
                }
                else
                    ValidString = "0123456789";
            }
        }

        /// <summary>
        /// 處理組合鍵
        /// </summary>
        protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, System.Windows.Forms.Keys keyData)
        {
            //Ctrl+V、Shift+Insert
            if (keyData == (Keys.V | Keys.Control) || keyData == (Keys.Shift | Keys.Insert))
            {
                IDataObject iData = Clipboard.GetDataObject();
                string format = DataFormats.Text;
                // A clipboard without text, such as an image, pastes nothing.
                if (iData.GetData(format) == null)
                    return true;
                string input = iData.GetData(format).ToString().ToUpper();
                if (!check(input))  //若剪貼簿的值有誤則不貼上
                    return true;

                iData.SetData(input.ToUpper());

                // The clipboard gets the uppercased text, so the base handler pastes that copy.
                Clipboard.SetDataObject(input.ToUpper());
            }
            // Accepted pastes and all other keys reach the normal TextBox handling here.
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// 處理按下按鍵事件
        /// </summary>
        /// <param name="e"></param>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            //Delete鍵
            if (e.KeyData == Keys.Delete)
            {
                //按Delete且已被清除時設為0
                if (SelectionLength == Text.Length)
                {
                    SelectionLength = 0;
                    Text = strInitValue;
                    // Suppressing the key keeps the base control from deleting the value just
                    // restored.
                    e.SuppressKeyPress = true;
                }
            }
            base.OnKeyDown(e);
        }

        /// <summary>
        /// 處理按下按鍵事件，在此過濾不合法的字元
        /// </summary>
        /// <param name="e"></param>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar))
            {
                // ValidString sets Handled first; the check below can only block the key further.
                if (ValidString.IndexOf(e.KeyChar) == -1)
                    e.Handled = true;
                else
                    e.Handled = false;

                //加入輸入後驗證
                if (!check(e.KeyChar))
                    e.Handled = true;
            }

            base.OnKeyPress(e);
        }

        /// <summary>
        /// 處理離開欄位事件
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLeave(EventArgs e)
        {
            //輸入空值
            if (Text.Trim().Length == 0)
            {
                Text = strInitValue;
            }
            else
            {
                if (!bIntType)
                {
                    //沒有AllowZero，且欄位的值為0
                    if (!bAllowZero)
                    {
                        // When zero is barred, the value is raised to at least 1, e.g. "0" or
                        // "000" becomes "1".
                        Text = Math.Max(1, Convert.ToInt32(Text)).ToString();
                    }
                }
                else
                {
                    // Zero written in any form, such as "-0" or "00", is rewritten as "0", and so
                    // is text that is no number, such as a lone "-".
                    int nValue;
                    if (!int.TryParse(Text, out nValue) || nValue == 0)
                        Text = "0";
                }
            }

            base.OnLeave(e);
        }

        /// <summary>
        /// 檢查欄位輸入後的值 --------------------------------- char型態
        /// </summary>
        /// <param name="keyChar">所鍵入的值</param>
        private bool check(char keyChar)
        {
            try
            {
                // The key replaces the selection, e.g. Text "12" with the caret at 1 and key '5'
                // gives "152".
                string temp = Text.Substring(0, SelectionStart) + keyChar.ToString() + Text.Substring(SelectionStart + SelectionLength);

                if (!bIntType)
                {
                    return checkNum(temp);
                }
                // In int mode every allowed character passes, so a lone "-" can be typed before
                // its digits.
                return true;
            }
            catch (Exception) { return false; }
        }

        /// <summary>
        /// 檢查欄位輸入後的值 --------------------------------- string型態
        /// </summary>
        /// <param name="newStr"></param>
        private bool check(string newStr)
        {
            try
            {
                string temp = Text.Substring(0, SelectionStart) + newStr + Text.Substring(SelectionStart + SelectionLength);

                if (!bIntType)
                {
                    return checkNum(temp);
                }
                return true;
            }
            catch (Exception) { return false; }
        }

        /// <summary>
        /// 檢查欄位值 和 允許空值
        /// </summary>
        /// <param name="str"></param>
        private bool checkNum(string str)
        {
            try
            {
                // The whole candidate is parsed, and text that is not a number, such as "" or
                // "1-", goes to the catch and returns false.
                if (bAllowZero)
                {
                    if (Convert.ToInt32(str) < 0)
                        return false;
                }
                else
                {
                    // Without AllowZero, "0" or "00" is refused, so the first key in an empty
                    // field must be a nonzero digit.
                    if (Convert.ToInt32(str) <= 0)
                        return false;
                }
                return true;
            }
            catch (Exception) { return false; }
        }

        /// <summary>
        /// 判斷字串是否為數字
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static bool IsNum(string str)
        {
            try
            {
                // True only for text Convert.ToInt32 accepts, e.g. "12" or "-3"; "1.5" and "" give
                // false.
                Convert.ToInt32(str);
                return true;
            }
            catch (Exception) { return false; }
        }
    }
}
