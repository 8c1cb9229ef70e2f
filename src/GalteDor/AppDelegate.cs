/*
 * Lets iOS start the app; the app itself is built by MauiProgram.CreateMauiApp.
 */
using Foundation;

namespace GalteDor;

[Register("AppDelegate")]
public class AppDelegate : MauiUIApplicationDelegate
{
    protected override MauiApp CreateMauiApp() => MauiProgram.CreateMauiApp();
}
