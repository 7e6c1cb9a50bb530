/*
 * Decides whether a component property matches a key built from an optional component class, an
 * optional property type and the name regular expression held by the base key. The design-object
 * overload gets the persistent object behind the design object and finds the property's type,
 * either from the given property or by name from the class's type info. It then passes the class,
 * name and type to the second overload. That overload runs only the tests whose criteria are set,
 * so an unset class or type accepts anything. A nested factory creates keys and chains to the base
 * key factory.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl.Design.Units;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl.Design
{
  internal class ComponentPropertyMatch : PropertyKey
  {
    private ClassReference FComponentClass;
    private System.Type FPropertyType;

    public ComponentPropertyMatch([In] string APropertyName, [TAliasType(typeof(ClassReference))] ClassReference AComponentClass, System.Type APropertyType)
      : base(APropertyName)
    {
      FComponentClass = AComponentClass;
      FPropertyType = APropertyType;
    }

    /// <summary>
    /// Forces the Interop unit's static constructor to run before this class is first used.
    /// </summary>
    static ComponentPropertyMatch()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.Interop).TypeHandle);
    }

    public override bool Match([In] string APropertyName, [In] IDesignObject DesignObject, [In, DefaultParameterValue(null)] IProperty AProperty)
    {
      bool Result = false;
      object supported;
      // A design object that does not support IDesignPersistent never matches, because Result
      // stays false.
      bool supports = SysUtils.Supports((object)DesignObject, typeof(IDesignPersistent).TypeHandle, out supported);
      IDesignPersistent persistent = supported as IDesignPersistent;
      if (supports)
      {
        System.Type propType = null;
        // A supplied property's own type wins; otherwise the type is looked up by name, and a name
        // that is not found leaves propType null, which fails the type test whenever PropertyType
        // is set.
        if (AProperty != null)
          propType = AProperty.GetPropType();
        else
        {
          MemberInfo prop = TypInfo.GetPropInfo(TObjectHelper.ClassInfo(Elrevia.Delphi.Units.System.AsTObject((object)persistent.Persistent)), APropertyName);
          if (prop != null)
            propType = TPropInfoHelper.TypeInfo(prop);
        }
        Result = Match(APropertyName, TObjectHelper.ClassType((object)persistent.Persistent), propType);
      }
      return Result;
    }

    public bool Match([In] string APropertyName, [TAliasType(typeof (ClassReference))] ClassReference AComponentClass, System.Type APropertyType)
    {
      MatchContext filter;
      filter.APropertyType = APropertyType;
      filter.AComponentClass = AComponentClass;
      filter.APropertyName = APropertyName;
      // Each && short-circuits, so the name expression is tried only after the class and type
      // tests that apply have passed.
      if (ComponentClass != null)
      {
        if (PropertyType != null)
          return Match_ComponentClass(this, ref filter) && Match_Type(this, ref filter) && Match_Name(ref filter, this);
        else
          return Match_ComponentClass(this, ref filter) && Match_Name(ref filter, this);
      }
      else
      {
        if (PropertyType != null)
          return Match_Type(this, ref filter) && Match_Name(ref filter, this);
        else
          return Match_Name(ref filter, this);
      }
    }

    [TAliasType(typeof (ClassReference))]
    [Browsable(false)]
    public ClassReference ComponentClass
    {
      [return: TAliasType(typeof (ClassReference))]
      get
      {
        return FComponentClass;
      }
    }

    [Browsable(false)]
    public System.Type PropertyType
    {
      get
      {
        return FPropertyType;
      }
    }

    private static bool Match_Name([In] ref MatchContext Filter, [In] ComponentPropertyMatch _this)
    {
      bool b;
      // A key with no regular expression accepts every property name.
      if (_this.FRegEx != null)
        b = _this.FRegEx.Match(Filter.APropertyName).Success;
      else
        b = true;
      return b;
    }

    private static bool Match_ComponentClass([In] ComponentPropertyMatch This, [In] ref MatchContext Filter)
    {
      bool b;
      // The candidate matches when its class equals the key's class or descends from it; for
      // example, a key class TControl accepts TButton. A null candidate class never matches.
      if (Filter.AComponentClass != null)
        b = object.Equals((object)This.ComponentClass, (object)Filter.AComponentClass) || TObjectHelper.InheritsFrom(Filter.AComponentClass, This.ComponentClass);
      else
        b = false;
      return b;
    }

    private static bool Match_Type([In] ComponentPropertyMatch This, [In] ref MatchContext Filter)
    {
      bool b;
      // Types match when equal, or when both are class types and the candidate's class inherits
      // from the key's class. A null candidate type never matches.
      if (Filter.APropertyType != null)
        b = (object.Equals((object)This.PropertyType, (object)Filter.APropertyType) || TTypeInfoHelper.TypeKind(This.PropertyType) == TTypeKind.tkClass && TTypeInfoHelper.TypeKind(Filter.APropertyType) == TTypeKind.tkClass && TObjectHelper.InheritsFrom(TypInfo.GetTypeData(Filter.APropertyType).ClassType(), TypInfo.GetTypeData(This.PropertyType).ClassType()));
      else
        b = false;
      return b;
    }

    [ComVisible(false), CLSCompliant(false)]
    protected internal class ComponentPropertyMatchFactory : PropertyKey.PropertyKeyFactory
    {
      /// <summary>
      /// Hides the base factory's Instance so this factory has its own shared instance.
      /// </summary>
      public static new ComponentPropertyMatchFactory Instance;

      public ComponentPropertyMatchFactory()
      {
        FInstanceTypeHandle = typeof (ComponentPropertyMatch).TypeHandle;
        // Chains this factory to the base key factory as its parent.
        FClassParent = PropertyKey.PropertyKeyFactory.Instance;
      }

      static ComponentPropertyMatchFactory()
      {
        Instance = new ComponentPropertyMatch.ComponentPropertyMatchFactory();
        // Runs the outer class's static constructor, which in turn initializes the Interop unit.
        RuntimeHelpers.RunClassConstructor(typeof (ComponentPropertyMatch).TypeHandle);
      }

      public override object CreateInstance([In] string APropertyName, [TAliasType(typeof (ClassReference))] ClassReference AComponentClass, System.Type APropertyType)
      {
        return new ComponentPropertyMatch(APropertyName, AComponentClass, APropertyType);
      }
    }
  }
}
