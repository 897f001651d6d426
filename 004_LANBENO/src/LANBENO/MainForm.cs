using System.Windows.Forms;

namespace LANBENO
{
    /// <summary>
    /// The main window: the MDI parent of the scripting forms.
    /// </summary>
    public partial class MainForm : Form
    {
        private int scriptCounter = 0;

        public MainForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Creates, shows and returns a new scripting form; a null name gives a default name.
        /// </summary>
        public ScriptingForm NewScriptingForm(string ScriptName)
        {
            scriptCounter++;
            ScriptingForm sf = new ScriptingForm(ScriptName ?? "Script" + scriptCounter);
            sf.MdiParent = this;
            sf.Show();
            return sf;
        }
    }
}
