// Stand-in for DevExpress (commercial UI controls), written for Lannoza on plain Windows Forms.
// This file: DevExpress.XtraSplashScreen.SplashScreenManager. It shows a form of the given type
// at once and closes it once the parent form has been shown (leaving it up 1.5 s at least).
using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace DevExpress.XtraSplashScreen
{
    public class SplashScreenManager
    {
        public SplashScreenManager(Form parentForm, Type splashFormType, bool useFadeIn, bool useFadeOut)
        {
            Form splash = null;
            try
            {
                var o = splashFormType == null ? null : Activator.CreateInstance(splashFormType);
                splash = o as Form;
                if (splash == null && o is IDisposable) ((IDisposable)o).Dispose();
                if (splash == null) return;
                splash.StartPosition = FormStartPosition.CenterScreen;
                splash.ShowInTaskbar = false;
                splash.TopMost = true;
                splash.Show();
                // No message loop runs yet: pump briefly so that the splash gets mapped and painted.
                var pump = Stopwatch.StartNew();
                while (pump.ElapsedMilliseconds < 300) { Application.DoEvents(); System.Threading.Thread.Sleep(10); }
            }
            catch (Exception)
            {
                if (splash != null) splash.Dispose();
                return;
            }
            var clock = Stopwatch.StartNew();
            if (parentForm == null) return;
            parentForm.Shown += delegate
            {
                splash.BringToFront();
                var wait = new Timer { Interval = (int)Math.Max(300, 1500 - clock.ElapsedMilliseconds) };
                wait.Tick += delegate { wait.Dispose(); splash.Close(); splash.Dispose(); };
                wait.Start();
            };
        }
    }
}
