/*
 * Declares an empty, sealed, internal marker attribute that carries no data.
 */
namespace Microsoft.CodeAnalysis;

internal sealed class EmbeddedAttribute : global::System.Attribute
{
}
