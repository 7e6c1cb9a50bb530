/*
 * Declares one part of the partial class an. It holds a forward link to another instance of the
 * same class and a weak reference. It also has forwarders that pass lifetime, class and reflection
 * queries to the Delphi object helper. Each class function takes its class reference as an
 * explicit Self argument instead of using an instance.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using EDelphi = Elrevia.Delphi;

namespace Elrevia.Vcl
{
  partial class an
  {
    /// <summary>
    /// Lets instances be chained, with one forward link per instance.
    /// </summary>
    public an Next;
    /// <summary>
    /// A WeakReference does not keep its target alive, so the target may be collected while this
    /// object still exists. Check that the target is still alive before using it.
    /// </summary>
    public WeakReference Ref;

    public void Free()
    {
      EDelphi.TObjectHelper.Free(this);
    }

    [return: EDelphi.TAliasType(typeof(EDelphi.ClassReference))]
    public EDelphi.ClassReference ClassType()
    {
      EDelphi.ClassReference Result;

      Result = EDelphi.TObjectHelper.ClassType(this);
      return Result;
    }

    /// <summary>
    /// Static class functions receive the class reference as Self, so they can be called without
    /// any object of the class.
    /// </summary>
    [EDelphi.TMethod(EDelphi.MethodKind.mkClassFunction)]
    public static string ClassName(an.ka Self)
    {
      string Result;

      Result = EDelphi.TObjectHelper.ClassName(Self);
      return Result;
    }

    [EDelphi.TMethod(EDelphi.MethodKind.mkClassFunction)]
    public static bool ClassNameIs(an.ka Self, [In] string Name)
    {
      bool Result;

      Result = EDelphi.TObjectHelper.ClassNameIs(Self, Name);
      return Result;
    }

    [EDelphi.TMethod(EDelphi.MethodKind.mkClassFunction)]
    [return: EDelphi.TAliasType(typeof(EDelphi.ClassReference))]
    public static EDelphi.ClassReference ClassParent(an.ka Self)
    {
      EDelphi.ClassReference Result;

      Result = EDelphi.TObjectHelper.ClassParent(Self);
      return Result;
    }

    [EDelphi.TMethod(EDelphi.MethodKind.mkClassFunction)]
    public static Type ClassInfo(an.ka Self)
    {
      Type Result;

      Result = EDelphi.TObjectHelper.ClassInfo(Self);
      return Result;
    }

    [EDelphi.TMethod(EDelphi.MethodKind.mkClassFunction)]
    public static bool InheritsFrom(an.ka Self, EDelphi.ClassReference AClass)
    {
      bool Result;

      Result = EDelphi.TObjectHelper.InheritsFrom(Self, AClass);
      return Result;
    }

    [EDelphi.TMethod(EDelphi.MethodKind.mkClassFunction)]
    public static MemberInfo MethodAddress(an.ka Self, [In] string AName)
    {
      MemberInfo Result;

      Result = EDelphi.TObjectHelper.MethodAddress(Self, AName);
      return Result;
    }

    [EDelphi.TMethod(EDelphi.MethodKind.mkClassFunction)]
    public static string MethodName(an.ka Self, MemberInfo ACode)
    {
      string Result;

      Result = EDelphi.TObjectHelper.MethodName(Self, ACode);
      return Result;
    }

    /// <summary>
    /// Looks up a member of this instance by name through the helper, and returns it as an untyped
    /// object.
    /// </summary>
    public object FieldAddress([In] string AName)
    {
      object Result;

      Result = EDelphi.TObjectHelper.FieldAddress(this, AName);
      return Result;
    }

    /// <summary>
    /// Message is passed by reference, so a handler reached through the helper can replace it and
    /// the caller sees the new value.
    /// </summary>
    public void Dispatch(ref object Message)
    {
      EDelphi.TObjectHelper.Dispatch(this, ref Message);
    }
  }
}
