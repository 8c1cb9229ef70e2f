namespace System.Runtime.CompilerServices;

#pragma warning disable 0169 // Unused private fields (they're "used" by the runtime)

using System;

/// <summary>
/// Specifies that the default nullability context for the body of a method.
/// </summary>
[AttributeUsage(
    AttributeTargets.Class |
    AttributeTargets.Struct |
        AttributeTargets.Method | AttributeTargets.Interface |
        AttributeTargets.Delegate,
    AllowMultiple = false,
    Inherited = false)]
internal sealed class NullableContextAttribute : Attribute
{
    // This attribute is used to represent Nullability of
    // nullablereferenc types for all signatures that come from a method body.
    // since we should only use the attribute in a generated context
    // we can use short names.
    public readonly byte Flag;

    /// <summary>
    /// Flag uses the same encoding as NullableAttribute (0 oblivious, 1 not annotated, 2 annotated)
    /// and sets the default for the body it marks.
    /// </summary>
    public NullableContextAttribute(byte flag) => Flag = flag;
}
