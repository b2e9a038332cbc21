/*
 * Reads the shared DP settings from the configuration into the static DpRsEngine.opInfo, then
 * drives a DP_Agent device either to read version data or to program or dump an EDID image.
 * GetVersion stops the MPU, writes four version lines to ver.txt under the install path and resets
 * the MPU. CommandMode picks the action from the first command-line argument and the file from the
 * second. Both report their result through Environment.ExitCode: 0 on success, 1 on failure and -1
 * on an exception.
 */
using System;
using System.IO;
using renraZo.Util;
using log4net;

namespace renraZo.FunDpRefresher
{
    public class DpUtil
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(DpUtil));

        /// <summary>
        /// 共有設定
        /// </summary>
        static bool GetConfig(bool bScalerFW)
        {
            // Copies the configuration into the static opInfo that both public methods read, and
            // returns true once every field is copied.
            DpRsEngine.opInfo.bScalerFW = bScalerFW;

            CfgDpRefresher cfg = CfgDpRefresher.Load();

            DpRsEngine.opInfo.pageSelect = cfg.DpCfg.Page;
            DpRsEngine.opInfo.ioChip = cfg.DpCfg.IoChip;
            DpRsEngine.opInfo.pathSel = cfg.DpCfg.SmbPath;
            DpRsEngine.opInfo.clkSel = cfg.DpCfg.SmbClock;
            DpRsEngine.opInfo.chipSel = cfg.DpCfg.ChipSel;
            DpRsEngine.opInfo.addr = cfg.DpCfg.AddrSelect;

            // Resets the action to Dump and nEdidLen to the configured length, so callers must set
            // their own action and EDID length after this call, never before.
            DpRsEngine.opInfo.action = DpCfgActionType.Dump;
            DpRsEngine.opInfo.nEdidLen = cfg.DpCfg.EdidLen;
            DpRsEngine.opInfo.imageType = cfg.DpCfg.ImageType;

            DpRsEngine.opInfo.uUserDefine_Offset = (uint)cfg.DpCfg.UserDefine_Offset;
            // The configured size is in kilobytes and is stored in bytes, e.g. 4 becomes 4096.
            DpRsEngine.opInfo.uUserDefine_Size = (uint)(cfg.DpCfg.UserDefine_Size * 1024);

            return true;
        }

        /// <summary>
        /// DP-DumpVer
        /// </summary>
        public static void GetVersion()
        {
            // Records whether the MPU was stopped, so that every exit path after a stop restarts
            // it.
            bool bMPU_Stop = false;

            DP_Agent devDp = new DP_Agent();

            try
            {
                DpRsEngine.opInfo.bDoNot_MPU_Action = true;

                // The && chain stops the MPU only after the configuration and device
                // initialisation succeed; if either fails, the MPU is never stopped and no reset
                // follows.
                if (GetConfig(false) == true && devDp.Initial() == true && devDp.Dp_StopMPU() == true)
                {
                    bMPU_Stop = true;
                    DpRsEngine.opInfo.bShowVersion = true;
                    if (devDp.DoAction() == true)
                    {
                        //正常GetVersion
                        StreamWriter sw = new StreamWriter(WelveVan.InstallPath + @"ver.txt", false);

                        // BitConverter writes each byte as two hex digits joined by hyphens, e.g.
                        // bytes 0x01, 0x0A give "01-0A"; the file is overwritten on each run, not
                        // appended.
                        sw.WriteLine("renraZo " + BitConverter.ToString(devDp.bDataVer_SIO));
                        sw.WriteLine("Scaler " + BitConverter.ToString(devDp.bDataVer_Scaler));
                        sw.WriteLine("DP " + BitConverter.ToString(devDp.bDataVer_DP));
                        sw.WriteLine("HDMI " + BitConverter.ToString(devDp.bDataVer_HDMI));
                        sw.WriteLine();

                        sw.Close();

                        // Even with the versions written, the exit code is 0 only if the MPU
                        // restarts.
                        if (devDp.Dp_ResetMPU() == true)
                        {
                            Environment.ExitCode = 0;
                        }
                        else
                        {
                            Environment.ExitCode = 1;
                        }

                        return;
                    }
                }

                // Reached when any step fails; the MPU is restarted only if it was stopped.
                if (bMPU_Stop)
                {
                    devDp.Dp_ResetMPU();
                }
                Environment.ExitCode = 1;
            }
            catch (Exception ex)
            {
                // Also covers a failure while writing ver.txt, after the MPU was stopped, so it is
                // still restarted here.
                Environment.ExitCode = -1;
                log.Error(ex);
                if (bMPU_Stop)
                {
                    devDp.Dp_ResetMPU();
                }
            }
        }

        /// <summary>
        /// DP Refresher handle DP-DP-P file/ DP-DP-D file cmd line
        /// </summary>
        public static void CommandMode()
        {
            // A missing first or second argument throws on the args index, and the catch below
            // sets the exit code to -1.
            try
            {
                DP_Agent devDp = new DP_Agent();

                // A failure leaves 1, also when an earlier run in this process set 0.
                Environment.ExitCode = 1;

                // The switch is compared without case; the first match decides the action and the
                // EDID target.
                if (string.Compare(DpRefresherCtrl.args[0], "/DP-S-P", true) == 0)
                {
                    // Only the /DP-S- switches pass true for the scaler firmware flag and leave
                    // edidSel as it already is.
                    if (GetConfig(true) == false)
                    {
                        return;
                    }
                    DpRsEngine.opInfo.action = DpCfgActionType.Program;

                }
                else if (string.Compare(DpRefresherCtrl.args[0], "/DP-S-D", true) == 0)
                {
                    if (GetConfig(true) == false)
                    {
                        return;
                    }
                    DpRsEngine.opInfo.action = DpCfgActionType.Dump;
                }
                else if (string.Compare(DpRefresherCtrl.args[0], "/DP-HDMI-P", true) == 0)
                {
                    if (GetConfig(false) == false)
                    {
                        return;
                    }
                    DpRsEngine.opInfo.action = DpCfgActionType.Program;
                    DpRsEngine.opInfo.edidSel = DpCfgEdidSel.HDMI_DVI_EDID;
                }
                else if (string.Compare(DpRefresherCtrl.args[0], "/DP-HDMI-D", true) == 0)
                {
                    if (GetConfig(false) == false)
                    {
                        return;
                    }
                    DpRsEngine.opInfo.action = DpCfgActionType.Dump;
                    DpRsEngine.opInfo.edidSel = DpCfgEdidSel.HDMI_DVI_EDID;
                    // A dump reads one EDID block and overrides the configured length; programming
                    // keeps the configured length.
                    DpRsEngine.opInfo.nEdidLen = 1;
                }
                else if (string.Compare(DpRefresherCtrl.args[0], "/DP-DP-P", true) == 0)
                {
                    if (GetConfig(false) == false)
                    {
                        return;
                    }
                    DpRsEngine.opInfo.action = DpCfgActionType.Program;
                    DpRsEngine.opInfo.edidSel = DpCfgEdidSel.DP_EDID;

                }
                else if (string.Compare(DpRefresherCtrl.args[0], "/DP-DP-D", true) == 0)
                {
                    if (GetConfig(false) == false)
                    {
                        return;
                    }
                    DpRsEngine.opInfo.action = DpCfgActionType.Dump;
                    DpRsEngine.opInfo.edidSel = DpCfgEdidSel.DP_EDID;
                    DpRsEngine.opInfo.nEdidLen = 1;
                }
                else
                {
                    // An unknown switch returns without touching the device.
                    return;
                }

                // The second argument is appended directly to the install path, so it is taken as
                // a path relative to it.
                DpRsEngine.opInfo.fileName = WelveVan.InstallPath + DpRefresherCtrl.args[1];

                if (DpRsEngine.opInfo.action == DpCfgActionType.Dump)
                {
                    //create file first
                    Stream dpDataStreamOut = File.Open(DpRsEngine.opInfo.fileName, FileMode.Create, FileAccess.Write, FileShare.ReadWrite);
                    // FileMode.Create creates the output or truncates an existing one to empty
                    // before any device work, so a dump that fails later still leaves an empty
                    // file.
                    dpDataStreamOut.Close();
                }

                // Runs only after fileName, action and edidSel are set, since it reads them from
                // the same opInfo.
                if (DpRsEngine.opInfo.PrepareInfo() == false)
                {
                    return;
                }

                if (devDp.Initial() == false)
                {
                    return;
                }

                if (devDp.DoAction() == false)
                {
                    return;
                }

                // Exit code 0 is set only here; every early return above leaves the exit code 1.
                Environment.ExitCode = 0;
            }
            catch (Exception ex)
            {
                // Unlike GetVersion, this path does not restart an MPU.
                Environment.ExitCode = -1;
                log.Error(ex);
            }
        }
    }
}
