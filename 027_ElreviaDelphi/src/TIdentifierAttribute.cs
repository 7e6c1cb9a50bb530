using System;

namespace Elrevia.Delphi;

/// <summary>
/// Marks a member that the Pascal source declared under another name (Destroy, CreateNew): the
/// name it has there.
/// </summary>
[TUnitName("Elrevia.Delphi.System")]
[AttributeUsage(AttributeTargets.Method | AttributeTargets.Constructor)]
public class TIdentifierAttribute : Attribute
{
    public string Identifier { get; }

    public TIdentifierAttribute(string AIdentifier)
    {
        Identifier = AIdentifier;
    }
}
