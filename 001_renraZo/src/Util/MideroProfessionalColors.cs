using System.Windows.Forms;

namespace renraZo.Util
{
    /// <summary>
    /// Colour table of the tool strips; the professional defaults.
    /// </summary>
    public class MideroProfessionalColors : ProfessionalColorTable
    {
    }
}
