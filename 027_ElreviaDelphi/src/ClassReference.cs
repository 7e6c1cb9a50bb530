using System;
using System.Runtime.CompilerServices;

namespace Elrevia.Delphi;

/// <summary>
/// A class reference ("class of"): one instance stands for one class. Each class declares a
/// nested descendant that sets FInstanceTypeHandle (and FClassParent) in its constructor and adds
/// the class's virtual Create overloads; TObjectHelper takes it as Self for the class methods.
/// </summary>
[TUnitName("Elrevia.Delphi.System")]
public class ClassReference
{
    protected internal RuntimeTypeHandle FInstanceTypeHandle;
    protected internal ClassReference FClassParent;

    static ClassReference()
    {
        RuntimeHelpers.RunClassConstructor(typeof(Units.System).TypeHandle);
    }

    public ClassReference()
    {
    }

    public ClassReference(RuntimeTypeHandle AInstanceTypeHandle)
    {
        FInstanceTypeHandle = AInstanceTypeHandle;
    }

    /// <summary>
    /// The class's type, or the type delegator set for it (Units.System.SetClassDelegator).
    /// </summary>
    public Type InstanceType()
    {
        Type Result = Units.System.DelegatedType(FInstanceTypeHandle);
        return Result;
    }

    /// <summary>
    /// The parent set by the nested class reference, else the one of the instance type's base
    /// type; null for Object.
    /// </summary>
    public virtual ClassReference ClassParent()
    {
        if (FClassParent == null)
        {
            Type LBase = InstanceType().BaseType;
            if (LBase != null)
                FClassParent = Units.System.GetClassReference(LBase.TypeHandle);
        }
        ClassReference Result = FClassParent;
        return Result;
    }

    /// <summary>
    /// The class reference of a type, as the class methods that take Self as a System.Type cast it.
    /// </summary>
    public static explicit operator ClassReference(Type AType)
    {
        return AType == null ? null : Units.System.GetClassReference(AType.TypeHandle);
    }
}
