// Stands in for the iOS platform's UIKit framework, which these machines lack: only the members GalteDor calls.
using Foundation;
using Microsoft.Maui;

namespace UIKit;

public enum UIInterfaceOrientation : long
{
    Unknown = 0,
    Portrait = 1,
    PortraitUpsideDown = 2,
    LandscapeRight = 3,
    LandscapeLeft = 4,
}

/// <summary>
/// The device; OrientationHandler sets its "orientation" key.
/// </summary>
public class UIDevice : NSObject
{
    public static UIDevice CurrentDevice { get; } = new UIDevice();
}

public class UIApplication : NSObject
{
    // Creates the application delegate and launches it, then returns: there is no screen, so no run loop is kept.
    public static void Main(String[] args, String principalClassName, Type delegateClass)
    {
        ((MauiUIApplicationDelegate)Activator.CreateInstance(delegateClass)).Launch();
    }
}
