using System;
using System.Globalization;
using System.Windows.Forms;
using renraZo.Util;

namespace renraZo.FunRegConfig
{
    /// <summary>
    /// The registers of the selected page: address, name, value (editable, hex) and notes, each
    /// row in its module's colour. An edited value goes to the profile through
    /// RegConfigUtil.UpdateRegister.
    /// </summary>
    public class RegPageUC : UserControl
    {
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(RegPageUC));
        static RegPageUC instance = null;

        readonly Label labProfile = new Label();
        readonly DataGridView grid = new DataGridView();

        public RegPageUC()
        {
            instance = this;
            labProfile.Dock = DockStyle.Top;
            labProfile.Height = 20;
            grid.Dock = DockStyle.Fill;
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.RowHeadersVisible = false;
            grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grid.MultiSelect = false;
            grid.Columns.Add("colAddress", "Address");
            grid.Columns.Add("colName", "Name");
            grid.Columns.Add("colValue", "Value");
            grid.Columns.Add("colNotes", "Notes");
            grid.Columns["colNotes"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            foreach (DataGridViewColumn col in grid.Columns)
                col.ReadOnly = col.Name != "colValue";
            grid.CellEndEdit += grid_CellEndEdit;
            Controls.Add(grid);
            Controls.Add(labProfile);
        }

        void ProfileChange(string strProfileName)
        {
            labProfile.Text = "Profile: " + strProfileName;
        }

        void PageChange()
        {
            grid.Rows.Clear();
            foreach (RegData reg in RegConfigUtil.pageRegs)
            {
                int n = grid.Rows.Add(string.Format("0x{0:X4}", reg.nAddress), reg.strName, reg.bData.ToString("X2"), reg.strNotes);
                grid.Rows[n].Tag = reg.nAddress;
                grid.Rows[n].DefaultCellStyle.BackColor = reg.color;
            }
        }

        void FocusChange(int nRowOffset)
        {
            foreach (DataGridViewRow row in grid.Rows)
            {
                if ((int)row.Tag == RegConfigUtil.ngAdrOffset + nRowOffset)
                {
                    grid.CurrentCell = row.Cells[0];
                    row.Selected = true;
                    grid.FirstDisplayedScrollingRowIndex = row.Index;
                    return;
                }
            }
        }

        void grid_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            DataGridViewCell cell = grid.Rows[e.RowIndex].Cells[e.ColumnIndex];
            int nAddress = (int)grid.Rows[e.RowIndex].Tag;
            byte bData;
            if (!byte.TryParse(Convert.ToString(cell.Value), NumberStyles.HexNumber, null, out bData))
            {
                RegData reg = RegConfigUtil.pageRegs.Find(r => r.nAddress == nAddress);
                cell.Value = reg.bData.ToString("X2");
                return;
            }
            // The page is rebuilt by UpdateRegister, so it runs after the edit has ended.
            BeginInvoke((MethodInvoker)(() => RegConfigUtil.UpdateRegister(nAddress, bData)));
        }

        public static void InvokeProfileChange(string strProfileName)
        {
            try
            {
                if (instance == null) return;
                instance.SafeInvoke(() => instance.ProfileChange(strProfileName));
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        public static void InvokePageChange()
        {
            try
            {
                if (instance == null) return;
                instance.SafeInvoke(() => instance.PageChange());
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        public static void InvokeFocusChange(int nRowOffset)
        {
            try
            {
                if (instance == null) return;
                instance.SafeInvoke(() => instance.FocusChange(nRowOffset));
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }
    }
}
