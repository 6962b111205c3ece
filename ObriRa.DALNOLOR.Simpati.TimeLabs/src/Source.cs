/*
 * Configures where one camera's images come from: a web camera of several kinds, a generic webcam
 * URL, or a local directory, plus an optional 90, 180 or 270 degree rotation. Property setters and
 * the CheckedChanged handlers feed each other. A handler turns a click into a Sources or
 * RotateFlipType value, and the setter rewrites radio buttons, checkboxes and enabled states,
 * which may fire further handlers before it returns. SelectedSource hosts at most one of two child
 * editors, both created once in the constructor, in the pSource panel, and rotation is pushed to
 * both editors.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ObriRa.DALNOLOR.Simpati.TimeLabs
{
	public class Source : UserControl
	{
		/// <summary>
		/// The constructor passes it to both child editors.
		/// </summary>
		public int CameraId { get; internal set; }
		private bool _enable;
		public bool Enable {
			get {
				return _enable;
			}
			internal set {
				_enable = value;
				// When this changes the box, CbxEnable_CheckedChanged sets Enable again with the
				// same value, so the body runs once nested and once more here, with the same
				// result.
				cbxEnable.Checked = value;
				rbtnSourceMobotix.Enabled = value;
				rbtnSourceLevelOne.Enabled = value;
				rbtnSourceEdimax.Enabled = value;
				cbxSourceExpert.Enabled = value;
				rbtnSourceWebCamUrl.Enabled = value;
				rbtnSourceDirectory.Enabled = value;
				if( value ) {
					// Re-applying the stored source restores the per-source enabled states and
					// image that the false branch turns off.
					SelectedSource = _selectedSource;
				} else {
					// Only enabled and visible flags change; the selection stays in
					// _selectedSource so enabling can rebuild from it.
					gbxRotate.Enabled = value;
					pSource.Enabled = value;
					cbxSourceMobotixCam1.Enabled = value;
					cbxSourceMobotixCam2.Enabled = value;
					pbxSelectedSourceCamImage.Visible = value;
				}
			}
		}
		/// <summary>
		/// Kept while disabled so the Enable setter can restore it.
		/// </summary>
		private Sources _selectedSource;
		public Sources SelectedSource {
			get {
				return _selectedSource;
			}
			internal set {
				_selectedSource = value;
				#region Clear source panel
				// Clearing first keeps at most one child editor in pSource; each case below adds
				// back the one it needs.
				pSource.Controls.Clear();
				#endregion
				#region Make Mobotix camera checkboxes visible or hidden
				// The two camera checkboxes are shown for the three Mobotix values only.
				cbxSourceMobotixCam1.Visible =
				cbxSourceMobotixCam2.Visible =
					( value.Equals( Sources.WebCamUrlMobotixCameraRight )
					||
					  value.Equals( Sources.WebCamUrlMobotixCameraLeft )
					||
					  value.Equals( Sources.WebCamUrlMobotixCameraBoth ) );
				#endregion
				#region Set src values
				// Checking controls here can fire their CheckedChanged handlers, which may
				// re-enter this setter before the current case finishes.
				switch( value ) {
					case Sources.WebCamUrlMobotixCameraRight:
						rbtnSourceMobotix.Checked = true;
						cbxSourceMobotixCam1.Checked = true;
						// One web editor instance serves every web source and is told which
						// variant is active.
						SourceWebCamUrl.SelectedSource = value;
						pbxSelectedSourceCamImage.Visible = true;
						pbxSelectedSourceCamImage.Image = global::ObriRa.DALNOLOR.Simpati.TimeLabs.Properties.Resources.Mobotix;
						gbxRotate.Enabled = true;
						// Camera 1 is the only one selected, so it cannot be unchecked. Checking
						// camera 2 leads the handler to Both.
						cbxSourceMobotixCam1.Enabled = false;
						cbxSourceMobotixCam2.Enabled = true;
						pSource.Enabled = true;
						pSource.Controls.Add( SourceWebCamUrl );
						break;
					case Sources.WebCamUrlMobotixCameraLeft:
						rbtnSourceMobotix.Checked = true;
						cbxSourceMobotixCam2.Checked = true;
						SourceWebCamUrl.SelectedSource = value;
						pbxSelectedSourceCamImage.Visible = true;
						pbxSelectedSourceCamImage.Image = global::ObriRa.DALNOLOR.Simpati.TimeLabs.Properties.Resources.Mobotix;
						gbxRotate.Enabled = true;
						cbxSourceMobotixCam1.Enabled = true;
						// Mirror of the Right case: camera 2 alone is selected and locked.
						cbxSourceMobotixCam2.Enabled = false;
						pSource.Enabled = true;
						pSource.Controls.Add( SourceWebCamUrl );
						break;
					case Sources.WebCamUrlMobotixCameraBoth:
						rbtnSourceMobotix.Checked = true;
						cbxSourceMobotixCam1.Checked = true;
						cbxSourceMobotixCam2.Checked = true;
						SourceWebCamUrl.SelectedSource = value;
						pbxSelectedSourceCamImage.Visible = true;
						pbxSelectedSourceCamImage.Image = global::ObriRa.DALNOLOR.Simpati.TimeLabs.Properties.Resources.Mobotix;
						gbxRotate.Enabled = true;
						// Either camera may be unchecked here. For example, unchecking camera 1
						// leaves camera 2, which the handler maps to Left.
						cbxSourceMobotixCam1.Enabled = true;
						cbxSourceMobotixCam2.Enabled = true;
						pSource.Enabled = true;
						pSource.Controls.Add( SourceWebCamUrl );
						break;
					case Sources.WebCamUrlLevelOne:
						rbtnSourceLevelOne.Checked = true;
						SourceWebCamUrl.SelectedSource = value;
						pbxSelectedSourceCamImage.Visible = true;
						pbxSelectedSourceCamImage.Image = global::ObriRa.DALNOLOR.Simpati.TimeLabs.Properties.Resources.Levelone;
						gbxRotate.Enabled = true;
						pSource.Enabled = true;
						pSource.Controls.Add( SourceWebCamUrl );
						break;
					case Sources.WebCamUrlEdimax:
						rbtnSourceEdimax.Checked = true;
						SourceWebCamUrl.SelectedSource = value;
						pbxSelectedSourceCamImage.Visible = true;
						pbxSelectedSourceCamImage.Image = global::ObriRa.DALNOLOR.Simpati.TimeLabs.Properties.Resources.Edimax;
						gbxRotate.Enabled = true;
						pSource.Enabled = true;
						pSource.Controls.Add( SourceWebCamUrl );
						break;
					case Sources.WebCamUrl:
						rbtnSourceWebCamUrl.Checked = true;
						SourceWebCamUrl.SelectedSource = value;
						pbxSelectedSourceCamImage.Visible = true;
						// Generic URLs show the picture box with no image.
						pbxSelectedSourceCamImage.Image = null;
						gbxRotate.Enabled = true;
						pSource.Enabled = true;
						pSource.Controls.Add( SourceWebCamUrl );
						break;
					case Sources.Directory:
						// Unlike the web cases, this one checks no radio button and leaves the
						// picture box's visibility as it is.
						pbxSelectedSourceCamImage.Image = null;
						// Follows Enable, because resetting selects this source on a disabled panel.
						gbxRotate.Enabled = _enable;
						pSource.Enabled = _enable;
						pSource.Controls.Add( SourceDerectory );
						break;
				}
				#endregion
			}
		}

		/// <summary>
		/// Decided by which radio is checked, not by _selectedSource. When no radio is checked, it
		/// falls back to *.jpg.
		/// </summary>
		public string SourceImageExtension {
			get {
				return ( rbtnSourceMobotix.Checked
				         || rbtnSourceLevelOne.Checked
				         || rbtnSourceEdimax.Checked
				         || rbtnSourceWebCamUrl.Checked )
					? SourceWebCamUrl.SourceImageExtension
					: ( rbtnSourceDirectory.Checked
					    ? SourceDerectory.SourceImageExtension
					    : "*.jpg" );
			}
		}

		/// <summary>
		/// Lives for the whole control's lifetime, hosted in pSource or not, and is disposed in
		/// Dispose.
		/// </summary>
		internal SourceWebCamUrl SourceWebCamUrl {
			get;
			private set;
		}

		/// <summary>
		/// Unlike the web editor, it also receives the chamber id.
		/// </summary>
		internal SourceDerectory SourceDerectory {
			get;
			private set;
		}

		private RotateFlipType _rotateFlip;
		public RotateFlipType RotateFlip {
			get {
				return _rotateFlip;
			}
			internal set {
				_rotateFlip = value;
				// Both editors get the value, so rotation carries over when the source changes.
				SourceWebCamUrl.RotateFlip = value;
				SourceDerectory.RotateFlip = value;
				if( RotateFlipType.RotateNoneFlipNone.Equals( value ) ) {
					cbxRotate.Checked = false;
				} else {
					// Example: setting Rotate180 while the box is off and rbtn90 is checked.
					// Checking the box makes cbxRotate_CheckedChanged set Rotate90, then checking
					// rbtn180 below sets Rotate180 again, so this order matters.
					cbxRotate.Checked = true;
					// Only the three plain rotations have radios; any other value checks the box
					// and leaves the radios alone.
					switch( value ) {
						case RotateFlipType.Rotate90FlipNone:
							rbtn90.Checked = true;
							break;
						case RotateFlipType.Rotate180FlipNone:
							rbtn180.Checked = true;
							break;
						case RotateFlipType.Rotate270FlipNone:
							rbtn270.Checked = true;
							break;
					}
				}
			}
		}

		/// <summary>
		/// The children must exist before ResetToDefaultValues, whose Directory selection adds one
		/// to pSource.
		/// </summary>
		public Source( int chamberId, int cameraId )
		{
			InitializeComponent();
			CameraId = cameraId;
			this.SourceWebCamUrl = new SourceWebCamUrl( CameraId, RotateFlipType.RotateNoneFlipNone );
			this.SourceDerectory = new SourceDerectory( chamberId, CameraId, RotateFlipType.RotateNoneFlipNone );
			ResetToDefaultValues();
		}
		internal void ResetToDefaultValues()
		{
			// Disabling first means the Directory selection below runs with _enable false, leaving
			// the rotate group and pSource disabled.
			Enable = false;
			SourceWebCamUrl.ResetToDefaultValues();
			SourceDerectory.ResetToDefaultValues();
			// Applied through RbtnSourceDirectory_CheckedChanged, which fires only if the button
			// was not already checked.
			rbtnSourceDirectory.Checked = true;
			// If this changes the box, its handler sets RotateNoneFlipNone on both editors.
			cbxRotate.Checked = false;
		}

		void CbxEnable_CheckedChanged( object sender, EventArgs e )
		{
			Enable = cbxEnable.Checked;
		}

		// SOURCE (WEB): MOBOTIX
		void rbtnMobotix_CheckedChanged( object sender, EventArgs e )
		{
			// Mobotix choices apply only while enabled. Both cameras map to Both, camera 2 alone
			// to Left, and camera 1 alone or none to Right. With none checked, the Right case then
			// checks camera 1.
			if( cbxEnable.Checked ) {
				if( rbtnSourceMobotix.Checked ) {
					SelectedSource =
						( cbxSourceMobotixCam1.Checked && cbxSourceMobotixCam2.Checked
						  ? Sources.WebCamUrlMobotixCameraBoth
						  : ( cbxSourceMobotixCam2.Checked
						      ? Sources.WebCamUrlMobotixCameraLeft
						      : Sources.WebCamUrlMobotixCameraRight ) );
				}
			}
		}

		// SOURCE (WEB): LEVEL ONE
		void rbtnLevelOne_CheckedChanged( object sender, EventArgs e )
		{
			// The radio losing its check also raises CheckedChanged; the Checked test ignores that
			// event.
			if( rbtnSourceLevelOne.Checked ) SelectedSource = Sources.WebCamUrlLevelOne;
		}

		// SOURCE (WEB): EDIMAX
		void rbtnEdimax_CheckedChanged( object sender, EventArgs e )
		{
			if( rbtnSourceEdimax.Checked ) SelectedSource = Sources.WebCamUrlEdimax;
		}

		// SOURCE (WEB): MOBOTIX: CAMERA #1
		void cbxSourceMobotixCam1_CheckedChanged( object sender, EventArgs e )
		{
			// Same mapping as rbtnMobotix_CheckedChanged. It is also fired by the setter's own
			// Checked writes, re-entering it.
			if( cbxEnable.Checked ) {
				if( rbtnSourceMobotix.Checked ) {
					SelectedSource =
						( cbxSourceMobotixCam1.Checked && cbxSourceMobotixCam2.Checked
						  ? Sources.WebCamUrlMobotixCameraBoth
						  : ( cbxSourceMobotixCam2.Checked
						      ? Sources.WebCamUrlMobotixCameraLeft
						      : Sources.WebCamUrlMobotixCameraRight ) );
				}
			}
		}

		// SOURCE (WEB): MOBOTIX: CAMERA #2
		void cbxSourceMobotixCam2_CheckedChanged( object sender, EventArgs e )
		{
			if( cbxEnable.Checked ) {
				if( rbtnSourceMobotix.Checked ) {
					SelectedSource =
						( cbxSourceMobotixCam1.Checked && cbxSourceMobotixCam2.Checked
						  ? Sources.WebCamUrlMobotixCameraBoth
						  : ( cbxSourceMobotixCam2.Checked
						      ? Sources.WebCamUrlMobotixCameraLeft
						      : Sources.WebCamUrlMobotixCameraRight ) );
				}
			}
		}

		// EXPERT SETTINGS
		void cbxSourceExpert_CheckedChanged( object sender, EventArgs e )
		{
			// Each mode checks one of its visible radios, so the selection moves off any source
			// that has just been hidden; the handler of that radio applies the source.
			if( ( ( CheckBox )sender ).Checked ) {
				rbtnSourceMobotix.Visible = false;
				rbtnSourceLevelOne.Visible = false;
				rbtnSourceEdimax.Visible = false;
				rbtnSourceWebCamUrl.Visible = true;
				rbtnSourceDirectory.Visible = true;
				rbtnSourceWebCamUrl.Checked = true;
			} else {
				rbtnSourceMobotix.Visible = true;
				rbtnSourceLevelOne.Visible = true;
				rbtnSourceEdimax.Visible = true;
				rbtnSourceWebCamUrl.Visible = false;
				rbtnSourceDirectory.Visible = false;
				rbtnSourceMobotix.Checked = true;
			}
		}

		// SOURCE (WEB): WEBCAM URL
		void RbtnSourceWebCamUrl_CheckedChanged( object sender, EventArgs e )
		{
			if( rbtnSourceWebCamUrl.Checked ) SelectedSource = Sources.WebCamUrl;
		}

		// SOURCE (LOCAL): DIRECTORY
		void RbtnSourceDirectory_CheckedChanged( object sender, EventArgs e )
		{
			if( rbtnSourceDirectory.Checked ) SelectedSource = Sources.Directory;
		}

		// ## ROTATE/FLIP ## //

		void cbxRotate_CheckedChanged( object sender, EventArgs e )
		{
			// The angle radios are usable only while rotation is on.
			rbtn90.Enabled =
			rbtn180.Enabled =
			rbtn270.Enabled = ( ( CheckBox )sender ).Checked;
			if( ( ( CheckBox )sender ).Checked ) {
				// Takes the angle from the radios and defaults to 90 when none is checked.
				RotateFlip =
					( rbtn90.Checked
					  ? RotateFlipType.Rotate90FlipNone
					  : ( rbtn180.Checked
					      ? RotateFlipType.Rotate180FlipNone
					      : ( rbtn270.Checked
					          ? RotateFlipType.Rotate270FlipNone
					          : RotateFlipType.Rotate90FlipNone ) ) );
			} else {
				RotateFlip = RotateFlipType.RotateNoneFlipNone;
			}
		}

		void rbtn90_CheckedChanged( object sender, EventArgs e )
		{
			// The setter re-checks this same button, which raises no further event because Checked
			// does not change.
			if( ( ( RadioButton )sender ).Checked ) RotateFlip = RotateFlipType.Rotate90FlipNone;
		}

		void rbtn180_CheckedChanged( object sender, EventArgs e )
		{
			if( ( ( RadioButton )sender ).Checked ) RotateFlip = RotateFlipType.Rotate180FlipNone;
		}

		void rbtn270_CheckedChanged( object sender, EventArgs e )
		{
			if( ( ( RadioButton )sender ).Checked ) RotateFlip = RotateFlipType.Rotate270FlipNone;
		}

		#region Designer
		/// <summary>
		/// Each control's text, position and size come from the Source resources, and every handler
		/// above is wired here. The source radios share gbxEnable and the angle radios share
		/// gbxRotate, so each group keeps one button checked.
		/// </summary>
		void InitializeComponent()
		{
			ComponentResourceManager resources =
				new ComponentResourceManager( typeof( Source ) );
			gbxEnable = new System.Windows.Forms.GroupBox();
			rbtnSourceWebCamUrl = new System.Windows.Forms.RadioButton();
			rbtnSourceDirectory = new System.Windows.Forms.RadioButton();
			cbxSourceExpert = new System.Windows.Forms.CheckBox();
			cbxSourceMobotixCam2 = new System.Windows.Forms.CheckBox();
			cbxSourceMobotixCam1 = new System.Windows.Forms.CheckBox();
			pbxSelectedSourceCamImage = new System.Windows.Forms.PictureBox();
			rbtnSourceEdimax = new System.Windows.Forms.RadioButton();
			rbtnSourceLevelOne = new System.Windows.Forms.RadioButton();
			rbtnSourceMobotix = new System.Windows.Forms.RadioButton();
			gbxRotate = new System.Windows.Forms.GroupBox();
			rbtn270 = new System.Windows.Forms.RadioButton();
			rbtn180 = new System.Windows.Forms.RadioButton();
			rbtn90 = new System.Windows.Forms.RadioButton();
			cbxRotate = new System.Windows.Forms.CheckBox();
			pSource = new System.Windows.Forms.Panel();
			cbxEnable = new System.Windows.Forms.CheckBox();
			gbxEnable.SuspendLayout();
			( ( System.ComponentModel.ISupportInitialize )( pbxSelectedSourceCamImage ) ).BeginInit();
			gbxRotate.SuspendLayout();
			SuspendLayout();
			// 
			// gbxEnable
			// 
			resources.ApplyResources( this.gbxEnable, "gbxEnable" );
			gbxEnable.Controls.Add( rbtnSourceWebCamUrl );
			gbxEnable.Controls.Add( rbtnSourceDirectory );
			gbxEnable.Controls.Add( cbxSourceExpert );
			gbxEnable.Controls.Add( cbxSourceMobotixCam2 );
			gbxEnable.Controls.Add( cbxSourceMobotixCam1 );
			gbxEnable.Controls.Add( pbxSelectedSourceCamImage );
			gbxEnable.Controls.Add( rbtnSourceEdimax );
			gbxEnable.Controls.Add( rbtnSourceLevelOne );
			gbxEnable.Controls.Add( rbtnSourceMobotix );
			gbxEnable.Controls.Add( gbxRotate );
			gbxEnable.Controls.Add( pSource );
			gbxEnable.Controls.Add( cbxEnable );
			gbxEnable.Name = "gbxEnable";
			gbxEnable.TabStop = false;
			// 
			// rbtnSourceWebCamUrl
			// 
			resources.ApplyResources( this.rbtnSourceWebCamUrl, "rbtnSourceWebCamUrl" );
			rbtnSourceWebCamUrl.Name = "rbtnSourceWebCamUrl";
			rbtnSourceWebCamUrl.UseVisualStyleBackColor = true;
			rbtnSourceWebCamUrl.CheckedChanged += new System.EventHandler( RbtnSourceWebCamUrl_CheckedChanged );
			// 
			// rbtnSourceDirectory
			// 
			resources.ApplyResources( this.rbtnSourceDirectory, "rbtnSourceDirectory" );
			rbtnSourceDirectory.Name = "rbtnSourceDirectory";
			rbtnSourceDirectory.UseVisualStyleBackColor = true;
			rbtnSourceDirectory.CheckedChanged += new System.EventHandler( RbtnSourceDirectory_CheckedChanged );
			// 
			// cbxSourceExpert
			// 
			resources.ApplyResources( this.cbxSourceExpert, "cbxSourceExpert" );
			cbxSourceExpert.Name = "cbxSourceExpert";
			cbxSourceExpert.UseVisualStyleBackColor = true;
			cbxSourceExpert.CheckedChanged += new System.EventHandler( cbxSourceExpert_CheckedChanged );
			// 
			// cbxSourceMobotixCam2
			// 
			resources.ApplyResources( this.cbxSourceMobotixCam2, "cbxSourceMobotixCam2" );
			cbxSourceMobotixCam2.Name = "cbxSourceMobotixCam2";
			cbxSourceMobotixCam2.UseVisualStyleBackColor = true;
			cbxSourceMobotixCam2.CheckedChanged += new System.EventHandler( cbxSourceMobotixCam2_CheckedChanged );
			// 
			// cbxSourceMobotixCam1
			// 
			resources.ApplyResources( this.cbxSourceMobotixCam1, "cbxSourceMobotixCam1" );
			cbxSourceMobotixCam1.Name = "cbxSourceMobotixCam1";
			cbxSourceMobotixCam1.UseVisualStyleBackColor = true;
			cbxSourceMobotixCam1.CheckedChanged += new System.EventHandler( cbxSourceMobotixCam1_CheckedChanged );
			// 
			// pbxSelectedSourceCamImage
			// 
			resources.ApplyResources( this.pbxSelectedSourceCamImage, "pbxSelectedSourceCamImage" );
			pbxSelectedSourceCamImage.Name = "pbxSelectedSourceCamImage";
			pbxSelectedSourceCamImage.TabStop = false;
			// 
			// rbtnSourceEdimax
			// 
			resources.ApplyResources( this.rbtnSourceEdimax, "rbtnSourceEdimax" );
			rbtnSourceEdimax.Name = "rbtnSourceEdimax";
			rbtnSourceEdimax.UseVisualStyleBackColor = true;
			rbtnSourceEdimax.CheckedChanged += new System.EventHandler( rbtnEdimax_CheckedChanged );
			// 
			// rbtnSourceLevelOne
			// 
			resources.ApplyResources( this.rbtnSourceLevelOne, "rbtnSourceLevelOne" );
			rbtnSourceLevelOne.Name = "rbtnSourceLevelOne";
			rbtnSourceLevelOne.UseVisualStyleBackColor = true;
			rbtnSourceLevelOne.CheckedChanged += new System.EventHandler( rbtnLevelOne_CheckedChanged );
			// 
			// rbtnSourceMobotix
			// 
			resources.ApplyResources( this.rbtnSourceMobotix, "rbtnSourceMobotix" );
			rbtnSourceMobotix.Name = "rbtnSourceMobotix";
			rbtnSourceMobotix.UseVisualStyleBackColor = true;
			rbtnSourceMobotix.CheckedChanged += new System.EventHandler( rbtnMobotix_CheckedChanged );
			// 
			// gbxRotate
			// 
			gbxRotate.Controls.Add( rbtn270 );
			gbxRotate.Controls.Add( rbtn180 );
			gbxRotate.Controls.Add( rbtn90 );
			gbxRotate.Controls.Add( cbxRotate );
			resources.ApplyResources( this.gbxRotate, "gbxRotate" );
			gbxRotate.Name = "gbxRotate";
			gbxRotate.TabStop = false;
			// 
			// rbtn270
			// 
			resources.ApplyResources( this.rbtn270, "rbtn270" );
			rbtn270.Name = "rbtn270";
			rbtn270.UseVisualStyleBackColor = true;
			rbtn270.CheckedChanged += new System.EventHandler( rbtn270_CheckedChanged );
			// 
			// rbtn180
			// 
			resources.ApplyResources( this.rbtn180, "rbtn180" );
			rbtn180.Name = "rbtn180";
			rbtn180.UseVisualStyleBackColor = true;
			rbtn180.CheckedChanged += new System.EventHandler( rbtn180_CheckedChanged );
			// 
			// rbtn90
			// 
			resources.ApplyResources( this.rbtn90, "rbtn90" );
			rbtn90.Name = "rbtn90";
			rbtn90.UseVisualStyleBackColor = true;
			rbtn90.CheckedChanged += new System.EventHandler( rbtn90_CheckedChanged );
			// 
			// cbxRotate
			// 
			resources.ApplyResources( this.cbxRotate, "cbxRotate" );
			cbxRotate.Name = "cbxRotate";
			cbxRotate.UseVisualStyleBackColor = true;
			cbxRotate.CheckedChanged += new System.EventHandler( cbxRotate_CheckedChanged );
			// 
			// pSource
			// 
			resources.ApplyResources( this.pSource, "pSource" );
			pSource.Name = "pSource";
			// 
			// cbxEnable
			// 
			resources.ApplyResources( this.cbxEnable, "cbxEnable" );
			cbxEnable.Name = "cbxEnable";
			cbxEnable.UseVisualStyleBackColor = true;
			cbxEnable.CheckedChanged += new System.EventHandler( CbxEnable_CheckedChanged );
			// 
			// Source
			// 
			resources.ApplyResources( this, "$this" );
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			Controls.Add( gbxEnable );
			Name = "Source";
			gbxEnable.ResumeLayout( false );
			gbxEnable.PerformLayout();
			( ( System.ComponentModel.ISupportInitialize )( pbxSelectedSourceCamImage ) ).EndInit();
			gbxRotate.ResumeLayout( false );
			gbxRotate.PerformLayout();
			ResumeLayout( false );
		}
		IContainer components;
		System.Windows.Forms.GroupBox gbxEnable;
		System.Windows.Forms.CheckBox cbxEnable;
		System.Windows.Forms.RadioButton rbtnSourceWebCamUrl;
		System.Windows.Forms.RadioButton rbtnSourceDirectory;
		System.Windows.Forms.Panel pSource;
		System.Windows.Forms.GroupBox gbxRotate;
		System.Windows.Forms.RadioButton rbtn270;
		System.Windows.Forms.RadioButton rbtn180;
		System.Windows.Forms.RadioButton rbtn90;
		System.Windows.Forms.CheckBox cbxRotate;
		System.Windows.Forms.RadioButton rbtnSourceMobotix;
		System.Windows.Forms.RadioButton rbtnSourceLevelOne;
		System.Windows.Forms.RadioButton rbtnSourceEdimax;
		System.Windows.Forms.PictureBox pbxSelectedSourceCamImage;
		/// <summary>
		/// Internal rather than private, so other code in the assembly can reach them.
		/// </summary>
		internal System.Windows.Forms.CheckBox cbxSourceMobotixCam1;
		internal System.Windows.Forms.CheckBox cbxSourceMobotixCam2;
		System.Windows.Forms.CheckBox cbxSourceExpert;
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null ) components.Dispose();
			// Only the child shown in pSource is disposed with it, so both are disposed here.
			if( disposing ) {
				SourceWebCamUrl.Dispose();
				SourceDerectory.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion
	}
}
