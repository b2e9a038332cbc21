using renraZo.Util;

namespace renraZo.FunScalarRefresher
{
    /// <summary>
    /// Settings of one Scalar Refresher job.
    /// </summary>
    public class ScalarRefresherInfo
    {
        public RefresherConfigProgrammingDevice proDevice;
        public RefresherConfigActionType actType;
        public byte bBankStart;
        public byte bBankEnd;
        public string fileName = "";
    }
}
