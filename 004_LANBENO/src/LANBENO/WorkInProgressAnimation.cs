using System.Windows.Forms;

namespace LANBENO
{
    /// <summary>
    /// Small window that shows a message under its caption while a long call is waited for.
    /// </summary>
    public partial class WorkInProgressAnimation : Form
    {
        public WorkInProgressAnimation(string Message, string Caption, bool TopMost)
        {
            InitializeComponent();
            lblMessage.Text = Message;
            this.Text = Caption;
            this.TopMost = TopMost;
        }
    }
}
