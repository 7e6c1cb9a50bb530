using System;

namespace Elrevia.Delphi;

/// <summary>
/// Marks a class that stands for another type under a new name (TDate, TTime for TDateTime).
/// </summary>
[TUnitName("Elrevia.Delphi.System")]
[AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct)]
public class TAliasAttribute : Attribute
{
    public Type AliasType { get; }

    public TAliasAttribute(Type AAliasType)
    {
        AliasType = AAliasType;
    }
}

/// <summary>
/// Base of the classes that only give a type a distinct name; they hold no data.
/// </summary>
[TUnitName("Elrevia.Delphi.System")]
public class TUniqueTypeModifier : global::System.Attribute
{
}

/// <summary>
/// Bounds and host type of an integer subrange enum with 32-bit bounds.
/// </summary>
[TUnitName("Elrevia.Delphi.System")]
[AttributeUsage(AttributeTargets.Enum)]
public class TInt32SubrangeAttribute : Attribute
{
    public int MinValue { get; }
    public int MaxValue { get; }
    public Type HostType { get; }

    public TInt32SubrangeAttribute(int AMinValue, int AMaxValue, Type AHostType)
    {
        MinValue = AMinValue;
        MaxValue = AMaxValue;
        HostType = AHostType;
    }
}

/// <summary>
/// Bounds and host type of an unsigned subrange enum with 32-bit bounds.
/// </summary>
[TUnitName("Elrevia.Delphi.System")]
[AttributeUsage(AttributeTargets.Enum)]
public class TUInt32SubrangeAttribute : Attribute
{
    public uint MinValue { get; }
    public uint MaxValue { get; }
    public Type HostType { get; }

    public TUInt32SubrangeAttribute(uint AMinValue, uint AMaxValue, Type AHostType)
    {
        MinValue = AMinValue;
        MaxValue = AMaxValue;
        HostType = AHostType;
    }
}

/// <summary>
/// Bounds and host type of a signed subrange enum with 64-bit bounds.
/// </summary>
[TUnitName("Elrevia.Delphi.System")]
[AttributeUsage(AttributeTargets.Enum)]
public class TSignedSubrangeAttribute : Attribute
{
    public long MinValue { get; }
    public long MaxValue { get; }
    public Type HostType { get; }

    public TSignedSubrangeAttribute(long AMinValue, long AMaxValue, Type AHostType)
    {
        MinValue = AMinValue;
        MaxValue = AMaxValue;
        HostType = AHostType;
    }
}

/// <summary>
/// Bounds and host type of an unsigned subrange enum with 64-bit bounds.
/// </summary>
[TUnitName("Elrevia.Delphi.System")]
[AttributeUsage(AttributeTargets.Enum)]
public class TUnsignedSubrangeAttribute : Attribute
{
    public ulong MinValue { get; }
    public ulong MaxValue { get; }
    public Type HostType { get; }

    public TUnsignedSubrangeAttribute(ulong AMinValue, ulong AMaxValue, Type AHostType)
    {
        MinValue = AMinValue;
        MaxValue = AMaxValue;
        HostType = AHostType;
    }
}

/// <summary>
/// Names the element enum of a set enum: bit n of the set is element ordinal n.
/// </summary>
[TUnitName("Elrevia.Delphi.System")]
[AttributeUsage(AttributeTargets.Enum | AttributeTargets.Class)]
public class TSetElementTypeAttribute : Attribute
{
    public Type ElementType { get; }

    public TSetElementTypeAttribute(Type AElementType)
    {
        ElementType = AElementType;
    }
}

/// <summary>
/// Marks a class-reference type ("class of X") with the class X it refers to.
/// </summary>
[TUnitName("Elrevia.Delphi.System")]
[AttributeUsage(AttributeTargets.Class)]
public class TClassRefAttribute : Attribute
{
    public Type ClassType { get; }

    public TClassRefAttribute(Type AClassType)
    {
        ClassType = AClassType;
    }
}

/// <summary>
/// Marks a resourcestring constant: its value is the "Unit:Name" key the text is loaded by.
/// </summary>
[TUnitName("Elrevia.Delphi.System")]
[AttributeUsage(AttributeTargets.Field)]
public class TResourceKeyStringAttribute : Attribute
{
}
