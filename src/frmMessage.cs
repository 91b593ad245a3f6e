using System;
using System.Windows.Forms;

namespace Lannoza
{
    /// <summary>
    /// A small notice that tells the user that a change was saved. It closes itself after a few
    /// seconds, or when it is clicked.
    /// </summary>
    public partial class frmMessage : Form
    {
        public frmMessage(string message)
        {
            InitializeComponent();
            lblMessage.Text = message;
        }

        private void tmrClose_Tick(object sender, EventArgs e)
        {
            tmrClose.Stop();
            Close();
        }

        private void lblMessage_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
