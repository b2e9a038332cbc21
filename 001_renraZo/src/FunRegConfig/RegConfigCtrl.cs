/*
 * Hosts the register configuration feature: the page selector and name search box pass their
 * values to RegConfigUtil, and the Profile button opens a modal ConfigDiag. The last constructed
 * control is kept in a static field so other code can rebuild the page list or jump to a page
 * through the static Invoke methods. Those methods run their work on the UI thread through
 * SafeInvoke and do nothing while no control exists.
 */
using System;
using System.Windows.Forms;
using renraZo.Util;

namespace renraZo.FunRegConfig
{
    public partial class RegConfigCtrl : FeatureCtrl
    {
        static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(RegConfigCtrl));
        /// <summary>
        /// Each constructor overwrites this, so the newest control receives the static Invoke
        /// calls.
        /// </summary>
        static RegConfigCtrl instance = null;

        public RegConfigCtrl()
        {
            InitializeComponent();
            instance = this;

            title = "Register Configuration";
        }

        #region utility
        private void tsBtnProfile_Click(object sender, EventArgs e)
        {
            try
            {
                ConfigDiag dlg = new ConfigDiag();
                dlg.ShowDialog();
                // Disposed explicitly because a form shown with ShowDialog is not disposed when it
                // closes.
                dlg.Dispose();
            }
            catch (Exception ex)
            {
                log.Error(ex);
                FMain.InvokeShowMessage(ex.Message, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region Register Configuration
        private void tsCboBoxPage_SelectedIndexChanged(object sender, EventArgs e)
        {
            RegConfigUtil.SelectPage(tsCboBoxPage.SelectedIndex);
        }

        private void tsTxtBoxSearch_TextChanged(object sender, EventArgs e)
        {
            RegConfigUtil.SearchByName(tsTxtBoxSearch.Text);
        }

        private void ProfileChange()
        {
            try
            {
                tsCboBoxPage.Items.Clear();

                // The bound is inclusive, so PageCount 3 gives four entries, "Page 0" to "Page 3".
                for (int nPage = 0; nPage <= RegConfigUtil.proConfig.PageCount; nPage++)
                {
                    tsCboBoxPage.Items.Add(string.Format("Page {0}", nPage));
                }

                // Page 0 is the VRTC window, pages 1..PageCount the VSB pages. Selecting index 0
                // raises SelectedIndexChanged, so the first page loads through SelectPage.
                if (tsCboBoxPage.Items.Count != 0)
                    tsCboBoxPage.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        public static void InvokeProfileChange()
        {
            try
            {
                if (instance == null)
                    return;

                instance.SafeInvoke(() =>
                {
                    instance.ProfileChange();
                });
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        public static void InvokePageChange(int nPage, int nIndex)
        {
            try
            {
                if (instance == null)
                    return;

                instance.SafeInvoke(() =>
                {
                    // Setting the index raises SelectedIndexChanged, so the page loads through
                    // SelectPage before focus moves to nIndex. If nPage is already selected, no
                    // event fires and no reload happens.
                    instance.tsCboBoxPage.SelectedIndex = nPage;
                    RegPageUC.InvokeFocusChange(nIndex);
                });
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }
        #endregion
    }
}
