using renraZo.FunDpRefresher;

namespace renraZo.Comn
{
    /// <summary>
    /// The version dialog of the DP Refresher's config modes, with its two silent forms.
    /// </summary>
    public class ShowVerDiag : renraZo.FunIsp.ShowVerDiag
    {
        /// <summary>
        /// Writes ver.txt as the dialog does, without showing it.
        /// </summary>
        public static void ShowVersionA()
        {
            new ShowVerDiag().Dispose();
        }

        /// <summary>
        /// Dumps the DP and the HDMI EDID to edid_dp.bin and edid_hdmi.bin beside the exe.
        /// </summary>
        public static void DumpEdid()
        {
            DpRefresherCtrl.args = new string[] { "/DP-DP-D", "edid_dp.bin" };
            DpUtil.CommandMode();
            DpRefresherCtrl.args = new string[] { "/DP-HDMI-D", "edid_hdmi.bin" };
            DpUtil.CommandMode();
        }
    }
}
