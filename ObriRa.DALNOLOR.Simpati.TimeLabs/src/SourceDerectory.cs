using System.Drawing;
using System.IO;
using System.Windows.Forms;
using ObriRa.DALNOLOR.Simpati.TimeLabs.Properties;

namespace ObriRa.DALNOLOR.Simpati.TimeLabs
{
    /// <summary>
    /// Local image folder as a camera source, shown by Source in its source panel. A missing folder
    /// is reported, and a marker lights up while the folder holds source images.
    /// </summary>
    public class SourceDerectory : UserControl
    {
        private readonly TextBox tbxPath = new TextBox { Location = new Point(3, 5), Width = 417 };
        private readonly Label lblPathNotExists = new Label { Location = new Point(3, 32), AutoSize = true, ForeColor = Color.Red, Text = Resources.resSourcePathNotExists };
        private readonly Label lblImagesMarker = new Label { Location = new Point(3, 58), Size = new Size(14, 14), BorderStyle = BorderStyle.FixedSingle };
        private readonly Label lblImagesInSource = new Label { Location = new Point(22, 58), AutoSize = true, Text = Resources.resImagesInSourceExists };

        /// <summary>
        /// A search pattern with a wildcard, not a bare extension, because ShowPathState passes it
        /// straight to Directory.GetFiles.
        /// </summary>
        public string SourceImageExtension => "*.jpg";

        public RotateFlipType RotateFlip { get; internal set; }

        public SourceDerectory(int chamberId, int cameraId, RotateFlipType rotateFlip)
        {
            Dock = DockStyle.Fill;
            Controls.AddRange(new Control[] { tbxPath, lblPathNotExists, lblImagesMarker, lblImagesInSource });
            tbxPath.TextChanged += (sender, e) => ShowPathState();
            RotateFlip = rotateFlip;
            // TextChanged does not fire for the initial empty text, so the state is drawn once
            // here. An empty path counts as missing.
            ShowPathState();
        }

        internal void ResetToDefaultValues()
        {
            tbxPath.Text = "";
        }

        private void ShowPathState()
        {
            var exists = Directory.Exists(tbxPath.Text);
            lblPathNotExists.Visible = !exists;
            // && keeps GetFiles from running on a missing folder, where it would throw.
            lblImagesMarker.BackColor = exists && Directory.GetFiles(tbxPath.Text, SourceImageExtension).Length > 0
                ? Color.LimeGreen
                : Color.LightGray;
        }
    }
}
