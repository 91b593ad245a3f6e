using System.Drawing;
using System.Windows.Forms;

namespace Lannoza
{
    /// <summary>
    /// The splash window that the main window's splash screen manager shows while it starts.
    /// </summary>
    public class MainSplashScreen : Form
    {
        public MainSplashScreen()
        {
            Label lblName = new Label();
            lblName.Dock = DockStyle.Fill;
            lblName.Font = new Font("Microsoft Sans Serif", 18F, FontStyle.Bold);
            lblName.Text = "Lannoza" + System.Environment.NewLine + "Starting...";
            lblName.TextAlign = ContentAlignment.MiddleCenter;
            Controls.Add(lblName);
            ClientSize = new Size(360, 160);
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
        }
    }
}
