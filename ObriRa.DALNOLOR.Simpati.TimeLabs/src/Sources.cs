/*
 * Numbered image sources: five webcam URL variants, a plain URL and a directory.
 */
namespace ObriRa.DALNOLOR.Simpati.TimeLabs
{
    public enum Sources
    {
        WebCamUrlMobotixCameraRight = 0,
        WebCamUrlMobotixCameraLeft = 1,
        WebCamUrlMobotixCameraBoth = 2,
        WebCamUrlLevelOne = 3,
        WebCamUrlEdimax = 4,
        WebCamUrl = 5,
        Directory = 6
    }
}
