// Stands in for the iOS platform's WebKit framework, which these machines lack: a web view with no screen,
// which writes each address it shows to the console.
using Foundation;

namespace WebKit;

public class WKPreferences : NSObject
{
}

public class WKWebViewConfiguration : NSObject
{
    public bool AllowsInlineMediaPlayback { get; set; }
    public bool RequiresUserActionForMediaPlayback { get; set; }
    public bool MediaPlaybackRequiresUserAction { get; set; }
    public WKPreferences Preferences { get; } = new WKPreferences();
}

public class WKWebView : NSObject
{
    public WKWebViewConfiguration Configuration { get; } = new WKWebViewConfiguration();

    // The address the web view shows.
    public NSUrl Url { get; private set; }

    public void LoadRequest(NSUrlRequest request)
    {
        show(request.Url);
    }

    public void LoadFileUrl(NSUrl url, NSUrl readAccessUrl)
    {
        show(url);
    }

    // Shows the data as a page of the given type; the address it shows is baseUrl.
    public void LoadData(NSData data, String mimeType, String encoding, NSUrl baseUrl)
    {
        ArgumentNullException.ThrowIfNull(data);
        show(baseUrl);
    }

    private void show(NSUrl url)
    {
        Url = url;
        Console.WriteLine("WKWebView shows " + url.AbsoluteString);
    }
}
