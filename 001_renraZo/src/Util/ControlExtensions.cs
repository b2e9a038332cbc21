using System.Windows.Forms;

namespace renraZo.Util
{
    public static class ControlExtensions
    {
        public delegate void InvokeHandler();

        /// <summary>
        /// Runs the handler on the control's thread and waits for it; without a window handle yet
        /// it runs at once on the caller's thread.
        /// </summary>
        public static void SafeInvoke(this Control control, InvokeHandler handler)
        {
            if (control.InvokeRequired)
                control.Invoke(handler);
            else
                handler();
        }
    }
}
