/*
 * Starts the program: sets up logging, initialises the port I/O driver, shows the main form only
 * if the driver started or the user chose to continue, then releases the driver.
 */
using System;
using System.Windows.Forms;

using log4net;
using log4net.Config;

using renraZo.Util;
using renraZo.Hardware;

namespace renraZo
{
	internal static class MideroECIOProg
	{
		private static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(MideroECIOProg));

		[STAThread]
		static void Main(string[] args)
		{
            // ConfigureAndWatch reloads the logging settings whenever this config file changes
            // while the program runs.
            XmlConfigurator.ConfigureAndWatch(new System.IO.FileInfo(WelveVan.InstallPath + "Log_MideroECIO.config"));
            log.Info("============================== MideroECIOProg Start");

			bool bContinue = true;
			if( !DrvMyPortIO.Initiate() )
			{
				if( MessageBox.Show( "Initial PortI/O Driver failed.\nContinue?",
					WelveVan.AssemblyProduct, 
					MessageBoxButtons.YesNo,
					MessageBoxIcon.Error ) == DialogResult.No )
				{
					// Answering No skips the main form but still reaches the driver release below.
					bContinue = false;
				}
			}
			
			if( bContinue )
			{
				//	Microsoft .NET Framework 2.0 specific methods.
				Application.EnableVisualStyles();
				Application.SetCompatibleTextRenderingDefault( false );
				//	Run the main dialog.
				Application.Run( new FMain( args ) );
			}
			
			DrvMyPortIO.Release();

            log.Info("============================== MideroECIOProg Exit");
		}
	}
}
