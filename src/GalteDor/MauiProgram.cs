/*
 * Builds the MAUI app with App as its root and registers two bundled OpenSans fonts under alias
 * names.
 */
using Microsoft.Extensions.Logging;

namespace GalteDor;
public static class MauiProgram
{
	public static MauiApp CreateMauiApp()
	{
		var builder = MauiApp.CreateBuilder();

        builder
			.UseMauiApp<App>()
			.ConfigureFonts(fonts =>
			{
				// Controls refer to a font by its alias, the second argument.
				fonts.AddFont("OpenSans-Regular.ttf", "OpenSansRegular");
				fonts.AddFont("OpenSans-Semibold.ttf", "OpenSansSemibold");
			});
        builder.ConfigureMauiHandlers (handlers =>
        {
        });

        return builder.Build();
	}
}
