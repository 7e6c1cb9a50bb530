/*
 * Decides whether a property passes a filter made of an optional component class, an optional
 * property type and the base filter's regular expression. A candidate property is given by its
 * name, its type and the component class it belongs to. The interface-facing Match override finds
 * the design object's persistent instance and the property's type, then calls the three-argument
 * Match. That Match packs its inputs into a PropertyTypeHolder and runs only the checks whose
 * filter value is set. Each check is a static helper taking the matcher and the holder, and the
 * checks are combined with short-circuit &&.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Vcl.Design.Units;
using Elrevia.Vcl.Design;
using Elrevia.Vcl.Units;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Design
{
  internal partial class PropertyMatcher : PropertyFilter
  {
    static PropertyMatcher()
    {
      // Forces Interop's static initialization before PropertyMatcher is first used.
      RuntimeHelpers.RunClassConstructor(typeof(Interop).TypeHandle);
    }
    [ComVisible(false)]
    [CLSCompliant(false)]
    public partial class PropertyMatcherClass : PropertyFilter.PropertyFilterFactory
    {
      public PropertyMatcherClass()
      {
        FInstanceTypeHandle = typeof(PropertyMatcher).TypeHandle;
        // Records the base filter factory as the parent class reference, placing this factory
        // below PropertyFilter's in the class chain.
        FClassParent = PropertyFilter.PropertyFilterFactory.Instance;
      }
      static PropertyMatcherClass()
      {
        Instance = new PropertyMatcherClass();
        RuntimeHelpers.RunClassConstructor(typeof(PropertyMatcher).TypeHandle);
      }
      public virtual object CreatePropertyMatcher([In] string APropertyName, [TAliasType(typeof(ClassReference))] ClassReference AComponentClass, Type APropertyType)
      {
        object AResult = new PropertyMatcher(APropertyName, AComponentClass, APropertyType);
        return AResult;
      }
    }
    public bool Match([In] string APropertyName, [TAliasType(typeof(ClassReference))] ClassReference AComponentClass, Type APropertyType)
    {
      #region Local Variables
      bool AResult = default(bool);
      #endregion
      // The holder is passed by ref to each check, so the three arguments travel together as one
      // value.
      PropertyTypeHolder AArgs = default(PropertyTypeHolder);
      AArgs.APropertyType = APropertyType;
      AArgs.AComponentClass = AComponentClass;
      AArgs.APropertyName = APropertyName;
      // Unset filters are skipped: with only PropertyType set, a matching type passes whatever the
      // component class; with nothing set the result depends solely on MatchReg.
      if (ComponentClass != null)
      {
        if (PropertyType != null)
          AResult = MatchProp(this, ref AArgs) && MatchPropType(this, ref AArgs) && MatchReg(ref AArgs, this);
        else
          AResult = MatchProp(this, ref AArgs) && MatchReg(ref AArgs, this);
      }
      else
      if (PropertyType != null)
        AResult = MatchPropType(this, ref AArgs) && MatchReg(ref AArgs, this);
      else
        AResult = MatchReg(ref AArgs, this);
      return AResult;
    }
    /// <summary>
    /// Returns false unless DesignObject supports IDesignPersistent. When AProperty is null the
    /// type is looked up by name on the persistent object's class. A name not found there leaves
    /// the type null, which then fails any PropertyType filter that is set.
    /// </summary>
    public override bool Match([In] string APropertyName, [In] IDesignObject DesignObject, [In] [DefaultParameterValue(null)] IProperty AProperty)
    {
      #region Local Variables
      IDesignPersistent P = default(IDesignPersistent);
      bool AResult = default(bool);
      object AInterface = default(object);
      #endregion
      AResult = false;
      if (SysUtils.Supports(DesignObject, typeof(IDesignPersistent).TypeHandle, out AInterface))
      {
        P = AInterface as IDesignPersistent;
        {
          Type PT = default(Type);
          if (AProperty != null)
            PT = AProperty.GetPropType();
          else
          {
            System.Reflection.MemberInfo PI = TypInfo.GetPropInfo(TObjectHelper.ClassInfo(Elrevia.Delphi.Units.System.ClassOf(P.Persistent)), APropertyName);
            if (PI != null)
              PT = TPropInfoHelper.TypeInfo(PI);
          }
          AResult = Match(APropertyName, TObjectHelper.ClassType(P.Persistent), PT);
        }
      }
      return AResult;
    }
    private static bool MatchReg([In] ref PropertyTypeHolder AArgs, [In] PropertyMatcher inInstance)
    {
      #region Local Variables
      bool AResult = default(bool);
      #endregion
      // With no regular expression every name passes; otherwise Regex.Match succeeds on a match
      // anywhere in the name unless the pattern itself is anchored.
      AResult = !(inInstance.FRegEx != null) || inInstance.FRegEx.Match(AArgs.APropertyName).Success;
      return AResult;
    }
    private static bool MatchProp([In] PropertyMatcher inInstance, [In] ref PropertyTypeHolder AArgs)
    {
      #region Local Variables
      bool AResult = default(bool);
      #endregion
      // A null component class never matches; otherwise an exact match or any descendant passes,
      // so a filter on a base class accepts its subclasses but not the reverse.
      AResult = (AArgs.AComponentClass != null) && (Object.Equals(inInstance.ComponentClass, AArgs.AComponentClass) || TObjectHelper.InheritsFrom(AArgs.AComponentClass, inInstance.ComponentClass));
      return AResult;
    }
    [Browsable(false)]
    [TAliasType(typeof(ClassReference))]
    public ClassReference ComponentClass
    {
      [return: TAliasType(typeof(ClassReference))]
      get
      {
        #region Getter局部变量
        ClassReference AResult = default(ClassReference);
        #endregion
        AResult = FComponentClass;
        return AResult;
      }
    }
    [Browsable(false)]
    public Type PropertyType
    {
      get
      {
        #region Getter Local Variables
        Type AResult = default(Type);
        #endregion
        AResult = FPropertyType;
        return AResult;
      }
    }
    private static bool MatchPropType([In] PropertyMatcher inInstance, [In] ref PropertyTypeHolder AArgs)
    {
      #region Local Variables
      bool AResult = default(bool);
      #endregion
      // A null property type never matches; equal types pass, and when both are class types the
      // argument's class must inherit from the filter's class.
      AResult = (AArgs.APropertyType != null) && (Object.Equals(inInstance.PropertyType, AArgs.APropertyType) || (TTypeInfoHelper.TypeKind(inInstance.PropertyType) == TTypeKind.tkClass) && (TTypeInfoHelper.TypeKind(AArgs.APropertyType) == TTypeKind.tkClass) && TObjectHelper.InheritsFrom(TypInfo.GetTypeData(AArgs.APropertyType).ClassType(), TypInfo.GetTypeData(inInstance.PropertyType).ClassType()));
      return AResult;
    }
    /// <summary>
    /// The name goes to the base filter; the class and type are stored as given, and null for
    /// either means that check is skipped.
    /// </summary>
    public PropertyMatcher([In] string APropertyName, [TAliasType(typeof(ClassReference))] ClassReference AComponentClass, Type APropertyType) : base(APropertyName)
    {
      FComponentClass = AComponentClass;
      FPropertyType = APropertyType;
    }
  }
}
