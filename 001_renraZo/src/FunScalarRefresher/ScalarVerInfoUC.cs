using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using renraZo.Util;

namespace renraZo.FunScalarRefresher
{
    /// <summary>
    /// Shows the version of the image loaded from a file or read from the scalar.
    /// </summary>
    public class ScalarVerInfoUC : UserControl
    {
        static readonly List<ScalarVerInfoUC> instances = new List<ScalarVerInfoUC>();
        readonly Label labDate = new Label();

        public ScalarVerInfoUC()
        {
            Label labTitle = new Label();
            labTitle.Location = new Point(4, 8);
            labTitle.Size = new Size(120, 20);
            labTitle.Text = "Version Date :";
            labDate.Location = new Point(128, 8);
            labDate.Size = new Size(200, 20);
            Controls.Add(labTitle);
            Controls.Add(labDate);
            instances.Add(this);
            UpdateInfo();
        }

        protected override void Dispose(bool disposing)
        {
            instances.Remove(this);
            base.Dispose(disposing);
        }

        void UpdateInfo()
        {
            labDate.Text = (ScalarRsUtil.fileVer.strDate.Length == 0) ? "UNKNOW" : ScalarRsUtil.fileVer.strDate;
        }

        public static void InvokeUpdate()
        {
            foreach (ScalarVerInfoUC uc in instances.ToArray())
                uc.SafeInvoke(uc.UpdateInfo);
        }
    }
}
