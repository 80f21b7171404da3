using System.Windows.Forms;

namespace Kopain
{
    /// <summary>
    /// The base of the program's forms.
    /// </summary>
    public class FormBase : Form
    {
    }
}
