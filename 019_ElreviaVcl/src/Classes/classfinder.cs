/*
 * Looks up persistent classes through a fixed set of registration groups chosen when a
 * TClassFinder is built. The constructor copies the matching groups from Unit.RegGroups into
 * FGroups, and GetClass and GetClasses then walk that copy in order. Every access takes
 * Unit.RegGroups.Lock and releases it in a finally block, so the lock is released even when a
 * group call throws.
 */
using System;
using System.Reflection;
using Elrevia.Delphi;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.SysUtils;
using TClassReference = Elrevia.Delphi.ClassReference;
namespace Elrevia.Vcl.Classes
{
  /// <summary>
  /// Alias type whose GetOriginalType reports TClassReference as the type it stands for.
  /// </summary>
  public class TComponentClass : TAliasTypeBase
  {
    public TComponentClass() : base()
    {
    }
    public Type GetOriginalType()
    {
      return typeof(TClassReference);
    }
  }

  public partial class TClassFinder
  {
    /// <summary>
    /// Groups chosen by the constructor, in search order; groups added to Unit.RegGroups after
    /// construction are not picked up.
    /// </summary>
    internal TList FGroups;

    /// <summary>
    /// Collects every registered group that contains AClass, in registration order. If
    /// AIncludeActiveGroups is set, it then adds every active group. A null AClass falls back to
    /// Unit.RegGroups.ActiveClass. Every entry of Unit.RegGroups.FGroups must be a TRegGroup, because any other
    /// entry becomes null in the cast and throws on the next call.
    /// </summary>
    public TClassFinder([DefaultParameterValue(null), TAliasType(typeof(TPersistentClass))] TClassReference AClass, 
      [DefaultParameterValue(false)] bool AIncludeActiveGroups)
    {
      this.FGroups = new TList();
      Unit.RegGroups.Lock();
      try
      {
        if ((object) AClass == null)
          AClass = Unit.RegGroups.ActiveClass;
        for (int i = 0; i <= Unit.RegGroups.FGroups.Count - 1; i++)
        {
          TRegGroup tRegGroup = Unit.RegGroups.FGroups[i] as TRegGroup;
          if (tRegGroup.InGroup(AClass))
            this.FGroups.Add(tRegGroup);
        }
        if (AIncludeActiveGroups)
        {
          // A group that contains AClass was already added above, so only the other active
          // groups are added here.
          for (int i = 0; i <= Unit.RegGroups.FGroups.Count - 1; i++)
          {
            TRegGroup tRegGroup2 = Unit.RegGroups.FGroups[i] as TRegGroup;
            if (tRegGroup2.Active && !tRegGroup2.InGroup(AClass))
              this.FGroups.Add(tRegGroup2);
          }
        }
      }
      finally
      {
        Unit.RegGroups.Unlock();
      }
    }

    /// <summary>
    /// Asks each stored group in order and stops at the first non-null answer, so an earlier group
    /// wins when several know the name. Example: with groups A and B both returning a class for the
    /// name, A's class is returned and B is never asked. When a class is found the current
    /// exception is cleared; when none is found the result is null.
    /// </summary>
    [return: TAliasType(typeof(TPersistentClass))]
    public TClassReference GetClass([In] string AClassName)
    {
      TClassReference tPersistentClass = null;
      Unit.RegGroups.Lock();
      try
      {
        for (int i = 0; i <= this.FGroups.Count - 1; i++)
        {
          TRegGroup tRegGroup = this.FGroups[i] as TRegGroup;
          tPersistentClass = tRegGroup.GetClass(AClassName);
          if ((object) tPersistentClass != null)
          {
            Elrevia.Delphi.Units.System.CurrentException = null;
            break;
          }
        }
      }
      finally
      {
        Unit.RegGroups.Unlock();
      }
      return tPersistentClass;
    }

    /// <summary>
    /// Hands Proc to every stored group in FGroups order; what each group reports is decided by
    /// that group's GetClasses.
    /// </summary>
    public void GetClasses(TGetClass Proc)
    {
      Unit.RegGroups.Lock();
      try
      {
        for (int i = 0; i <= this.FGroups.Count - 1; i++)
        {
          TRegGroup tRegGroup = this.FGroups[i] as TRegGroup;
          tRegGroup.GetClasses(Proc);
        }
      }
      finally
      {
        Unit.RegGroups.Unlock();
      }
    }

    /// <summary>
    /// The object members forward to TObjectHelper with this finder as the instance.
    /// </summary>
    public void Free()
    {
      TObjectHelper.Free((object) this);
    }

    [return: TAliasType(typeof(TClass))]
    public TClassReference ClassType()
    {
      return TObjectHelper.ClassType((object) this);
    }

    public static string ClassName(TClassReference Self)
    {
      return TObjectHelper.ClassName((TClassReference)Self);
    }

    public static bool ClassNameIs(TClassReference Self, [In] string Name)
    {
      return TObjectHelper.ClassNameIs((TClassReference)Self, Name);
    }

    [return: TAliasType(typeof(TClass))]
    public static TClassReference ClassParent(TClassReference Self)
    {
      return TObjectHelper.ClassParent((TClassReference)Self);
    }

    public static Type ClassInfo(TClassReference Self)
    {
      return TObjectHelper.ClassInfo((TClassReference)Self);
    }

    public static bool InheritsFrom(TClassReference Self, TClassReference AClass)
    {
      return TObjectHelper.InheritsFrom((TClassReference)Self, AClass);
    }

    public static MemberInfo MethodAddress(TClassReference Self, [In] string AName)
    {
      return TObjectHelper.MethodAddress((TClassReference)Self, AName);
    }

    public static string MethodName(TClassReference Self, MemberInfo ACode)
    {
      return TObjectHelper.MethodName((TClassReference)Self, ACode);
    }

    public object FieldAddress([In] string AName)
    {
      return TObjectHelper.FieldAddress((object) this, AName);
    }

    public void Dispatch(ref object Message)
    {
      TObjectHelper.Dispatch((object) this, ref Message);
    }

    /// <summary>
    /// Forces the static initialization of the Unit type to run before any member of TClassFinder
    /// executes.
    /// </summary>
    static TClassFinder()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }
  }
}
