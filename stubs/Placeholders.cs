// Stands in for the iOS platform's ObjCRuntime and CoreGraphics, which these machines lack: GalteDor only names
// them in using directives, so each holds one empty type.
namespace ObjCRuntime
{
    public static class Runtime
    {
    }
}

namespace CoreGraphics
{
    public struct CGRect
    {
    }
}
