using Xunit;

// The tests share HOME, the app and the connectivity stand-in, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GalteDor.Tests;

/// <summary>
/// Points HOME at a new temporary folder for each test, with the personal folder (HOME/Documents here, the app's
/// Documents folder on iOS) made, as iOS has it.
/// </summary>
public abstract class TempHome : IDisposable
{
    private readonly String home = Directory.CreateTempSubdirectory("galtedor").FullName;
    protected readonly String personal;

    protected TempHome()
    {
        Environment.SetEnvironmentVariable("HOME", home);
        personal = Environment.GetFolderPath(Environment.SpecialFolder.Personal, Environment.SpecialFolderOption.Create);
    }

    public void Dispose()
    {
        Directory.Delete(home, true);
    }
}
