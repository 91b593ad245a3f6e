/*
 * Shows an About window with the program name, a description and the running product version.
 */
using System;
using System.Windows.Forms;

namespace Lannoza
{
    public partial class frmAbout : Form
    {
        public frmAbout()
        {
            InitializeComponent();
            lblVersion.Text = "Version " + Application.ProductVersion;
        }
    }
}
