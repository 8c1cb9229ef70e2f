/*
 * Each test launches the app through its entry point and inspects the result: the address its web
 * view shows, where WebViewHelper finds files on disk, the orientation key OrientationHandler
 * writes on the device, and whether Utils.hasInternet follows the installed connectivity.
 */
using System.Reflection;
using Foundation;
using UIKit;
using Xunit;

namespace GalteDor.Tests;

public class AppTests : TempHome
{
    // Launches the app as its entry point does and gives the web view of its first window.
    private static WebView launch()
    {
        // Main is not public, so reflection finds it; the cast below relies on App building a
        // ContentPage whose content is the WebView.
        typeof(Program).GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { new String[0] });
        return (WebView)((ContentPage)Application.Current.Windows[0].Page).Content;
    }

    private static String fileUrl(String path) => new Uri(path).AbsoluteUri;

    [Fact]
    public void StartShowsTheBundledStartPage()
    {
        Assert.Equal(fileUrl(Path.Combine(AppContext.BaseDirectory, "html", "index.html")), WebViewHelper.getUrl(launch()));
    }

    [Fact]
    public async Task FileFromDiskShowsLessonHtmlByFileUrl()
    {
        WebView webView = launch();
        String page = Path.Combine(personal, "_lesson", "page.html");
        Directory.CreateDirectory(Path.GetDirectoryName(page));
        File.WriteAllText(page, "<html></html>");

        Assert.Equal(page, await WebViewHelper.loadFileFromDiskUrl(webView, page));
        Assert.Equal(fileUrl(page), WebViewHelper.getUrl(webView));
    }

    [Fact]
    public async Task FileFromDiskShowsDocumentsFromTheUsersFolder()
    {
        WebView webView = launch();
        // currentUser is static and stays set for later tests; the relative path summaries/unit1
        // is expected under personal/user1.
        ObsaRexUser.currentUser = new ObsaRexUser { userFolder = "user1" };
        String summaries = Path.Combine(personal, "user1", "summaries");
        Directory.CreateDirectory(summaries);
        File.WriteAllText(Path.Combine(summaries, "unit1"), "%PDF-1.4");

        Assert.Equal(Path.Combine(summaries, "unit1"), await WebViewHelper.loadFileFromDiskUrl(webView, "summaries/unit1"));
        // Shown as data, the address is the document's folder.
        Assert.Equal(fileUrl(summaries + "/"), WebViewHelper.getUrl(webView));

        // A missing document is tried as .pdf and, still missing, shows nothing.
        Assert.Equal(Path.Combine(summaries, "unit2.pdf"), await WebViewHelper.loadFileFromDiskUrl(webView, "summaries/unit2"));
        // Holds because WKWebView.Url changes only when something is shown, so it keeps the
        // address from unit1.
        Assert.Equal(fileUrl(summaries + "/"), WebViewHelper.getUrl(webView));
    }

    [Fact]
    public void OrientationIsSetOnTheDevice()
    {
        OrientationHandler handler = new OrientationHandler();
        // If the key was never set, ValueForKey gives null and reading Int32Value throws rather
        // than failing an assertion.
        Func<int> orientation = () => ((NSNumber)UIDevice.CurrentDevice.ValueForKey(new NSString("orientation"))).Int32Value;

        handler.ForceLandscape();
        Assert.Equal((int)UIInterfaceOrientation.LandscapeRight, orientation());
        handler.ForcePortrait();
        Assert.Equal((int)UIInterfaceOrientation.Portrait, orientation());
        handler.SetAny();
        Assert.Equal((int)UIInterfaceOrientation.Unknown, orientation());
    }

    [Fact]
    public void HasInternetFollowsConnectivity()
    {
        launch();
        // The cast holds only after launch, which installs a new ConnectivityStandIn each time, so
        // a value set here does not carry into the next launch.
        ConnectivityStandIn connectivity = (ConnectivityStandIn)Connectivity.Current;

        connectivity.NetworkAccess = NetworkAccess.Internet;
        Assert.True(Utils.hasInternet());
        connectivity.NetworkAccess = NetworkAccess.None;
        Assert.False(Utils.hasInternet());
    }
}
