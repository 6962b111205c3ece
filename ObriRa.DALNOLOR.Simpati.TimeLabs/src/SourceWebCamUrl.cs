using System.Drawing;
using System.Windows.Forms;
using ObriRa.DALNOLOR.Simpati.TimeLabs.Properties;

namespace ObriRa.DALNOLOR.Simpati.TimeLabs
{
    /// <summary>
    /// Snapshot source of a web camera, shown by Source in its source panel. The vendor sources take
    /// the camera's IP address, the free web cam source a whole URL.
    /// </summary>
    public class SourceWebCamUrl : UserControl
    {
        private readonly Label lblAddress = new Label { Location = new Point(3, 8), AutoSize = true };
        private readonly TextBox tbxAddress = new TextBox { Location = new Point(120, 5), Width = 300 };

        private Sources _selectedSource;
        public Sources SelectedSource {
            get {
                return _selectedSource;
            }
            internal set {
                _selectedSource = value;
                lblAddress.Text = value == Sources.WebCamUrl ? Resources.resSourceUrl : Resources.resSourceIpAdress;
            }
        }

        public string SourceImageExtension => "*.jpg";

        public RotateFlipType RotateFlip { get; internal set; }

        public SourceWebCamUrl(int cameraId, RotateFlipType rotateFlip)
        {
            Dock = DockStyle.Fill;
            Controls.Add(lblAddress);
            Controls.Add(tbxAddress);
            RotateFlip = rotateFlip;
        }

        internal void ResetToDefaultValues()
        {
            tbxAddress.Text = "";
        }
    }
}
