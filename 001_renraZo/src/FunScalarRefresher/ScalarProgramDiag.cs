/*
 * Dialog that starts a flash update from a chosen .bin file and shows progress. The file comes
 * either from the second command-line argument or, when that is absent, from a file dialog opened
 * by the start button. Pressing start hands the path to ScalarRsCtrl.InvokeExecuteAction and locks
 * both buttons if the action began. Other code then drives the bar through the static Invoke*
 * methods, which reach the last-constructed form through a static field and do nothing before it
 * exists. A timer moves the bar forward one percent per tick, and AdjustValue retunes the tick
 * interval from reported real progress.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Drawing;

using renraZo.Util;


using log4net;
using ProgressODoom;

namespace renraZo.FunScalarRefresher
{
    public partial class ScalarProgramDiag : Form
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(ScalarProgramDiag));
        /// <summary>
        /// Null until a constructor runs; every static Invoke* method checks it first.
        /// </summary>
        private static ScalarProgramDiag instance = null;
        /// <summary>
        /// Roughly the milliseconds since the timer started: StartProgressBar sets it to 100 and
        /// each tick adds the current interval.
        /// </summary>
        private int nElapsedTime = 1;

        bool bSelectFile = false;
        string strFileName = "";

        public ScalarProgramDiag(string[] args)
        {
              
            try
            {
                InitializeComponent();

                instance = this;
                ProcessArgs(args);

                Initial();

           
          }catch(Exception e)
            {
                log.Error(e);
            }

        }

        private void ProcessArgs(string[] args)
        {
            // Only args[1] is read as the path. With fewer than two arguments the user picks the
            // file instead.
            if (args.Length >= 2)
            {
                bSelectFile = false;
                strFileName = args[1];
                if (strFileName.Length == 0)
                {
                    // An empty or missing path ends the whole process with the current
                    // Environment.ExitCode after the message.
                    FMain.InvokeShowMessage("The Arguments are Invalid.", MessageBoxIcon.Error);
                    Environment.Exit(Environment.ExitCode);
                    return;
                }

                if (!File.Exists(strFileName))
                {
                    FMain.InvokeShowMessage(string.Format("The file \"{0}\" does not exist.", strFileName),
                           MessageBoxIcon.Error);
                    Environment.Exit(Environment.ExitCode);
                    return;
                }
            }
            else
            {
                bSelectFile = true;
            }
        }

        private void Initial()
        {
            btnStart.Enabled = true;
            btnClose.Enabled = true;
            if(bSelectFile)
                 btnStart.Text = "Select File";
            else
                btnStart.Text = "Start";

            // Reuses the button text so the hint names "Select File" or "Start" to match the mode.
            labTitle.Text = string.Format("Press Button \"{0}\" to Update Scalar Flash.", btnStart.Text);

            progressBarEx1.Value = 0;
            progressBarEx1.ShowPercentage = true;
            progressBarEx1.Text = "0 %";
            progressBarEx1.Refresh();
            timer1.Enabled = false;
        }
        private void ProgramDiag_Resize(object sender, EventArgs e)
        {
            // Every resize snaps the window back to a fixed outer size, so the user cannot resize
            // it.
            Size = new Size(538, 326);
        }

        private void btnGetInfo_Click(object sender, EventArgs e)
        {

        }
        private void btnStart_Click(object sender, EventArgs e)
        {
            try {
                if (bSelectFile)
                {
                    OpenFileDialog ofd = new OpenFileDialog();
                    ofd.Title = "Select File";
                    ofd.Filter = "bin files (*.bin)|*.bin|All files (*.*)|*.*";
                    ofd.FilterIndex = 1;
                    ofd.RestoreDirectory = true;

                    if (ofd.ShowDialog() != DialogResult.OK)
                        return;

                    strFileName = ofd.FileName;
                  
                }


                // The flag is cleared before the call so that a true value afterwards reflects
                // this call and not an earlier one.
                ScalarRsCtrl.bStartAction = false;
                ScalarRsCtrl.InvokeExecuteAction(strFileName);

                if (ScalarRsCtrl.bStartAction) 
                {
                    // Both buttons stay disabled while the action runs; Initial re-enables them.
                    btnStart.Enabled = false;
                    btnClose.Enabled = false;
                    progressBarEx1.Value = 0;
                                
                }

            }catch(Exception ee)
            {
                log.Error(ee);
            }
           
        }

        private void btnClose_Click(object sender, EventArgs e)
        {

            Close();
        }

        private void StartProgressBar()
        {
            // Starts the elapsed count at 100 to match the first interval, so the first
            // AdjustValue estimate is not based on zero time.
            nElapsedTime = 100;
            timer1.Interval = 100;
            timer1.Enabled = true;
        }

        private void AdjustValue(int nValue)
        {
            try
            {
                // A reported 100 fills the bar at once and leaves the timer as it is.
                if (nValue == 100)
                {
                    progressBarEx1.Value = 100;
                }
                else
                {
                    // Integer math: nValue percent took nElapsedTime ms, so r1 estimates the ms
                    // still needed. For example, nValue 25 after 2000 ms gives 75 * 2000 / 25 =
                    // 6000. A nValue of 0 throws here and is only logged.
                    float r1 = (100 - nValue) * nElapsedTime / nValue;

                    // Spreads the remaining time over the remaining bar steps: with the bar at 40,
                    // 6000 / 60 gives a 100 ms interval per one-percent tick.
                    float r2 = r1 / (100 - (float)progressBarEx1.Value);

                    // r2 is 0 when the integer division in r1 rounds down to 0, for example nValue
                    // 99 with little elapsed time, so the timer is stopped.
                    if (r2 == 0)
                        timer1.Enabled = false;
                    else
                        timer1.Interval = (int)Math.Ceiling(r2);
                }

            }catch(Exception e)
            {
                log.Error(e);
            }
        }

        private void Finalize(bool bRest)
        {
        }
        private void timer1_Tick(object sender, EventArgs e)
        {
            try
            {
                // Increments stop at 98, so the bar never reaches 100 on timer ticks alone.
                if (progressBarEx1.Value < 98)
                {
                    progressBarEx1.Value++;
                }

                // The timer turns itself off only when the value is exactly 99, which can only be
                // set from outside, for example by InvokeUpdateProgressValue.
                if (progressBarEx1.Value == 99)
                    timer1.Enabled = false;

                nElapsedTime += timer1.Interval;

             }catch(Exception ee)
            {
                log.Error(ee);
            }
        }

        public static void InvokeUpdateMessage(string strMsg)
        {

            try
            {
                if (instance == null) return;
                instance.SafeInvoke(() => {

                    instance.progressBarEx1.Text = strMsg;
                    instance.progressBarEx1.Refresh();
                });
            }
            catch (Exception e)
            {
                log.Error(e);
            }
        }

        public static void InvokeUpdateMessage(string strMsg, int nValue)
        {

            try
            {
                if (instance == null) return;
                instance.SafeInvoke(() => {
                    // Values above 100 are clamped to 100; lower values pass through unchanged.
                    if (nValue >= 100)
                        nValue = 100;


                    instance.progressBarEx1.Value = nValue;
                    instance.progressBarEx1.Text = strMsg;
                    instance.progressBarEx1.Refresh();
                
                });
            }
            catch (Exception e)
            {
                log.Error(e);
            }
        }

        public static void InvokeAdjustValue(int nValue)
        {
            try
            {
                if (instance == null) return;
                instance.SafeInvoke(() =>
                {
                    instance.AdjustValue(nValue);
                });
            }
            catch (Exception e)
            {
                log.Error(e);
            }
        }



        public static void InvokeStartProgressBar()
        {
            try
            {
                if (instance == null) return;
                instance.SafeInvoke(() =>
                {
                    instance.StartProgressBar();
                });
            }
            catch (Exception e)
            {
                log.Error(e);
            }
        }

        public static void InvokeUpdateProgressValue(int nValue)
        {
            try
            {
                if (instance == null) return;
                instance.SafeInvoke(() => {
                    if (nValue >= 100) nValue = 100;

                    instance.progressBarEx1.Value = nValue;
                    
                });
            }
            catch (Exception e)
            {
                log.Error(e);
            }
        }

        public static void InvokeProcessEnd()
        {
            try
            {
                if (instance == null) return;
                instance.SafeInvoke(() => {
                    // Closing the form ends the dialog; the static field still refers to the
                    // closed form afterwards.
                    instance.Close();

                });
            }
            catch (Exception e)
            {
                log.Error(e);
            }
        }

        public static void InvokeFinalize(bool bRest) {
            try
            {
                if (instance == null) return;
                instance.SafeInvoke(() => {
                    instance.Finalize(bRest);

                });
            }
            catch (Exception e)
            {
                log.Error(e);
            }
        }

       
    }
}
