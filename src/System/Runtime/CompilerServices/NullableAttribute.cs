namespace System.Runtime.CompilerServices;

#pragma warning disable 0169 // Unused private fields (they're "used" by the runtime)

using System;

/// <summary>
/// Describes the nullability of reference types in the attributed entity.
/// </summary>
[AttributeUsage(
    AttributeTargets.Class |
        AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Event |
        AttributeTargets.Parameter | AttributeTargets.ReturnValue |
        AttributeTargets.GenericParameter,
    AllowMultiple = false,
    Inherited = false)]
internal sealed class NullableAttribute : Attribute
{
    // This attribute is used to represent the nullability of
    // reference types in method signatures ( f(String? x)). The
    // names are cryptic to save bytes in the resulting metadata.

    // flags encoding is defined as follows
    // 0 = oblivious
    // 1 = not annotated
    // 2 = annotated
    public readonly byte[] NullableFlags;

    /// <summary>
    /// Initializes the attribute with a single byte representing nullability.
    /// </summary>
    /// <param name="value">
    /// Represents the nullability of the corresponding type.
    /// </param>
    /// <remarks>
    /// This constructor is used when the attributed entity has the same nullability in any context.
    /// For example, a string that is never <see langword="null"/> would use this constructor.
    /// </remarks>
    public NullableAttribute(byte value)
    {
        // Wrapping the single flag in a one-element array means readers only ever look at
        // NullableFlags, whichever constructor ran.
        NullableFlags = new byte[] { value };
    }

    /// <summary>
    /// Initializes the attribute with an array of bytes representing nullability.
    /// </summary>
    /// <param name="value">
    /// An array of bytes representing the nullability of the type.
    /// The array is pre-order, depth-first traversal of the type's nullability.
    /// </param>
    /// <remarks>
    /// This constructor is only used when the type's nullability is
    /// different for different spots in the same type.
    /// For example, a Tuple&lt;String, String?&gt; that is never <see langword="null"/> will use this constructor.
    /// String is not annotated because it's oblivious to nullable in that context.
    /// </remarks>
    public NullableAttribute(byte[] value)
    {
        // The caller's array is kept, not copied, so later changes to it show through
        // NullableFlags. Example: a non-null Tuple<String, String?> gives {1, 1, 2}: the tuple
        // first, then its first and second type arguments in pre-order.
        NullableFlags = value;
    }
}
