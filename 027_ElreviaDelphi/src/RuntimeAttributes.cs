using System;

namespace Elrevia.Delphi {

/// <summary>
/// Marks a string type declared as a Pascal short string; Size is its maximum length.
/// </summary>
[TUnitName("Elrevia.Delphi.System")]
[AttributeUsage(AttributeTargets.All)]
public class TShortStringAttribute : Attribute
{
    public byte Size;

    public TShortStringAttribute(byte ASize)
    {
        Size = ASize;
    }
}

/// <summary>
/// Marks a parameter declared const in the Pascal source.
/// </summary>
[TUnitName("Elrevia.Delphi.System")]
[AttributeUsage(AttributeTargets.All)]
public class TConstantParamAttribute : Attribute
{
}
}
