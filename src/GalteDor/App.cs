namespace GalteDor;

/// <summary>
/// The application that MauiProgram builds: one window whose page shows the bundled start page in a web view.
/// </summary>
public class App : Application
{
	protected override Window CreateWindow(IActivationState activationState)
	{
		var webView = new WebView();
		webView.HandlerChanged += (sender, e) =>
		{
			// The platform web view exists only once the handler is set.
			if (webView.Handler != null)
				WebViewHelper.loadAssetUrl(webView, "index.html", AppContext.BaseDirectory);
		};
		return new Window(new ContentPage { Content = webView });
	}
}
