/*
 * Each test gets a new Source(0, 1) on its own shown form and flips its check boxes and radio
 * buttons by control name. It then asserts the public Enable, SelectedSource and RotateFlip
 * values, together with which controls are enabled or visible. The helpers find controls anywhere
 * inside the panel, and Shown returns the one sub-panel that pSource holds for the chosen source.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ObriRa.DALNOLOR.Simpati.TimeLabs;
using Xunit;

namespace Security.Tests.TimeLabs
{
    /// <summary>
    /// The rules of one camera's settings panel, driven through its controls on a shown form.
    /// </summary>
    public class SourceTests : IDisposable
    {
        private readonly Form form = new Form();
        private readonly Source source = new Source(0, 1);

        public SourceTests()
        {
            form.Controls.Add(source);
            // The form is shown because a control's Visible reads false while its form is hidden,
            // which would make every visibility assertion fail.
            form.Show();
        }

        public void Dispose()
        {
            // Disposing the form also disposes the Source panel it holds.
            form.Dispose();
        }

        private T Get<T>(string name) where T : Control
        {
            // Searches nested controls too. A missing name throws on [0] and a wrong type throws
            // on the cast, so a renamed control fails the test.
            return (T)source.Controls.Find(name, true)[0];
        }

        private CheckBox Box(string name)
        {
            return Get<CheckBox>(name);
        }

        private void Choose(string radio)
        {
            // Checking one radio button clears the others in its container and raises
            // CheckedChanged, which the panel reacts to.
            Get<RadioButton>(radio).Checked = true;
        }

        /// <summary>
        /// Assert.Single fails unless pSource holds exactly one control.
        /// </summary>
        private Control Shown => Assert.Single(Get<Panel>("pSource").Controls.Cast<Control>());

        [Fact]
        public void EnableSwitchesTheSettingsOnAndOff()
        {
            Assert.False(source.Enable);
            Assert.False(Get<Panel>("pSource").Enabled);
            Box("cbxEnable").Checked = true;
            Assert.True(source.Enable);
            Assert.True(Get<RadioButton>("rbtnSourceMobotix").Enabled);
            // The directory source (the default) lets its path be typed and the rotation be set.
            Assert.Equal(Sources.Directory, source.SelectedSource);
            Assert.IsType<SourceDerectory>(Shown);
            Assert.True(Get<Panel>("pSource").Enabled && Get<GroupBox>("gbxRotate").Enabled);
            Box("cbxEnable").Checked = false;
            Assert.False(source.Enable);
            Assert.False(Get<RadioButton>("rbtnSourceMobotix").Enabled || Get<Panel>("pSource").Enabled
                         || Get<GroupBox>("gbxRotate").Enabled || Get<PictureBox>("pbxSelectedSourceCamImage").Visible);
        }

        [Fact]
        public void SourceChoicesDoNotCoverEachOtherInEitherMode()
        {
            Box("cbxEnable").Checked = true;
            foreach (bool expert in new[] { false, true })
            {
                Box("cbxSourceExpert").Checked = expert;
                // Collects the bounds of the choices visible in the current mode: three in normal
                // mode and two in expert mode.
                Rectangle[] shown = Get<GroupBox>("gbxEnable").Controls.OfType<RadioButton>().Where(r => r.Visible).Select(r => r.Bounds).ToArray();
                Assert.Equal(expert ? 2 : 3, shown.Length);
                // Each rectangle may intersect only itself, so any overlap between two shown
                // choices makes Single see two matches.
                Assert.All(shown, a => Assert.Single(shown, b => b.IntersectsWith(a)));
            }
        }

        /// <summary>
        /// The columns are the radio button, whether expert mode must be on to show it, the source
        /// it selects, the panel type pSource should hold, and whether a camera image is shown.
        /// </summary>
        [Theory]
        [InlineData("rbtnSourceMobotix", false, Sources.WebCamUrlMobotixCameraRight, typeof(SourceWebCamUrl), true)]
        [InlineData("rbtnSourceLevelOne", false, Sources.WebCamUrlLevelOne, typeof(SourceWebCamUrl), true)]
        [InlineData("rbtnSourceEdimax", false, Sources.WebCamUrlEdimax, typeof(SourceWebCamUrl), true)]
        [InlineData("rbtnSourceWebCamUrl", true, Sources.WebCamUrl, typeof(SourceWebCamUrl), false)]
        [InlineData("rbtnSourceDirectory", true, Sources.Directory, typeof(SourceDerectory), false)]
        public void EachSourceShowsItsPanel(string radio, bool expert, Sources expected, Type panel, bool image)
        {
            Box("cbxEnable").Checked = true;
            Box("cbxSourceExpert").Checked = expert;
            Choose(radio);
            Assert.Equal(expected, source.SelectedSource);
            Assert.IsType(panel, Shown);
            Assert.True(Shown.Enabled && Get<Panel>("pSource").Enabled && Get<GroupBox>("gbxRotate").Enabled);
            Assert.Equal(image, Get<PictureBox>("pbxSelectedSourceCamImage").Image != null);
        }

        [Fact]
        public void MobotixKeepsAtLeastOneCameraChosen()
        {
            Box("cbxEnable").Checked = true;
            Choose("rbtnSourceMobotix");
            Assert.Equal(Sources.WebCamUrlMobotixCameraRight, source.SelectedSource);
            // While only one camera box is checked it is disabled, so the last chosen camera
            // cannot be cleared.
            Assert.False(Box("cbxSourceMobotixCam1").Enabled);
            Box("cbxSourceMobotixCam2").Checked = true;
            Assert.Equal(Sources.WebCamUrlMobotixCameraBoth, source.SelectedSource);
            Assert.True(Box("cbxSourceMobotixCam1").Enabled && Box("cbxSourceMobotixCam2").Enabled);
            Box("cbxSourceMobotixCam1").Checked = false;
            Assert.Equal(Sources.WebCamUrlMobotixCameraLeft, source.SelectedSource);
            Assert.False(Box("cbxSourceMobotixCam2").Enabled);
            Choose("rbtnSourceLevelOne");
            Assert.False(Box("cbxSourceMobotixCam1").Visible || Box("cbxSourceMobotixCam2").Visible);
        }

        [Fact]
        public void ExpertModeSwapsTheVendorsForUrlAndDirectory()
        {
            Box("cbxEnable").Checked = true;
            Box("cbxSourceExpert").Checked = true;
            // Turning expert mode on selects WebCamUrl, and turning it off selects
            // WebCamUrlMobotixCameraRight, as the asserts here and below expect.
            Assert.Equal(Sources.WebCamUrl, source.SelectedSource);
            Assert.False(Get<RadioButton>("rbtnSourceMobotix").Visible);
            Assert.True(Get<RadioButton>("rbtnSourceDirectory").Visible);
            Box("cbxSourceExpert").Checked = false;
            Assert.Equal(Sources.WebCamUrlMobotixCameraRight, source.SelectedSource);
            Assert.True(Get<RadioButton>("rbtnSourceMobotix").Visible);
            Assert.False(Get<RadioButton>("rbtnSourceWebCamUrl").Visible);
        }

        [Fact]
        public void RotationTakesItsAngleAndPassesItToTheSourcePanel()
        {
            Box("cbxEnable").Checked = true;
            Assert.False(Get<RadioButton>("rbtn90").Enabled);
            Box("cbxRotate").Checked = true;
            // Turning rotation on picks 90 degrees until another angle is chosen.
            Assert.Equal(RotateFlipType.Rotate90FlipNone, source.RotateFlip);
            Choose("rbtn180");
            Assert.Equal(RotateFlipType.Rotate180FlipNone, source.RotateFlip);
            // The chosen angle is also handed to the directory panel shown in pSource.
            Assert.Equal(RotateFlipType.Rotate180FlipNone, ((SourceDerectory)Shown).RotateFlip);
            Box("cbxRotate").Checked = false;
            Assert.Equal(RotateFlipType.RotateNoneFlipNone, source.RotateFlip);
            Assert.False(Get<RadioButton>("rbtn180").Enabled);
        }

        [Fact]
        public void ResetRestoresTheDefaults()
        {
            Box("cbxEnable").Checked = true;
            Choose("rbtnSourceEdimax");
            Box("cbxRotate").Checked = true;
            // ResetToDefaultValues is not public, so it is called through reflection. If it is
            // renamed, GetMethod returns null and the test fails with a NullReferenceException.
            typeof(Source).GetMethod("ResetToDefaultValues", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(source, null);
            Assert.False(source.Enable);
            Assert.Equal(Sources.Directory, source.SelectedSource);
            Assert.Equal(RotateFlipType.RotateNoneFlipNone, source.RotateFlip);
            Assert.False(Get<Panel>("pSource").Enabled || Get<GroupBox>("gbxRotate").Enabled);
        }
    }
}
