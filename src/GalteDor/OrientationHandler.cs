/*
 * Asks iOS for a device orientation by setting UIDevice's "orientation" key through key-value
 * coding. The three methods differ only in the UIInterfaceOrientation value they pass:
 * landscape-right, portrait or unknown.
 */
namespace GalteDor
{
    using Foundation;
    using UIKit;
    using Microsoft.Maui.ApplicationModel;
    using Microsoft.Maui.Platform;
    using CoreGraphics;
    using Microsoft.Maui.Handlers;

    class OrientationHandler
    {
        public void ForceLandscape()
        {
            // The enum is cast to int so it can be wrapped in an NSNumber for key-value coding.
            UIDevice.CurrentDevice.SetValueForKey(new NSNumber((int)UIInterfaceOrientation.LandscapeRight),
            new NSString("orientation"));
        }
        public void ForcePortrait()
        {
            UIDevice.CurrentDevice.SetValueForKey(new NSNumber((int)UIInterfaceOrientation.Portrait),
            new NSString("orientation"));
        }
        public void SetAny()
        {
            UIDevice.CurrentDevice.SetValueForKey(new NSNumber((int)UIInterfaceOrientation.Unknown),
            new NSString("orientation"));
        }
        

    }
}
