// Stands in for the iOS platform's Foundation framework, which these machines lack: only the members GalteDor calls.
namespace Foundation;

/// <summary>
/// Names the class to Objective-C; there is no Objective-C runtime here, so the name is only kept.
/// </summary>
[AttributeUsage(AttributeTargets.Class)]
public sealed class RegisterAttribute : Attribute
{
    public RegisterAttribute(String name)
    {
        Name = name;
    }

    public String Name { get; }
}

public class NSObject
{
    private readonly Dictionary<String, NSObject> values = new Dictionary<String, NSObject>();

    // Key-value coding: a value set for a key is what reading that key gives back.
    public void SetValueForKey(NSObject value, NSString key)
    {
        values[key.ToString()] = value;
    }

    public NSObject ValueForKey(NSString key)
    {
        return values.TryGetValue(key.ToString(), out NSObject value) ? value : null;
    }

    public static NSObject FromObject(object obj)
    {
        return obj switch
        {
            bool flag => new NSNumber(flag ? 1 : 0),
            _ => throw new ArgumentException("Cannot convert " + obj.GetType() + " to an NSObject"),
        };
    }
}

public class NSString : NSObject
{
    private readonly String text;

    public NSString(String text)
    {
        this.text = text;
    }

    public override String ToString() => text;
}

public class NSNumber : NSObject
{
    public NSNumber(int value)
    {
        Int32Value = value;
    }

    public int Int32Value { get; }
}

public class NSUrl : NSObject
{
    private readonly Uri uri;

    private NSUrl(Uri uri)
    {
        this.uri = uri;
    }

    // The file URL of a path; a relative path is taken from the current folder.
    public static NSUrl FromFilename(String path) => new NSUrl(new Uri(Path.GetFullPath(path)));

    public String AbsoluteString => uri.AbsoluteUri;

    internal String FilePath => uri.LocalPath;
}

public class NSData : NSObject
{
    private NSData(byte[] bytes)
    {
        Bytes = bytes;
    }

    internal byte[] Bytes { get; }

    // The bytes of the file the URL names, or null when it cannot be read.
    public static NSData FromUrl(NSUrl url)
    {
        try
        {
            return new NSData(File.ReadAllBytes(url.FilePath));
        }
        catch (Exception)
        {
            return null;
        }
    }
}

public class NSUrlRequest : NSObject
{
    private NSUrlRequest(NSUrl url)
    {
        Url = url;
    }

    public NSUrl Url { get; }

    public static NSUrlRequest FromUrl(NSUrl url) => new NSUrlRequest(url ?? throw new ArgumentNullException(nameof(url)));
}

/// <summary>
/// The app's bundle is the folder the app runs from.
/// </summary>
public class NSBundle : NSObject
{
    public static NSBundle MainBundle { get; } = new NSBundle();

    // The file subdirectory/name.ext in the bundle, or null when it is missing; ext may start with a dot.
    public NSUrl GetUrlForResource(String name, String fileExtension, String subdirectory)
    {
        String path = Path.Combine(AppContext.BaseDirectory, subdirectory ?? "", name + "." + fileExtension.TrimStart('.'));
        return File.Exists(path) ? NSUrl.FromFilename(path) : null;
    }
}
