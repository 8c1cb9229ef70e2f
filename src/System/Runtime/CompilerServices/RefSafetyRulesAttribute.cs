/*
 * Defines a module-level attribute holding one integer version, applied at most once per module.
 */
namespace System.Runtime.CompilerServices;

using System;

[AttributeUsage(AttributeTargets.Module, AllowMultiple = false, Inherited = false)]
internal sealed class RefSafetyRulesAttribute : Attribute
{
    /// <summary>
    /// Set only by the constructor; readonly afterwards.
    /// </summary>
    public readonly int Version;
    public RefSafetyRulesAttribute(int version)
    {
        this.Version = version;
    }
}
