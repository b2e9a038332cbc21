/*
 * Runs a console flash programmer for a chip reached through a port I/O driver, with the process
 * exit code as its result. Main either prints usage or hands the arguments to Start_ConsoleEx.
 * That method checks every argument's prefix and starts the driver. It loads the base address and
 * fills a ConsoleISPConfig whose chip type comes from CfgIsp. A version check, if asked for, ends
 * the run early; otherwise the options become ispConfig.opConfig and IspAction runs the job. After
 * the driver has started, every return path calls DrvMyPortIO.Release.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Xml.Serialization;
using System.Security.Permissions;
using log4net;
using renraZo.Hardware;
using renraZo.Util;
using renraZo.FunIsp;

namespace renraZo
{	
	/// <summary>
	/// Integer exit codes shared with the rest of the program; InitDriverFailed and
	/// FROZENCHK_UNPROTECTED both equal 2, so the value 2 alone does not tell them apart.
	/// </summary>
	public class ErrCode
	{
		public const int OK = 0;
		public const int Err = 1;
		//IniDriver
		public const int InitDriverFailed = 2;
		public const int FROZENCHK_UNPROTECTED = 2;
		public const int Erase1 = 101;
		public const int Erase2 = 102;
		public const int CalcSize = 103;
		public const int CheckInputData1 = 104;
		public const int CheckInputData2 = 105;
		public const int CheckInputData3 = 106;
		public const int CheckInputData4 = 107;
		public const int CheckInputData5 = 108;
		public const int CheckInputData6 = 109;
		public const int CheckInputData_PartialData1 = 110;
		public const int CheckInputData_PartialData2 = 111;
		public const int CheckInputData_PartialData3 = 112;
		public const int EnterIsp = 113;

        public const int GetFlashInfo = 114;
        public const int ReadFile = 115;
		public const int LoadFile = 116;
		public const int PrepareDump = 117;
		public const int ReadData1 = 118;
		public const int ReadData2 = 119;
		public const int ChipErase = 120;
        public const int PrepareProgram_FullImage = 121;
        public const int FlashSizeUnknow = 122;
        public const int GetBaseAddress = 123;
        public const int PrepareProgram_UserMode = 124;
        public const int PrepareProgram_UserModeDuplicate = 125;
        public const int WriteEnable = 126;
        public const int PrepareProgram_Isp = 127;
        public const int ReadData_RomCode = 128;
        public const int VerifyData1 = 129;
        public const int VerifyData2 = 130;
        public const int ReadStatusRegister = 131;
        public const int Process_IspSignature1 = 132;
        public const int Process_IspSignature2 = 133;
        public const int SaveDump1 = 134;
        public const int SaveDump2 = 135;
        public const int WriteData1 = 136;
        public const int WriteData2 = 137;
        public const int WriteStatusRegister = 138;
        public const int PrepareProgram_PartialData = 139;
        public const int CheckNotifyApp = 140;
        public const int NotSupport = 141;
    }

    class renraZoFlashProg
    {
        /// <summary>
        /// Start_ConsoleEx writes only the Info line on exit through this logger; the log4net
        /// configuration call appears only in Start_Console.
        /// </summary>
        static readonly ILog log = LogManager.GetLogger(typeof(renraZoFlashProg));

        /// <summary>
        /// With no arguments only the usage text is printed and the exit code keeps its default of
        /// 0; anything else except a leading "/?" goes to Start_ConsoleEx.
        /// </summary>
        static void Main(string[] args)
        {
            try
            {
                if (args.Length != 0)
                {
                    // The third argument true makes the match ignore case, so "/?" is the only
                    // form, with no letters to vary.
                    if (String.Compare(args[0], "/?", true) == 0)
                    {
                        ShowUsage();
                        System.Environment.ExitCode = ErrCode.OK;
                        return;
                    }
                    Start_ConsoleEx(args);
                }
                else
                {
                    ShowUsage();
                }
            }
            catch (Exception ex)
            {
                // Any exception that escapes is printed here. The exit code keeps whatever value
                // it had at that moment.
                Console.WriteLine("<<Error: {0}>>", ex);
            }
        }

        /// <summary>
        /// Lists the option prefixes that Start_ConsoleEx accepts; "xK" values are sizes in
        /// kilobytes.
        /// </summary>
        static void ShowUsage()
        {
            System.Console.WriteLine("Program:           renraZoFlash /p:filename");
            System.Console.WriteLine("Dump:              renraZoFlash /d:filename");
            System.Console.WriteLine("Dump Region:       renraZoFlash /d:filename /dbase=xK /data=xK");
            System.Console.WriteLine("Port Select:       renraZoFlash /port1");
            System.Console.WriteLine("Show Version:      renraZoFlash /v");
			System.Console.WriteLine("Frozen State:      renraZoFlash /FCHK");
			System.Console.WriteLine("Check Version:     renraZoFlash /VER=xxxxxxxx");
            System.Console.WriteLine("               ex: renraZoFlash /VER=0A0C1F00");
            System.Console.WriteLine("Check OEM Version: renraZoFlash /VER-OEM=xxxxxxxx:xxxxxxxx");
            System.Console.WriteLine("               ex: renraZoFlash /VER-OEM=FWCT10A");
            System.Console.WriteLine("               ex: renraZoFlash /VER-OEM=M00CT10A:M00CT10A.bin");
            System.Console.WriteLine("Program Region:    renraZoFlash /pd:filename /dbase=xK /data=xK");
            System.Console.WriteLine("ISP Size:          renraZoFlash /isp=xK");
            System.Console.WriteLine("USER Code Size:    renraZoFlash /user=xK");
            System.Console.WriteLine("Erase command:     renraZoFlash /erase=4K/64K");
            System.Console.WriteLine("Lock Flash:        renraZoFlash /L");
            System.Console.WriteLine("UnLock Flash:      renraZoFlash /UL");
            System.Console.WriteLine("MAF:               Please add /MAF if your chip is NCT6687");
            System.Console.WriteLine("               ex: renraZoFlash /p:filename /MAF");
            System.Console.WriteLine("Note: Only support /p, /d, /erase, /v and /VER-OEM on NCT669X.");
        }

        /// <summary>
        /// Picks the chip type by looking up the first three characters of IspUtil.ChipIDSel in the
        /// loaded CfgIsp chip list. Substring throws if ChipIDSel has fewer than three characters.
        /// NCT6683 is the default; it is kept when no entry matches or when the matching entry's
        /// Type is not "MMIO".
        /// </summary>
        static void PrepareLPCDefaultStatus(ConsoleISPConfig ispConfig)
        {
            CfgIsp cfgIsp = CfgIsp.Load();

            string id = IspUtil.ChipIDSel.Substring(0, 3);
            //ChipID is NCT6683 or NCT6692
            ispConfig.ChipSel = CfgIspChipSel.NCT6683;
            foreach (ChipType type in cfgIsp.ChipTypes)
            {
                if (type.ChipID != id)
                {
                    continue;
                }
                if (type.Type == "MMIO")
                {
                    ispConfig.ChipSel = CfgIspChipSel.NCT6692;
                    IspUtil.ChipTypeMMIO = true;
                }
                // Only the first entry with a matching ChipID is considered.
                break;
            }



            // These port and offset values are fixed defaults; of them, only UsePort0 can later be
            // changed by an argument (/PORT1), while /MAF can replace ChipSel.
            ispConfig.FlashSel = 0;
            ispConfig.BaseAddressConfig = CfgIspBaseAddressConfig.BaseAddrConfig_Sys;
            ispConfig.Type_PageIndexData.PagePort[0] = 0x0a;
            ispConfig.Type_PageIndexData.PagePort[1] = 0x20;
            ispConfig.Type_SIO6681Memory.AddressHPort[0] = 0x0a;
            ispConfig.Type_SIO6681Memory.AddressHPort[1] = 0x10;
            ispConfig.UsePort0 = true;
            ispConfig.Type_PageIndexData.Lock = true;
            ispConfig.Type_PageIndexData.PageOffset[0] = 12;
            ispConfig.Type_PageIndexData.PageOffset[1] = 0;
            ispConfig.ClearPage = true;
        }

        /// <summary>
        /// Works in fixed stages: prefix check, driver start, config defaults, the MMIO command
        /// filter, version checks, option parsing, then one ISP action. Exit code Err is preset, so
        /// a run counts as a success only if later code sets another value.
        /// </summary>
        static void Start_ConsoleEx(string[] args)
        {
            string fileName;
            string strParam;
            bool IsUsedErase = false;

            // Each argument is upper-cased and matched by prefix only, so "/V" also admits any
            // text that starts with /V, and "/L" admits "/LOCK"; such text passes here even if no
            // branch below handles it.
            for (int p = 0; p < args.Length; p++)
            {
                if (!args[p].ToUpper().StartsWith("/D:") &&
                    !args[p].ToUpper().StartsWith("/P:") &&
                    !args[p].ToUpper().StartsWith("/ISP=") &&
                    !args[p].ToUpper().StartsWith("/USER=") &&
                    !args[p].ToUpper().StartsWith("/DBASE") &&
                    !args[p].ToUpper().StartsWith("/PD:") &&
                    !args[p].ToUpper().StartsWith("/DATA=") &&
                    !args[p].ToUpper().StartsWith("/V") &&
                    !args[p].ToUpper().StartsWith("/VER=") &&
                    !args[p].ToUpper().StartsWith("/VER-OEM=") &&
                    !args[p].ToUpper().StartsWith("/ERASE=") &&
                    !args[p].ToUpper().StartsWith("/L") &&
                    !args[p].ToUpper().StartsWith("/UL") &&
                    !args[p].ToUpper().StartsWith("/PORT1") &&
                    !args[p].ToUpper().StartsWith("/MAF") &&
					!args[p].ToUpper().StartsWith("/FCHK"))
                {
                    Console.WriteLine("Parameter " + p + " format not correct.");
                    // Waits for a line of input on the console before it exits.
                    Console.ReadLine();
                    System.Environment.ExitCode = ErrCode.Err;
                    return;
                }
            }

            System.Environment.ExitCode = ErrCode.Err;

            if (IspAction.UiObj == null) IspAction.UiObj = new IspUI_Console();

            // Environment.Exit ends the process with code 2 at once, so the return after it is
            // never reached.
            if (!DrvMyPortIO.Initiate())
            {
                Console.WriteLine("Initial PortI/O Driver failed.");
                DrvMyPortIO.Release();
                System.Environment.Exit(ErrCode.InitDriverFailed);
                return;
            }
            // Must load baseAddr first
            IspUtil.LoadBaseAddress();
            ConsoleISPConfig ispConfig = new ConsoleISPConfig();
            PrepareLPCDefaultStatus(ispConfig);

            // On MMIO chips only /V-prefixed arguments, /D:, /P: and /ERASE= are allowed. Because
            // "/VER=" also starts with /V, it needs its own exclusion. Any other argument, such as
            // /PORT1 or /MAF, stops the run with exit code 141.
            if (IspUtil.ChipTypeMMIO)
            {
                IspUtil.LoadChannelAddress();
                for (int p = 0; p < args.Length; p++)
                {
                    if ((args[p].ToUpper().StartsWith("/V") ||
                        args[p].ToUpper().StartsWith("/VER-OEM=") ||
                        args[p].ToUpper().StartsWith("/D:") ||
                        args[p].ToUpper().StartsWith("/P:") ||
                        args[p].ToUpper().StartsWith("/ERASE=")) &&
						!args[p].ToUpper().StartsWith("/VER="))
                    {
                        //Is supported command
                    }
                    else
                    {
                        //Is not supported command
                        Console.WriteLine("Command {0} Not Support on NCT669x, ExitCode={1}", args[p], ErrCode.NotSupport);
                        System.Environment.ExitCode = ErrCode.NotSupport;
                        DrvMyPortIO.Release();
                        return;
                    }
                }
            }

            // Version checks come before all other options: the first /VER= or /VER-OEM= in
            // argument order runs CheckVersion, and the run ends there, so any other argument is
            // ignored.
            for (int p = 0; p < args.Length; p++)
            {
                if (args[p].ToUpper().StartsWith("/VER="))
                {
                    // Substring(5) removes "/VER="; for example "/ver=0a0c1f00" passes "0A0C1F00"
                    // with mode 0.
                    IspUtil.CheckVersion(0, args[p].Substring(5).ToUpper(), ispConfig);
                    Console.WriteLine("ExitCode=" + System.Environment.ExitCode);
                    DrvMyPortIO.Release();
                    log.Info("============================== renraZoFlashProg Exit");
                    return;
                }
                else if (args[p].ToUpper().StartsWith("/VER-OEM="))
                {
                    // The "/VER-OEM=" prefix is 9 characters long. Only the version text before
                    // an optional ":file" is upper-cased.
                    string strVer = args[p].Substring(9);
                    int nColon = strVer.IndexOf(':');
                    // For example "/VER-OEM=m00ct10a:m00ct10a.bin" passes "M00CT10A:m00ct10a.bin"
                    // with mode 1, which keeps the case of the file name.
                    IspUtil.CheckVersion(1, nColon < 0 ? strVer.ToUpper() : strVer.Substring(0, nColon).ToUpper() + strVer.Substring(nColon), ispConfig);
                    Console.WriteLine("ExitCode=" + System.Environment.ExitCode);
                    DrvMyPortIO.Release();
                    log.Info("============================== renraZoFlashProg Exit");
                    return;
                }
            }

            fileName = "";
            strParam = "";

            // Options are applied in argument order, so a later one overwrites an earlier one;
            // "/d:a.bin /p:b.bin" ends as a program of b.bin.
            for (int p = 0; p < args.Length; p++)
            {
                if (args[p].ToUpper().StartsWith("/D:"))
                {
                    fileName = args[p].Substring(3);            // Get dump File name                      
                    Console.WriteLine("FileName = " + fileName);
                    // set for dump 
                    ispConfig.opConfig.IdxAction = 1;
                }
                else if (args[p].ToUpper().StartsWith("/P:"))
                {
                    fileName = args[p].Substring(3);            // Get program File name                      
                    Console.WriteLine("FileName = " + fileName);
                    // set for program
                    ispConfig.opConfig.IdxAction = 0;
                }
                else if (args[p].ToUpper().StartsWith("/PD:"))
                {
                    fileName = args[p].Substring(4);            // Get program File name                      
                    Console.WriteLine("FileName = " + fileName);
                    // set for 'program Partial Data'
                    ispConfig.opConfig.IdxAction = 0;
                    // IdxType 3 marks a partial-region program; it needs /DATA= and is checked
                    // after the loop.
                    ispConfig.opConfig.IdxType = 3;
                }
                else if (args[p].ToUpper().StartsWith("/PORT1"))
                {
                    ispConfig.UsePort0 = false;
                }
                else if (args[p].ToUpper().StartsWith("/ISP="))
                {
                    // "4K" gives index 0 and "8K" gives 1. Any other value clears
                    // ispConfig.status; parsing still continues, so every bad argument gets
                    // reported, but no flash action runs afterwards.
                    strParam = args[p].ToUpper().Substring(5);
                    if (strParam == "4K")
                    {
                        ispConfig.opConfig.IdxIspCodeSize = 0;
                    }
                    else if (strParam == "8K")
                    {
                        ispConfig.opConfig.IdxIspCodeSize = 1;
                    }
                    else
                    {
                        ispConfig.status = false;
                        Console.WriteLine("Arg[" + p + "] " + strParam + " Invalid Argument.");
                    }
                }
                else if (args[p].ToUpper().StartsWith("/USER="))
                {
                    strParam = args[p].ToUpper().Substring(6);
                    // The indexes climb in 32K steps: 60K is 0 and 252K is 6, so "/user=124K"
                    // gives 2.
                    switch (strParam)
                    {
                        case "252K":
                            ispConfig.opConfig.IdxCodeSize = 6;
                            break;
                        case "220K":
                            ispConfig.opConfig.IdxCodeSize = 5;
                            break;
                        case "188K":
                            ispConfig.opConfig.IdxCodeSize = 4;
                            break;
                        case "156K":
                            ispConfig.opConfig.IdxCodeSize = 3;
                            break;
                        case "124K":
                            ispConfig.opConfig.IdxCodeSize = 2;
                            break;
                        case "92K":
                            ispConfig.opConfig.IdxCodeSize = 1;
                            break;
                        case "60K":
                            ispConfig.opConfig.IdxCodeSize = 0;
                            break;
                        default:
                            ispConfig.status = false;
                            Console.WriteLine("Arg[" + p + "] " + strParam + " Invalid Argument.");
                            break;
                    }
                }
                else if (args[p].ToUpper().StartsWith("/DBASE="))
                {
                    // Splitting on '=' and then on 'K' keeps the leading number. For example,
                    // "/dbase=64K" gives "64", and 64 * 1024 = 65536 bytes. A value that is no
                    // number, or too large, is an invalid argument, as with /ISP=.
                    string[] strTemp = args[p].ToUpper().Split('=');
                    strTemp = strTemp[1].Split('K');

                    try
                    {
                        // A value without K parses the same way, since Split leaves the whole
                        // text; "/dbase=64" also gives 65536. A negative number such as "-1"
                        // parses to -1024 and is caught by the region check after the loop.
                        ispConfig.opConfig.PartialDatas.UserDefineOffset = Int16.Parse(strTemp[0]) * 1024;
                        ispConfig.opConfig.IdxType = 3;
                    }
                    catch (Exception e)
                    {
                        ispConfig.status = false;
                        Console.WriteLine(e.Message);
                    }

                }
                else if (args[p].ToUpper().StartsWith("/DATA="))
                {
                    string[] strTemp = args[p].ToUpper().Split('=');
                    strTemp = strTemp[1].Split('K');

                    try
                    {
                        // Int16.Parse caps the size at 32767K; a size of 0 passes here but is
                        // rejected by the region check after the loop.
                        ispConfig.opConfig.PartialDatas.UserDefineSize = Int16.Parse(strTemp[0]) * 1024;
                        ispConfig.opConfig.IdxType = 3;
                    }
                    catch (Exception e)
                    {
                        ispConfig.status = false;
                        Console.WriteLine(e.Message);
                    }
                }
                else if (args[p].ToUpper().StartsWith("/ERASE="))
                {
                    // 4K erase units map to 1 and 64K units to 0; using /ERASE= also requires a
                    // program action, which is checked after the loop.
                    IsUsedErase = true;
                    strParam = args[p].ToUpper().Substring(7);
                    switch (strParam)
                    {
                        case "4K":
                            ispConfig.opConfig.EraseUnitSize = 1;
                            break;
                        case "64K":
                            ispConfig.opConfig.EraseUnitSize = 0;
                            break;
                        default:
                            ispConfig.status = false;
                            Console.WriteLine("Arg[" + p + "] " + strParam + " Invalid Argument.");
                            break;
                    }
                }

                // Unlike the prefix tests, /V must match exactly, ignoring case. It reads the
                // version at once during parsing, so in "/V /P:x" the read comes before
                // programming. It also uses ChipSel as it is at that moment, so a /MAF given after
                // /V is not yet applied.
                if (String.Compare(args[p], "/V", true) == 0)
                {
                    IspAction.chipSel = ispConfig.ChipSel;
                    string info = IspUtil.GetFirmwareInfo_FromLpc(ispConfig); Console.WriteLine(info);
                    // The version was read. The reader leaves the exit code alone, because the
                    // read after a program must keep that program's result.
                    if (info.Length != 0)
                        Environment.ExitCode = 0;
                }

				if (String.Compare(args[p], "/FCHK", true) == 0)
				{
                    IspAction.chipSel = ispConfig.ChipSel;
                    // The frozen state is printed here; this branch leaves the exit code as it is.
                    string info = IspUtil.GetFrozenState(ispConfig); Console.WriteLine(info);
				}

				// /L and /UL both choose action 5 and differ only in the status value written;
				// "/UL" does not start with "/L", so the two never overlap.
				if ( args [p].ToUpper ().StartsWith ("/L"))
                {
                    ispConfig.opConfig.IdxAction = 5;   //Write FlashConfig
                    ispConfig.opConfig.FlashStatus = 28;//lock by write Status Register
                }
                if (args[p].ToUpper().StartsWith("/UL"))
                {
                    ispConfig.opConfig.IdxAction = 5;   //Write FlashConfig
                    ispConfig.opConfig.FlashStatus = 0; //Unlock by clear Status Register
                }
                // Forces NCT6687 by name; on MMIO chips this argument was already refused above.
                if (args[p].ToUpper().StartsWith("/MAF"))
                {
                    ispConfig.ChipSel = CfgIspChipSel.NCT6687;
                    IspUtil.ChipNameSel = "NCT6687";
                }
            }

            // A cleared status means an invalid size or erase argument; the run then stops with
            // exit code Err.
            if (ispConfig.status == true)
            {
                // Erase is accepted only with a program action, IdxAction 0.
                if (IsUsedErase == true)
                {
                    if (ispConfig.opConfig.IdxAction != 0)
                    {
                        Console.WriteLine("ERASE command format error");
                        DrvMyPortIO.Release();
                        log.Info("============================== renraZoFlashProg Exit");
                        return;
                    }
                }
                if (ispConfig.opConfig.IdxType == 3)
                {
                    // A partial region needs a positive size and a non-negative offset. Otherwise
                    // the run stops without touching the flash.
                    if (ispConfig.opConfig.PartialDatas.UserDefineSize > 0 && !(ispConfig.opConfig.PartialDatas.UserDefineOffset < 0))
                    {
                        // Default = 1 is set only once both region bounds have passed the check.
                        ispConfig.opConfig.PartialDatas.Default = 1;
                    }
                    else
                    {
                        Console.WriteLine("Data region command format error");
                        DrvMyPortIO.Release();
                        log.Info("============================== renraZoFlashProg Exit");
                        return;
                    }
                }
                // Only program (0), dump (1) and flash-config write (5) are run; with any other
                // IdxAction value the run just releases the driver.
                if (ispConfig.opConfig.IdxAction == 0 || ispConfig.opConfig.IdxAction == 1 || ispConfig.opConfig.IdxAction == 5) //'FlashConfig base address
                {
                    //read file
                    IspAction.ExecuteAction(fileName, ispConfig.opConfig);
                    // ExecuteAction is called first with the file name and options, and then
                    // IspProcess is called on IspAction.instance with the whole config.
                    IspAction.instance.IspProcess(ispConfig);

                    // After a program action the firmware version is read again and printed; the
                    // read leaves the exit code set by the program step unchanged.
                    if (ispConfig.opConfig.IdxAction == 0)
                    {
                        if (IspUtil.ChipTypeMMIO)
                        {
                            Console.WriteLine("\nUpdating...");
                        }
                        string info = IspUtil.GetFirmwareInfo_FromLpc(ispConfig);
                        Console.WriteLine();
                        Console.WriteLine(info);
                    }
                }
            }
            else
            {
                DrvMyPortIO.Release();
                log.Info("============================== renraZoFlashProg Exit");
                return;
            }
            DrvMyPortIO.Release();
            log.Info("============================== renraZoFlashProg Exit");
        }


        /// <summary>
        /// Handles only args[0] and takes no options. ExecuteAction here gets a numeric code, 2 for
        /// a dump and 1 for a program, where Start_ConsoleEx uses IdxAction 1 and 0. An unknown
        /// first argument sets exit code -1.
        /// </summary>
        static void Start_Console(string[] args)
        {
            System.Environment.ExitCode = ErrCode.Err;
            if (IspAction.UiObj == null) IspAction.UiObj = new IspUI_Console();

            // log4net setting
            // use XmlConfigurator to configure              
			log4net.Config.XmlConfigurator.ConfigureAndWatch(new FileInfo(WelveVan_Common.InstallPath + "Log_MideroECIO.config"));
            // this is just logger to note this progress start to work for debug
            log.Info("============================== renraZoFlashProg Start");

            if (!DrvMyPortIO.Initiate())
            {
                Console.WriteLine("Initial PortI/O Driver failed.");
                DrvMyPortIO.Release();
                System.Environment.Exit(ErrCode.InitDriverFailed);
                return;
            }

            string fileName = "";

            if (args[0].ToUpper().StartsWith("/D:"))
            {
                fileName = args[0].Substring(3);            // Get dump File name                      
                Console.WriteLine("FileName = " + fileName);
                IspAction.ExecuteAction(fileName, 2);
                IspAction.instance.IspProcess();
            }
            else if (args[0].ToUpper().StartsWith("/P:"))
            {
                fileName = args[0].Substring(3);            // Get program File name                      
                Console.WriteLine("FileName = " + fileName);
                IspAction.ExecuteAction(fileName, 1);
                IspAction.instance.IspProcess();
            }
            else if (String.Compare(args[0], "/V", true) == 0)
            {
                // The chip type comes straight from the saved CfgIsp, with no lookup by chip ID.
                IspAction.chipSel = CfgIsp.Load().ChipSel;
                string info = IspUtil.GetFirmwareInfo_FromLpc(); 
                Console.WriteLine(info);
            }
            else if (args[0].ToUpper().StartsWith("/VER="))
            {
                IspUtil.CheckVersion(0, args[0].Substring(5));
            }
            else if (args[0].ToUpper().StartsWith("/VER-OEM="))
            {
                // Passes the text after the prefix unchanged, with no change of case.
                IspUtil.CheckVersion(1, args[0].Substring(9));
            }
            else
            {
                System.Environment.ExitCode = -1;
            }
            DrvMyPortIO.Release();

            log.Info("============================== renraZoFlashProg Exit");
        }
    }
}
