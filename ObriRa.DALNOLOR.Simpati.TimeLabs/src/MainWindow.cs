using System;
using System.Drawing;
using System.Windows.Forms;
using ObriRa.Pos.Shm.Wrapper;
using ObriRa.DALNOLOR.Simpati.TimeLabs.Properties;

namespace ObriRa.DALNOLOR.Simpati.TimeLabs
{
    /// <summary>
    /// Main window of the add-on: one camera settings panel per chamber that the shared memory of
    /// the host reports.
    /// </summary>
    public class MainWindow : Form
    {
        private readonly bool _runIsFromSimpati;
        private readonly int _numChambers;

        public MainWindow(bool runIsFromSimpati)
        {
            _runIsFromSimpati = runIsFromSimpati;
            Text = Resources.resApplicationTitel;
            Icon = Resources.icon;
            var flpCameras = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true };
            _numChambers = new Installation().GetNumChambers();
            for (var chamberId = 0; chamberId < _numChambers; chamberId++)
            {
                var source = new Source(chamberId, chamberId + 1) { Location = new Point(6, 18) };
                var gbxCamera = new GroupBox
                {
                    Text = Resources.resCam + " " + source.CameraId,
                    Size = new Size(source.Width + 12, source.Height + 24)
                };
                gbxCamera.Controls.Add(source);
                flpCameras.Controls.Add(gbxCamera);
                // Two cameras fit side by side; more wrap below and scroll.
                ClientSize = new Size(Math.Min(_numChambers, 2) * (gbxCamera.Width + 6)
                                      + SystemInformation.VerticalScrollBarWidth, gbxCamera.Height + 6);
            }
            Controls.Add(flpCameras);
        }

        /// <summary>
        /// Without a chamber there is no camera to configure, which is told once the window shows.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            if (_numChambers > 0) return;
            if (_runIsFromSimpati)
                Program.ShowMessage(Resources.resApplicationTitel, Resources.resNoConfiguredCamerasFound, MessageBoxIcon.Information);
            else
                MessageBox.Show(Resources.resNoConfiguredCamerasFound, Resources.resApplicationTitel,
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
