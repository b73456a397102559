using System.Windows.Forms;

namespace _telveNiaNewUWF
{
    /// <summary>
    /// The About dialog: the product name and the assembly's version, closed by OK.
    /// </summary>
    public partial class Version : Form
    {
        public Version()
        {
            InitializeComponent();
            versionLbl.Text = "Version " + typeof(Version).Assembly.GetName().Version;
        }
    }
}
