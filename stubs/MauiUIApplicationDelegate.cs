// Stands in for MAUI's iOS application delegate and the platform parts it sets up, which these machines lack
// (MAUI's plain net10.0 build has no iOS layer).
using System.Net.NetworkInformation;
using System.Reflection;
using Microsoft.Maui.Handlers;
using WebKit;

namespace Microsoft.Maui;

public abstract class MauiUIApplicationDelegate
{
    protected abstract MauiApp CreateMauiApp();

    // What MAUI's iOS layer does at launch: builds the app, opens its first window, and gives each WebView in it
    // a handler on a WKWebView.
    internal void Launch()
    {
        typeof(Connectivity).GetMethod("SetCurrent", BindingFlags.Static | BindingFlags.NonPublic)
            .Invoke(null, new object[] { new ConnectivityStandIn() });
        MauiApp mauiApp = CreateMauiApp();
        MauiContext context = new MauiContext(mauiApp.Services);
        IWindow window = mauiApp.Services.GetRequiredService<IApplication>().CreateWindow(new ActivationState(context));
        foreach (IWebView webView in ((IVisualTreeElement)window).GetVisualTreeDescendants().OfType<IWebView>())
        {
            WKWebViewHandler handler = new WKWebViewHandler();
            handler.SetMauiContext(context);
            webView.Handler = handler;
        }
    }

    private class WKWebViewHandler : WebViewHandler
    {
        protected override object CreatePlatformView() => new WKWebView();
    }
}

/// <summary>
/// The network as the machine has it: internet while an interface other than loopback is up. A test may set
/// NetworkAccess to decide it.
/// </summary>
public class ConnectivityStandIn : IConnectivity
{
    private NetworkAccess? networkAccess;

    public NetworkAccess NetworkAccess
    {
        get => networkAccess ?? (ConnectionProfiles.Any() ? NetworkAccess.Internet : NetworkAccess.None);
        set => networkAccess = value;
    }

    public IEnumerable<ConnectionProfile> ConnectionProfiles => NetworkInterface.GetAllNetworkInterfaces()
        .Where(network => network.OperationalStatus == OperationalStatus.Up && network.NetworkInterfaceType != NetworkInterfaceType.Loopback)
        .Select(network => network.NetworkInterfaceType == NetworkInterfaceType.Wireless80211 ? ConnectionProfile.WiFi : ConnectionProfile.Ethernet);

    public event EventHandler<ConnectivityChangedEventArgs> ConnectivityChanged
    {
        add { }
        remove { }
    }
}
