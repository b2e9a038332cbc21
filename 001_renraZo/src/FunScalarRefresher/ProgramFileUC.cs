/*
 * Lists one row per entry of ScalarRsUtil.progDataList in the table: the entry's position as the
 * bank number, its data length and its CRC in hex. The constructor stores the control in a static
 * field so other code can call InvokeReload without holding a reference, and that call runs Reload
 * through SafeInvoke.
 */
using System;
using System.Windows.Forms;

using log4net;
using renraZo.Util;



namespace renraZo.FunScalarRefresher {
    public partial class ProgramFileUC : UserControl
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(ProgramFileUC));
        private static ProgramFileUC instance = null;

        public ProgramFileUC()
        {
            InitializeComponent();

            instance = this;
            tableFile.HeaderRenderer = WelveVan.HeaderRenderer;

        }

        public void Reload()
        {
            try
            {

                int nIdx = 0;
                // Clearing first keeps repeated reloads from adding duplicate rows.
                tableFile.TableModel.Rows.Clear();
                foreach (ProgData p in ScalarRsUtil.progDataList)
                {
                    // For example, the third entry with 4096 bytes and CRC 0x0A gives the row "2",
                    // "4096", "0A"; X2 pads to two hex digits.
                    XPTable.Models.Row r = new XPTable.Models.Row(new XPTable.Models.Cell[] {
                        new XPTable.Models.Cell(nIdx.ToString()),
                        new XPTable.Models.Cell(p.Data.Length.ToString()),
                        new XPTable.Models.Cell(p.bCrcValue.ToString("X2"))
             
                    });

                    tableFile.TableModel.Rows.Add(r);
                    nIdx++;
                }
            }
            catch (Exception e)
            {
                // A failure partway through is only logged, so rows added before it stay in the
                // table.
                log.Error(e);
            }
        }

        public static void InvokeReload() {
            try
            {
                // Without a constructed control there is nothing to refresh, so the call does
                // nothing.
                if (instance == null) return;
                instance.SafeInvoke(()=>  {
                    instance.Reload();
                });
            }
            catch (Exception e)
            {
                log.Error(e);
            }
        }

    }
}
