using System.Windows.Forms;

namespace renraZo.Util
{
    /// <summary>
    /// Base of every panel shown in the main window. Locking disables the whole panel, so the
    /// Enabled states a panel keeps for its own controls survive an unlock.
    /// </summary>
    public class FeatureCtrl : UserControl
    {
        public string title = "";

        public virtual void LockControl()
        {
            Enabled = false;
        }

        public virtual void UnlockControl()
        {
            Enabled = true;
        }

        public virtual void CancelAllTask()
        {
        }
    }
}
