/*
 * Design-time editors for a form designer: property editors that show and set component
 * references, 64-bit integers, component names, dates and times as text, plus base component and
 * selection editors whose verb hooks do nothing until a subclass overrides them.
 * TComponentProperty reads the referenced component from each selected instance and shows it by
 * name through the designer. When every instance points to the same component and that component's
 * root designer supports IDesigner, it lists that component's own properties as nested
 * sub-properties. TDefaultEditor walks its component's properties through GetComponentProperties
 * and edits the one whose name ranks highest, falling back to the first method property.
 * ObjectBase and LinkedObject forward class queries to TObjectHelper, and DataBucketList narrows a
 * bucket list's data to LinkedObject.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using Elrevia.Delphi;
using Elrevia.Vcl;

using TComponent = System.ComponentModel.Component;
using TPersistent = System.MarshalByRefObject;

namespace Elrevia.Vcl.Design
{
    /// <summary>
    /// Holds the union of every TTypeKinds flag listed below; the editors pass it to
    /// GetComponentProperties so the listing is filtered by nothing narrower than this set.
    /// </summary>
    internal static class TypeKindSets
    {
        public const TTypeKinds Any =
            TTypeKinds.tkUnknown | TTypeKinds.tkInteger | TTypeKinds.tkChar | TTypeKinds.tkEnumeration |
            TTypeKinds.tkFloat | TTypeKinds.tkString | TTypeKinds.tkSet | TTypeKinds.tkClass |
            TTypeKinds.tkMethod | TTypeKinds.tkWChar | TTypeKinds.tkLString | TTypeKinds.tkWString |
            TTypeKinds.tkVariant | TTypeKinds.tkArray | TTypeKinds.tkRecord | TTypeKinds.tkInterface |
            TTypeKinds.tkInt64 | TTypeKinds.tkDynArray;
    }

    [TUnitNameAttribute("Elrevia.Vcl.Design.DesignEditors")]
    public class TComponentProperty : TPropertyEditor, IReferenceProperty, IShowReferenceProperty
    {
        /// <summary>
        /// Passed as the filter to GetComponentProperties, so nested editors are kept only when
        /// their attributes lack paNotNestable; TComponentNameProperty returns exactly that flag,
        /// so a referenced component's Name never appears as a sub-property.
        /// </summary>
        protected internal bool FilterFunc([In] IProperty ATestEditor)
        { 
            bool Result = (ATestEditor.GetAttributes() & TPropertyAttributes.paNotNestable) == 0;
            return Result;
        }

        protected internal virtual TComponent GetComponentReference()
        { 
            // The first instance's object value is cast with as, so a value that is not a
            // component yields null and every caller treats it as "no reference".
            TComponent Result = GetObjValue() as TComponent;
            return Result;
        }
        /// <summary>
        /// The explicit interface member forwards to the virtual method, so an override in a
        /// subclass also applies to calls made through IReferenceProperty.
        /// </summary>
        TComponent IReferenceProperty.GetComponentReference()
        {
            return GetComponentReference();
        }

        protected internal virtual bool ShowReferenceProperty()
        { 
            TComponent Component = GetComponentReference();
            // False only for a non-subcomponent that either has no owner, or whose owner has an
            // owner of its own and is not a TDataModule. Example: a component owned by a form
            // whose Owner is null gives true; the same form owned by another component gives
            // false. No reference, or a csSubComponent, always gives true.
            bool Result = !(Component != null &&
                (TComponentHelper.get_ComponentStyle(Component) & TComponentStyle.csSubComponent) == 0 &&
                (TComponentHelper.get_Owner(Component) == null ||
                TComponentHelper.get_Owner(TComponentHelper.get_Owner(Component)) != null &&
                !(TComponentHelper.get_Owner(Component) is TDataModule)));
            return Result;
        }
        /// <summary>
        /// Forwards to the virtual method so overrides are honored through IShowReferenceProperty.
        /// </summary>
        bool IShowReferenceProperty.ShowReferenceProperty()
        {
            return ShowReferenceProperty();
        }

        /// <summary>
        /// Returns null unless there is a reference and AllEqual holds; GetProperties relies on
        /// that null to list nothing. Because AllEqual has passed, the list holds PropCount entries
        /// that are all the same component.
        /// </summary>
        protected internal virtual IDesignerSelections GetSelections()
        {
        int I;

            IDesignerSelections Result = null;
            if ((GetComponentReference() != null) && AllEqual())
            {
                Result = new TDesignerSelections();
                for (I = 0; I <= PropCount - 1; I++)
                    Result.Add(GetObjValueAt(I) as TComponent);
            }
            return Result;
        }

        /// <summary>
        /// False as soon as any instance from index 1 onward references a component other than the
        /// first (compared with object.Equals). Otherwise the result is whether the first
        /// reference's root designer supports IDesigner, so even a single instance can give false.
        /// </summary>
        public override bool AllEqual()
        {
        int I;
        TComponent C;

            bool Result = false;
            C = GetObjValue() as TComponent;
            if (PropCount > 1)
            {
                // Starts at 1 because instance 0 is the reference every other one is compared
                // against.
                for (I = 1; I <= PropCount - 1; I++)
                    if (!object.Equals(GetObjValueAt(I) as TComponent, C)) return Result;
            }
            // This designer check also decides, through GetAttributes, whether paSubProperties is
            // offered.
            Result = Elrevia.Vcl.Units.SysUtils.Supports(Elrevia.Vcl.Units.Classes.FindRootDesigner(C), typeof(IDesigner).TypeHandle);
            return Result;
        }

        public override void Edit()
        {
            // Both Ctrl and the left button must be down; with either missing, or with no
            // reference, the default edit from TPropertyEditor runs instead.
            if ((Designer.GetShiftState() & (TShiftState.ssCtrl | TShiftState.ssLeft)) == (TShiftState.ssCtrl | TShiftState.ssLeft)) {
                TComponent C = GetComponentReference();
                if (C != null) {
                    ((IDesigner60)Designer).SelectComponent(C);
                }
                else base.Edit();
            }
            else base.Edit();
        }

        public override TPropertyAttributes GetAttributes()
        { 
            // paMultiSelect is always present; the writable branch adds the value list, sorting
            // and revert, and the other adds paReadOnly.
            TPropertyAttributes Result = TPropertyAttributes.paMultiSelect;
            if (Elrevia.Vcl.Units.TypInfo.CanWrite(GetPropInfo())) {
                Result = Result | TPropertyAttributes.paValueList | TPropertyAttributes.paSortList | TPropertyAttributes.paRevertable;
            }
            else Result = Result | TPropertyAttributes.paReadOnly;
            // Sub-properties are offered only when the global GReferenceExpandable switch is on, a
            // reference exists and AllEqual holds, matching the conditions GetSelections needs to
            // return a list.
            if (Elrevia.Vcl.Design.Units.DesignIntf.GReferenceExpandable && (GetComponentReference() != null)) {
                if (AllEqual()) Result = Result | TPropertyAttributes.paSubProperties | TPropertyAttributes.paVolatileSubProperties;
            }
            return Result;
        }

        public override void GetProperties(TGetPropProc Proc)
        {
        IDesignerSelections SelList;
        IDesigner D;
        object Found;
        
            // A null list, meaning mixed, missing or designer-less references, leaves Proc
            // uncalled.
            SelList = GetSelections();
            if (SelList != null) {
                // Every entry is the same component, so entry 0 stands for the whole list when
                // locating its root designer.
                bool Supported = Elrevia.Vcl.Units.SysUtils.Supports(Elrevia.Vcl.Units.Classes.FindRootDesigner(SelList[0]), typeof(IDesigner).TypeHandle, out Found);
                D = Found as IDesigner;
                // If the root designer does not support IDesigner, this editor's own Designer is
                // used for the nested listing.
                if (!Supported) D = Designer;
                // FilterFunc removes non-nestable editors, so Proc receives only the referenced
                // component's nestable properties.
                Elrevia.Vcl.Design.Units.DesignEditors.GetComponentProperties(SelList, TypeKindSets.Any, D, Proc, FilterFunc);
            }
        }

        public override int GetEditLimit()
        { 
            // Limit on the length of the component name typed into the inspector.
            int Result = 127;
            return Result;
        }

        public override string GetValue()
        { 
            // The designer turns the first instance's reference into the display name.
            string Result = Designer.GetComponentName(GetComponentReference());
            return Result;
        }

        public override void GetValues(TGetStrProc Proc)
        {
            // The property type's data is passed so the designer can list names of components
            // compatible with that class.
            Designer.GetComponentNames(Elrevia.Vcl.Units.TypInfo.GetTypeData(GetPropType()), Proc);
        }

        public override void SetValue([In] string Value)
        {
        TComponent C;
        
            // An empty or null string clears the reference by writing null.
            if (string.IsNullOrEmpty(Value)) {
                C = null;
            }
            else {
                C = Designer.GetComponent(Value);
                // If the named component is not an instance of the property's class an
                // EPropertyError is raised; since IsInstanceOfType returns false for null, a name
                // for which GetComponent yields null fails the same way.
                if (!Elrevia.Vcl.Units.TypInfo.GetTypeData(GetPropType()).ClassType().InstanceType().IsInstanceOfType(C)) throw new EPropertyError(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.RTLConsts), "Elrevia.Vcl.RTLConsts:SInvalidPropertyValue"));
            }
            SetObjValue(C);
        }

        public TComponentProperty([In] IDesigner ADesigner, int APropCount) :
            base(ADesigner, APropCount)
        {
        }
    }

    [TUnitNameAttribute("Elrevia.Vcl.Design.DesignEditors")]
    public class TInt64Property : TPropertyEditor
    {
        /// <summary>
        /// True when every instance holds the first instance's value; with a single instance the
        /// loop is skipped and the result is true.
        /// </summary>
        public override bool AllEqual()
        {
        int I;
        long V;

            bool Result = false;
            if (PropCount > 1) {
                V = GetInt64Value();
                for (I = 1; I <= PropCount - 1; I++)
                    if (GetInt64ValueAt(I) != V) return Result;
            }
            Result = true;
            return Result;
        }

        public override int GetEditLimit()
        { 
            // Upper bound on the length of the edited text.
            int Result = 63;
            return Result;
        }

        public override string GetValue()
        { 
            // The first instance's value is shown in decimal through IntToStr.
            string Result = Elrevia.Vcl.Units.SysUtils.IntToStr(GetInt64Value());
            return Result;
        }

        public override void SetValue([In] string Value)
        {
            // The text is parsed with StrToInt64 before anything is written, so nothing is set if
            // parsing fails with an exception.
            SetInt64Value(Elrevia.Vcl.Units.SysUtils.StrToInt64(Value));
        }

        public TInt64Property([In] IDesigner ADesigner, int APropCount) :
            base(ADesigner, APropCount)
        {
        }
    }

    internal partial class ObjectBase
    {
        /// <summary>
        /// Group is a public field with no use in the code here.
        /// </summary>
        public int Group;

        /// <summary>
        /// Free and the members below forward to TObjectHelper, so ObjectBase answers the same
        /// class queries as other objects handled by that helper.
        /// </summary>
        public void Free()
        {
        TObjectHelper.Free(this);
        }

        [return: TAliasTypeAttribute(typeof(ClassReference))]
        public ClassReference ClassType()
        {
            return TObjectHelper.ClassType(this);
        }

        /// <summary>
        /// The class-level queries are static and take an ObjectRef as Self, so they work from a
        /// class reference without an instance.
        /// </summary>
        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static string ClassName(ObjectBase.ObjectRef Self)
        {
            return TObjectHelper.ClassName(Self);
        }

        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static bool ClassNameIs(ObjectBase.ObjectRef Self, [In] string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }

        [Elrevia.Delphi.TMethodAttribute(4u)]
        [return: TAliasTypeAttribute(typeof(ClassReference))]
        public static ClassReference ClassParent(ObjectBase.ObjectRef Self)
        {
            return TObjectHelper.ClassParent(Self);
        }

        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static Type ClassInfo(ObjectBase.ObjectRef Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }

        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static bool InheritsFrom(ObjectBase.ObjectRef Self, ClassReference AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }

        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static MemberInfo MethodAddress(ObjectBase.ObjectRef Self, [In] string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }

        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static string MethodName(ObjectBase.ObjectRef Self, MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }

        /// <summary>
        /// The name is looked up on this instance, which is cast to object before being passed.
        /// </summary>
        public object FieldAddress([In] string AName)
        {
            return TObjectHelper.FieldAddress((object)this, AName);
        }

        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }
    }

    internal partial class LinkedObject
    {
        /// <summary>
        /// Reference to the following LinkedObject, letting instances be chained.
        /// </summary>
        public LinkedObject Next;

        public int Group;

        /// <summary>
        /// Free and the members below forward to TObjectHelper, the same way ObjectBase does.
        /// </summary>
        public void Free()
        {
        TObjectHelper.Free(this);
        }

        [return: TAliasTypeAttribute(typeof(ClassReference))]
        public ClassReference ClassType()
        {
            return TObjectHelper.ClassType(this);
        }

        /// <summary>
        /// Static, taking a LinkedObjectRef as Self, so the query needs no instance.
        /// </summary>
        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static string ClassName(LinkedObject.LinkedObjectRef Self)
        {
            return TObjectHelper.ClassName(Self);
        }

        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static bool ClassNameIs(LinkedObject.LinkedObjectRef Self, [In] string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }

        [Elrevia.Delphi.TMethodAttribute(4u)]
        [return: TAliasTypeAttribute(typeof(ClassReference))]
        public static ClassReference ClassParent(LinkedObject.LinkedObjectRef Self)
        {
            return TObjectHelper.ClassParent(Self);
        }

        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static Type ClassInfo(LinkedObject.LinkedObjectRef Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }

        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static bool InheritsFrom(LinkedObject.LinkedObjectRef Self, ClassReference AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }

        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static MemberInfo MethodAddress(LinkedObject.LinkedObjectRef Self, [In] string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }

        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static string MethodName(LinkedObject.LinkedObjectRef Self, MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }

        public object FieldAddress([In] string AName)
        {
            return TObjectHelper.FieldAddress((object)this, AName);
        }

        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }
    }

    /// <summary>
    /// A TBucketList keyed by class reference whose data is read and written as LinkedObject; reads
    /// use as, so data of any other type comes back as null.
    /// </summary>
    internal class DataBucketList : TBucketList
    {
        protected internal LinkedObject GetData([TAliasTypeAttribute(typeof(ClassReference))] ClassReference AItem)
        { 
            LinkedObject Result = base.get_Data(AItem) as LinkedObject;
            return Result;
        }

        protected internal void SetData([TAliasTypeAttribute(typeof(ClassReference))] ClassReference AItem, [In] LinkedObject AData)
        {
            base.set_Data(AItem, AData);
        }

        /// <summary>
        /// Returns whatever the base Add returns, cast to LinkedObject, or null if it is not one.
        /// </summary>
        public LinkedObject Add([TAliasTypeAttribute(typeof(ClassReference))] ClassReference AItem, LinkedObject AData)
        { 
            LinkedObject Result = base.Add(AItem, AData) as LinkedObject;
            return Result;
        }

        /// <summary>
        /// The removed data is cast the same way as in GetData.
        /// </summary>
        public LinkedObject Remove([TAliasTypeAttribute(typeof(ClassReference))] ClassReference AItem)
        { 
            LinkedObject Result = base.Remove(AItem) as LinkedObject;
            return Result;
        }

        [IndexerName("Data")]
        [Browsable(false)]
        public LinkedObject this[[TAliasTypeAttribute(typeof(ClassReference))] ClassReference AItem]
        { 
            get
            {
                LinkedObject Result = GetData(AItem);
                return Result;
            }
            [param: In]
            set
            {
                SetData(AItem, value);
            }
        }

        /// <summary>
        /// Without an argument the list is created with bl16 buckets.
        /// </summary>
        public DataBucketList([DefaultParameterValue(TBucketListSizes.bl16)] TBucketListSizes ABuckets) :
            base(ABuckets)
        {
        }
    }

    [StructLayout(LayoutKind.Auto)]
    [TUnitNameAttribute("Elrevia.Vcl.Design.DesignEditors")]
    public struct TInstProp
    {
        public TPersistent Instance;
        
        public System.Reflection.MemberInfo PropInfo;
    }

    [TUnitNameAttribute("Elrevia.Vcl.Design.DesignEditors")]
    public class TBoolProperty : TEnumProperty
    {
        public TBoolProperty([In] IDesigner ADesigner, int APropCount) :
            base(ADesigner, APropCount)
        {
        }
    }

    [TUnitNameAttribute("Elrevia.Vcl.Design.DesignEditors")]
    public class TComponentNameProperty : TStringProperty
    {
        public override TPropertyAttributes GetAttributes()
        { 
            // paNotNestable alone means no multi-select and, through FilterFunc, no appearance as
            // a nested sub-property.
            TPropertyAttributes Result = TPropertyAttributes.paNotNestable;
            return Result;
        }

        public override int GetEditLimit()
        { 
            // Upper bound on the length of the name text.
            int Result = 63;
            return Result;
        }

        public TComponentNameProperty([In] IDesigner ADesigner, int APropCount) :
            base(ADesigner, APropCount)
        {
        }
    }

    [TUnitNameAttribute("Elrevia.Vcl.Design.DesignEditors")]
    public class TDateProperty : TPropertyEditor
    {
        public override TPropertyAttributes GetAttributes()
        { 
            TPropertyAttributes Result = TPropertyAttributes.paMultiSelect | TPropertyAttributes.paRevertable;
            return Result;
        }

        public override string GetValue()
        { 
            string Result;
            double D = GetFloatValue();
            // A stored 0 is shown as an empty string, so a date whose value is exactly 0 cannot be
            // told apart from "no date".
            if (D == 0) {
                Result = "";
            }
            else Result = Elrevia.Vcl.Units.SysUtils.DateToStr((TDateTime)D);
            return Result;
        }

        public override void SetValue([In] string Value)
        {
        double D;
        
            // An empty string writes 0, which GetValue shows as empty again, so clearing the field
            // round-trips.
            if (string.IsNullOrEmpty(Value)) {
                D = 0;
            }
            else D = (double)Elrevia.Vcl.Units.SysUtils.StrToDate(Value);
            SetFloatValue(D);
        }

        public TDateProperty([In] IDesigner ADesigner, int APropCount) :
            base(ADesigner, APropCount)
        {
        }
    }

    [TUnitNameAttribute("Elrevia.Vcl.Design.DesignEditors")]
    public class TTimeProperty : TPropertyEditor
    {
        public override TPropertyAttributes GetAttributes()
        { 
            TPropertyAttributes Result = TPropertyAttributes.paMultiSelect | TPropertyAttributes.paRevertable;
            return Result;
        }

        public override string GetValue()
        { 
            string Result;
            double D = GetFloatValue();
            // A stored value of exactly 0 displays as empty instead of being formatted by
            // TimeToStr.
            if (D == 0) {
                Result = "";
            }
            else Result = Elrevia.Vcl.Units.SysUtils.TimeToStr((TDateTime)D);
            return Result;
        }

        public override void SetValue([In] string Value)
        {
        double D;
        
            // Empty input writes 0; any other text must parse through StrToTime.
            if (string.IsNullOrEmpty(Value)) {
                D = 0;
            }
            else D = (double)Elrevia.Vcl.Units.SysUtils.StrToTime(Value);
            SetFloatValue(D);
        }

        public TTimeProperty([In] IDesigner ADesigner, int APropCount) :
            base(ADesigner, APropCount)
        {
        }
    }

    [TUnitNameAttribute("Elrevia.Vcl.Design.DesignEditors")]
    public class TDateTimeProperty : TPropertyEditor
    {
        public override TPropertyAttributes GetAttributes()
        { 
            TPropertyAttributes Result = TPropertyAttributes.paMultiSelect | TPropertyAttributes.paRevertable;
            return Result;
        }

        public override string GetValue()
        { 
            string Result;
            double D = GetFloatValue();
            if (D == 0) {
                Result = "";
            }
            else Result = Elrevia.Vcl.Units.SysUtils.DateTimeToStr((TDateTime)D);
            return Result;
        }

        public override void SetValue([In] string Value)
        {
        double D;
        
            // Empty input writes 0; other text is parsed by StrToDateTime before being written.
            if (string.IsNullOrEmpty(Value)) {
                D = 0;
            }
            else D = (double)Elrevia.Vcl.Units.SysUtils.StrToDateTime(Value);
            SetFloatValue(D);
        }

        public TDateTimeProperty([In] IDesigner ADesigner, int APropCount) :
            base(ADesigner, APropCount)
        {
        }
    }

    [TUnitNameAttribute("Elrevia.Vcl.Design.DesignEditors")]
    public class TComponentEditor : TBaseComponentEditor, IComponentEditor
    {
        /// <summary>
        /// Set once by the constructor; Component and GetComponent both return it.
        /// </summary>
        internal TComponent FComponent;

        internal IDesigner FDesigner;

        public TComponentEditor(TComponent AComponent, IDesigner ADesigner) :
            base(AComponent, ADesigner)
        {
            FComponent = AComponent;
            FDesigner = ADesigner;
        }

        public virtual void Edit()
        {
            // Runs the first verb only when at least one exists; with the base count of 0 nothing
            // happens.
            if (GetVerbCount() > 0) {
                ExecuteVerb(0);
            }
        }

        public virtual void ExecuteVerb(int Index)
        {
        }

        public TComponent GetComponent()
        { 
            TComponent Result = FComponent;
            return Result;
        }

        public IDesigner GetDesigner()
        { 
            IDesigner Result = FDesigner;
            return Result;
        }

        public virtual string GetVerb(int Index)
        { 
            // With no verbs the base returns null for any index.
            string Result = default(string);
            return Result;
        }

        public virtual int GetVerbCount()
        { 
            int Result = 0;
            return Result;
        }

        public bool IsInInlined()
        { 
            // Tests csInline on the state of the component's owner, not on the component itself.
            bool Result = (TComponentHelper.get_ComponentState(TComponentHelper.get_Owner(Component)) & TComponentState.csInline) != 0;
            return Result;
        }

        public virtual void Copy()
        {
        }

        public virtual void PrepareItem(int Index, [In] IMenuItem AItem)
        {
        }

        [Browsable(false)]
        public TComponent Component
        { 
            get
            {
                TComponent Result = FComponent;
                return Result;
            }
        }
        
        [Browsable(false)]
        public IDesigner Designer
        { 
            get
            {
                // Goes through GetDesigner, while Component reads the field directly.
                IDesigner Result = GetDesigner();
                return Result;
            }
        }
    }

    [TUnitNameAttribute("Elrevia.Vcl.Design.DesignEditors")]
    public class TDefaultEditor : TComponentEditor, IDefaultEditor, IComponentEditor
    {
        /// <summary>
        /// First property seen that supports IMethodProperty; Edit uses it only when no FBest was
        /// found.
        /// </summary>
        internal IProperty FFirst;

        /// <summary>
        /// Property picked by name ranking; Edit prefers it over FFirst.
        /// </summary>
        internal IProperty FBest;

        /// <summary>
        /// Cleared through EditProperty's ref argument to stop further ranking and skip the final
        /// edit.
        /// </summary>
        internal bool FContinue;

        internal void CheckEdit([In] IProperty Prop)
        {
            // Callback for each listed property; once FContinue is false later properties are
            // still visited but ignored.
            if (FContinue) EditProperty(Prop, ref FContinue);
        }

        /// <summary>
        /// Ranks names case-insensitively with CompareText: ONCREATE, then ONCHANGE, then
        /// ONCHANGED, then ONCLICK. Each level is checked only if the current best is not already a
        /// higher one. Example: OnClick then OnChange gives OnChange; OnChange then OnChanged keeps
        /// OnChange. The ranking does not check whether the property is a method property.
        /// </summary>
        protected internal virtual void EditProperty([In] IProperty Prop, ref bool Continue)
        {
        PropertyHolder Self = new PropertyHolder();
        object Found;
        
            Self.Prop = Prop;
            bool IsMethod;
            string PropName = "";
            string BestName = "";
            // Only the first method property is recorded; later ones are ignored while FFirst is
            // set.
            if (FFirst == null) {
                IsMethod = Elrevia.Vcl.Units.SysUtils.Supports(Self.Prop, typeof(IMethodProperty).TypeHandle, out Found);
                if (IsMethod) FFirst = Self.Prop;
            }
            PropName = Self.Prop.GetName();
            BestName = "";
            // BestName stays empty while nothing is chosen, so the first property named ONCLICK or
            // higher becomes best.
            if (FBest != null) BestName = FBest.GetName();
            if (Elrevia.Vcl.Units.SysUtils.CompareText(PropName, "ONCREATE") == 0) {
                SetBest(ref Self, this);
            }
            else if (Elrevia.Vcl.Units.SysUtils.CompareText(BestName, "ONCREATE") != 0) {
                if (Elrevia.Vcl.Units.SysUtils.CompareText(PropName, "ONCHANGE") == 0) {
                    SetBest(ref Self, this);
                }
                else if (Elrevia.Vcl.Units.SysUtils.CompareText(BestName, "ONCHANGE") != 0) {
                    if (Elrevia.Vcl.Units.SysUtils.CompareText(PropName, "ONCHANGED") == 0) {
                        SetBest(ref Self, this);
                    }
                    else if (Elrevia.Vcl.Units.SysUtils.CompareText(BestName, "ONCHANGED") != 0) {
                        if (Elrevia.Vcl.Units.SysUtils.CompareText(PropName, "ONCLICK") == 0) {
                            SetBest(ref Self, this);
                        }
                    }
                }
            }
        }

        public override void Edit()
        {
        IDesignerSelections LList;
        
            // A one-item selection of this editor's component is built so GetComponentProperties
            // lists only its properties.
            LList = new TDesignerSelections();
            FContinue = true;
            LList.Add(Component);
            // Both picks are reset before the walk so results from an earlier call cannot leak in.
            FFirst = null;
            FBest = null;
            try {
                // No filter is passed, so every property CheckEdit is offered takes part in the
                // ranking.
                Elrevia.Vcl.Design.Units.DesignEditors.GetComponentProperties(LList, TypeKindSets.Any, Designer, new TGetPropProc(this.CheckEdit), null);
                // If an EditProperty override cleared FContinue, no editor is opened at all.
                if (FContinue) {
                    if (FBest != null) {
                        FBest.Edit();
                    }
                    else if (FFirst != null) {
                        FFirst.Edit();
                    }
                }
            }
            finally {
                // Cleared in finally, so the property references are dropped even when the walk or
                // the edit throws.
                FFirst = null;
                FBest = null;
            }
        }

        public TDefaultEditor(TComponent AComponent, IDesigner ADesigner) :
            base(AComponent, ADesigner)
        {
        }

        /// <summary>
        /// These members only forward to the base. IsInInlined, GetComponent and GetDesigner
        /// redeclare non-virtual base methods, so calls through either type give the same result.
        /// </summary>
        public override void ExecuteVerb(int Index)
        { 
            base.ExecuteVerb(Index);
        }

        public override string GetVerb(int Index)
        { 
            string Result = base.GetVerb(Index);
            return Result;
        }

        public override int GetVerbCount()
        { 
            int Result = base.GetVerbCount();
            return Result;
        }

        public override void PrepareItem(int Index, [In] IMenuItem AItem)
        { 
            base.PrepareItem(Index, AItem);
        }

        public override void Copy()
        { 
            base.Copy();
        }

        public bool IsInInlined()
        { 
            bool Result = base.IsInInlined();
            return Result;
        }

        public TComponent GetComponent()
        { 
            TComponent Result = base.GetComponent();
            return Result;
        }

        public IDesigner GetDesigner()
        { 
            IDesigner Result = base.GetDesigner();
            return Result;
        }

        /// <summary>
        /// Static helper that takes the editor explicitly and stores the holder's property as best.
        /// </summary>
        private static void SetBest([In] ref PropertyHolder Holder, [In] TDefaultEditor Self)
        {
            Self.FBest = Holder.Prop;
            // Clearing FFirst when it is the new best lets the next method property seen become
            // the fallback instead.
            if (Self.FFirst == Self.FBest) Self.FFirst = null;
        }
    }

    [TUnitNameAttribute("Elrevia.Vcl.Design.DesignEditors")]
    public class TSelectionEditor : TBaseSelectionEditor, ISelectionEditor
    {
        internal IDesigner FDesigner;

        public TSelectionEditor([In] IDesigner ADesigner) :
            base(ADesigner)
        {
            FDesigner = ADesigner;
        }

        public virtual void ExecuteVerb(int Index, [In] IDesignerSelections List)
        {
        }

        public virtual string GetVerb(int Index)
        { 
            // Returns an empty string where TComponentEditor returns null.
            string Result = "";
            return Result;
        }

        public virtual int GetVerbCount()
        { 
            int Result = 0;
            return Result;
        }

        /// <summary>
        /// Adds no unit names; Proc is never called.
        /// </summary>
        public virtual void RequiresUnits(TGetStrProc Proc)
        {
        }

        public virtual void PrepareItem(int Index, [In] IMenuItem AItem)
        {
        }

        [Browsable(false)]
        public IDesigner Designer
        { 
            get
            {
                IDesigner Result = FDesigner;
                return Result;
            }
        }
    }
}
