/*
 * Implements the base property editor that the object inspector drives for one property shared by
 * one or more selected instances. Each selected instance is stored in FPropList together with the
 * property info, through SetPropEntry. The typed Get...ValueAt readers each read one slot through
 * TypInfo, and their no-index forms read slot 0. GetIsDefault decides whether a value matches what
 * would be inherited or defaulted. It seeds the root and ancestor fields, lets the recursive
 * SetAncestors walk the component tree to the inspected component, then hands GetLookupInfo to
 * IsDefaultPropertyValue so that routine sees the state the walk left. Edit cycles through a value
 * list collected with TStringListAddDelegator.
 */
namespace Elrevia.Vcl.Design.DesignEditors
{
    using System;
    using System.ComponentModel;
    using System.Reflection;
	using Elrevia.Delphi;
	using Elrevia.Vcl;
	using Elrevia.Vcl.Classes;
	using Elrevia.Vcl.Design;
	using Elrevia.Vcl.Design.DesignIntf;
	using Elrevia.Vcl.Menus;
	using Elrevia.Vcl.SysUtils;
	using Elrevia.Vcl.TypInfo;
	using Elrevia.Vcl.Variants;
	using Elrevia.Vcl.Windows;
	using Messages = Elrevia.Vcl.Messages;
    using Types = System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    public partial class TPropertyEditor : TBasePropertyEditor, IProperty, IPropertyKind, IProperty70, IDisposable
    {
        /// <summary>
        /// Designer given to the constructor; Modified, Revert and GetPrivateDirectory go through
        /// it, and each does nothing or returns empty when it is null (Revert excepted).
        /// </summary>
        internal IDesigner FDesigner = null;
        /// <summary>
        /// One slot per selected instance, pairing that instance with the property info being
        /// edited; every slot below FPropCount must be filled through SetPropEntry before any
        /// reader uses it.
        /// </summary>
        internal TInstProp[] FPropList = new TInstProp[0];
        /// <summary>
        /// Selection count exactly as passed to the constructor; HasInstance, Revert,
        /// ValueAvailable and the AllEqual overrides loop up to it.
        /// </summary>
        internal int FPropCount = 0;
        /// <summary>
        /// Children of the current ancestor, collected by AddAncestor during SetAncestors and
        /// searched by name in FindChild; null when the current level has no ancestor component.
        /// </summary>
        internal TList FAncestorList = null;
        /// <summary>
        /// Root used for ancestor lookups; GetLookupInfo hands it out as both root and lookup root.
        /// </summary>
        internal Component FRoot = null;
        /// <summary>
        /// Ancestor object matching the component being walked; GetIsDefault reads it after the
        /// walk and temporarily swaps it for a sub-object.
        /// </summary>
        internal MarshalByRefObject FAncestor = null;
        internal Component FRootAncestor = null;
        /// <summary>
        /// Component whose ancestor SetAncestors is looking for; it is set in GetIsDefault before
        /// the walk.
        /// </summary>
        internal Component FLookingFor = null;
        /// <summary>
        /// Set once the walk reaches FLookingFor; from then on further callbacks return at once and
        /// no saved state is restored, so the found values survive.
        /// </summary>
        internal bool FDone = false;
        /// <summary>
        /// Set by Dispose so that a second call does nothing.
        /// </summary>
        protected internal bool Disposed_;

        /// <summary>
        /// TGetChildProc callback that appends each child of the ancestor to FAncestorList for
        /// FindChild to match later.
        /// </summary>
        internal void AddAncestor(Component Child)
        {
            FAncestorList.Add(Child);
        }

        /// <summary>
        /// Passed as TGetLookupInfoEvent to IsDefaultPropertyValue so it compares against whatever
        /// ancestor, root and root ancestor SetAncestors or GetIsDefault left in the fields.
        /// </summary>
        internal void GetLookupInfo(ref MarshalByRefObject Ancestor, ref Component Root, ref Component LookupRoot, ref Component RootAncestor)
        {
            Ancestor = FAncestor;
            Root = FRoot;
            LookupRoot = FRoot;
            RootAncestor = FRootAncestor;
        }

        internal string GetPrivateDirectory()
        {
            string Result_ = "";
            if (Designer != null)
                Result_ = Designer.GetPrivateDirectory();
            return Result_;
        }

        /// <summary>
        /// Recursive TGetChildProc callback. For each Child it finds the same-named child among the
        /// ancestor's children and stops when Child is the target. Otherwise it collects the new
        /// ancestor's children and descends into Child's own children. Every changed field is
        /// restored on the way out unless the target was found, so after the walk the fields
        /// describe the target's ancestor.
        /// </summary>
        internal void SetAncestors(Component Child)
        {
            // Once the target is found, the remaining sibling callbacks are skipped.
            if (!FDone)
            {
                Component SaveRootAncestor;
                MarshalByRefObject SaveAncestor = FAncestor;
                SaveRootAncestor = FRootAncestor;
                try
                {
                    // With an ancestor list present, the ancestor becomes the same-named child, or
                    // null when the ancestor has no child of that name.
                    if (FAncestorList != null)
                        FAncestor = FindChild(this, TComponentHelper.get_Name(Child));
                    // A match is the same object, or a component with the same name (compared
                    // case-insensitively) and the same owner.
                    if (global::System.Object.Equals(FLookingFor, Child))
                        FDone = true;
                    else if (Elrevia.Vcl.Units.SysUtils.SameText(TComponentHelper.get_Name(FLookingFor), TComponentHelper.get_Name(Child)) && global::System.Object.Equals(TComponentHelper.get_Owner(FLookingFor), TComponentHelper.get_Owner(Child)))
                        FDone = true;
                    else
                    {
                        // A proxy-class child other than the designer root that has no matching
                        // ancestor child takes its ancestor from the designer's root ancestor
                        // registered for its class name.
                        if ((FAncestor == null) && !global::System.Object.Equals(Child, Designer.Root) && Elrevia.Vcl.Design.Proxies.Unit.IsProxyClass(TObjectHelper.ClassType(Child)))
                        {
                            MarshalByRefObject RootAncestor = Designer.FindRootAncestor(TObjectHelper.ClassName(Elrevia.Delphi.Units.System.ClassOfObject(Child)));
                            if (RootAncestor != null)
                            {
                                FAncestor = RootAncestor;
                                FRootAncestor = FAncestor as Component;
                            }
                        }

                        // The list and root are saved here because the nested walk below replaces
                        // both.
                        TList SaveAncestorList = FAncestorList;
                        Component SaveRoot = FRoot;
                        SaveRootAncestor = FRootAncestor;
                        try
                        {
                            // Cleared first, so that when the ancestor is not a Component the
                            // nested calls find no list and leave FAncestor unchanged.
                            FAncestorList = null;
                            try
                            {
                                if ((FAncestor != null) && (FAncestor is Component))
                                {
                                    // An inline (csInline) ancestor becomes the root ancestor for
                                    // the children collected below it.
                                    if ((TComponentHelper.get_ComponentState(FAncestor as Component) & TComponentState.csInline) != 0)
                                        FRootAncestor = FAncestor as Component;
                                    // The ancestor's children are gathered before Child's are
                                    // walked, so that each nested call can match its child by
                                    // name.
                                    FAncestorList = new TList();
                                    new TFilerAccess(FAncestor).GetChildren(new TGetChildProc(AddAncestor), FRootAncestor);
                                }

                                // An inline child becomes the root for its own subtree.
                                if ((TComponentHelper.get_ComponentState(Child) & TComponentState.csInline) != 0)
                                    FRoot = Child;
                                new TFilerAccess(Child).GetChildren(new TGetChildProc(SetAncestors), FRoot);
                            }
                            finally
                            {
                                FAncestorList.Free();
                            }
                        }
                        finally
                        {
                            // The parent's list is always restored, so sibling callbacks keep
                            // matching against it.
                            FAncestorList = SaveAncestorList;
                            // Root and root ancestor are only rolled back when the target was not
                            // inside this subtree.
                            if (!FDone)
                            {
                                FRoot = SaveRoot;
                                FRootAncestor = SaveRootAncestor;
                            }
                        }
                    }
                }
                finally
                {
                    // Same rule for the ancestor: it is kept only when the target was found.
                    if (!FDone)
                    {
                        FAncestor = SaveAncestor;
                        FRootAncestor = SaveRootAncestor;
                    }
                }
            }
        }
        
        /// <summary>
        /// Writes instance and property info into slot Index; an index outside the array throws
        /// IndexOutOfRangeException before anything is written.
        /// </summary>
        protected internal override unsafe void SetPropEntry(int Index, MarshalByRefObject AInstance, MemberInfo APropInfo)
        {
            // fixed pins the array element so its fields can be written through the pointer.
            fixed (TInstProp* Entry = &FPropList[Index])
            {
                (*Entry).Instance = AInstance;
                (*Entry).PropInfo = APropInfo;
            }
        }
        
        /// <summary>
        /// Makes the DesignEditors unit's static constructor run before this class is used; every
        /// class here repeats this.
        /// </summary>
        static TPropertyEditor()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Design.DesignEditors.Unit).TypeHandle);
        }
        
        public TPropertyEditor(IDesigner ADesigner, int APropCount) : 
                base(ADesigner, APropCount)
        {
            FDesigner = ADesigner;
            // A negative count gives an empty array, but FPropCount keeps the raw value.
            this.FPropList = new TInstProp[((APropCount < 0) ? (0) : (APropCount))];
            FPropCount = APropCount;
        }
        
        /// <summary>
        /// Releases the slot entries by swapping in an empty array; the flag makes repeated calls
        /// no-ops.
        /// </summary>
        public virtual void Dispose()
        {
            if (!Disposed_)
            {
                if (FPropList != null)
                    FPropList = new TInstProp[0];
                Disposed_ = true;
            }
        }
        
        /// <summary>
        /// The no-index readers in this class all read slot 0, the first selected instance.
        /// </summary>
        [return:Elrevia.Delphi.System.Extended()]
        protected internal double GetFloatValue()
        {
            return GetFloatValueAt(0);
        }
        
        [return:Elrevia.Delphi.System.Extended()]
        unsafe protected internal double GetFloatValueAt(int Index)
        {
            fixed (TInstProp* Entry = &FPropList[Index])
            {
                return global::Elrevia.Vcl.TypInfo.Unit.GetFloatProp((*Entry).Instance, (*Entry).PropInfo);
            }
        }
        
        protected internal long GetInt64Value()
        {
            return GetInt64ValueAt(0);
        }
        
        unsafe protected internal long GetInt64ValueAt(int Index)
        {
            fixed (TInstProp* Entry = &FPropList[Index])
            {
                return global::Elrevia.Vcl.TypInfo.Unit.GetInt64Prop((*Entry).Instance, (*Entry).PropInfo);
            }
        }
        
        protected internal TMethod GetMethodValue()
        {
            return GetMethodValueAt(0);
        }
        
        unsafe protected internal TMethod GetMethodValueAt(int Index)
        {
            fixed (TInstProp* Entry = &FPropList[Index])
            {
                return global::Elrevia.Vcl.TypInfo.Unit.GetMethodProp((*Entry).Instance, (*Entry).PropInfo);
            }
        }
        
        protected internal int GetOrdValue()
        {
            return GetOrdValueAt(0);
        }
        
        protected internal object GetObjValue()
        {
            return GetObjValueAt(0);
        }
        
        /// <summary>
        /// Ordinal read used by the ordinal, char, enum and set editors; for sets the bits of the
        /// int are the members.
        /// </summary>
        unsafe protected internal int GetOrdValueAt(int Index)
        {
            fixed (TInstProp* Entry = &FPropList[Index])
            {
                return global::Elrevia.Vcl.TypInfo.Unit.GetOrdProp((*Entry).Instance, (*Entry).PropInfo);
            }
        }
        
        unsafe protected internal object GetObjValueAt(int Index)
        {
            fixed (TInstProp* Entry = &FPropList[Index])
            {
                return global::Elrevia.Vcl.TypInfo.Unit.GetObjectProp((*Entry).Instance, (*Entry).PropInfo);
            }
        }
        
        protected internal string GetStrValue()
        {
            return GetStrValueAt(0);
        }
        
        unsafe protected internal string GetStrValueAt(int Index)
        {
            fixed (TInstProp* Entry = &FPropList[Index])
            {
                return global::Elrevia.Vcl.TypInfo.Unit.GetStrProp((*Entry).Instance, (*Entry).PropInfo);
            }
        }
        
        [return:Variant()]
        protected internal object GetVarValue()
        {
            return GetVarValueAt(0);
        }
        
        [return:Variant()]
        unsafe protected internal object GetVarValueAt(int Index)
        {
            fixed (TInstProp* Entry = &FPropList[Index])
            {
                return global::Elrevia.Vcl.TypInfo.Unit.GetVariantProp((*Entry).Instance, (*Entry).PropInfo);
            }
        }
        
        protected internal object GetIntfValue()
        {
            return GetIntfValueAt(0);
        }
        
        unsafe protected internal object GetIntfValueAt(int Index)
        {
            fixed (TInstProp* Entry = &FPropList[Index])
            {
                return global::Elrevia.Vcl.TypInfo.Unit.GetInterfaceProp((*Entry).Instance, (*Entry).PropInfo);
            }
        }
        
        /// <summary>
        /// Tells the designer that the edited root has changed; without a designer nothing happens.
        /// </summary>
        protected internal void Modified()
        {
            if (Designer != null)
                Designer.Modified();
        }
        
        /// <summary>
        /// Returns the display text in Value and whether it can be edited. Exceptions do not
        /// escape. A write-only property shows the sNotAvailable resource text, and any other error
        /// shows its message in parentheses, e.g. message Bad gives "(Bad)". In both cases the
        /// result stays false.
        /// </summary>
        protected internal bool GetEditValue(out string Value)
        {
            bool Result_ = false;
            try
            {
                Value = GetValue();
                MemberInfo propInfo = GetPropInfo();
                // Editable only when property info exists and has a setter.
                Result_ = (((propInfo != null) && global::Elrevia.Vcl.TypInfo.Unit.CanWrite(propInfo)) ? (1) : (0)) != 0;
            }
            catch (EPropWriteOnly LocExceptObj)
            {
                // CurrentException holds the exception only while the handler runs and is cleared
                // afterwards; the other handlers in this class follow the same pattern.
                Elrevia.Delphi.Units.System.CurrentException = LocExceptObj;
                Value = Elrevia.Delphi.Units.System.LoadResString(typeof(Unit), "Elrevia.Vcl.Design.DesignEditors:sNotAvailable");
                Elrevia.Delphi.Units.System.CurrentException = null;
            }
            catch (Exception LocExceptObj)
            {
                Elrevia.Delphi.Units.System.CurrentException = LocExceptObj;
                Value = Elrevia.Vcl.Units.SysUtils.Format("(%s)", new object[] { LocExceptObj.Message });
                Elrevia.Delphi.Units.System.CurrentException = null;
            }
            
            return Result_;
        }
        
        bool IProperty.GetEditValue(out string Value)
        {
            return GetEditValue(out Value);
        }
        
        /// <summary>
        /// Compares with Object.Equals against the first PropCount slots.
        /// </summary>
        protected internal bool HasInstance(MarshalByRefObject Instance)
        {
            int Loop = 0;
            for (int _ = this.FPropCount; Loop < _ ; Loop ++ )
            {
                if (global::System.Object.Equals(FPropList[Loop].Instance, Instance))
                    return true;
            }

            return false;
        }
        
        bool IProperty.HasInstance(MarshalByRefObject Instance)
        {
            return HasInstance(Instance);
        }
        
        /// <summary>
        /// True when the property matches its inherited or default value. Any exception during the
        /// check yields false.
        /// </summary>
        protected internal virtual bool GetIsDefault()
        {
            bool Result_;
            try
            {
                // With no designer or no selected instances, the property counts as default.
                Result_ = true;
                if (((Designer != null) && (PropCount > 0)))
                {
                    // A multi-selection whose values differ is never default.
                    if (!AllEqual())
                    {
                        Elrevia.Delphi.Units.System.CurrentException = null;
                        return false;
                    }

                    object inst = FPropList[0].Instance;
                    MemberInfo propInfo = FPropList[0].PropInfo;
                    // A property that is not stored keeps the result true.
                    if (Elrevia.Vcl.TypInfo.Unit.IsStoredProp(inst, propInfo))
                    {
                        // The search starts from the ancestor designer's root (inherited designs);
                        // without an ancestor designer there is no ancestor.
                        if (Designer.AncestorDesigner != null)
                        {
                            this.FRootAncestor = Designer.AncestorDesigner.Root;
                            this.FAncestor = this.FRootAncestor;
                        }
                        else
                        {
                            this.FRootAncestor = null;
                            this.FAncestor = null;
                        }

                        this.FRoot = Designer.Root;
                        if (inst is Component)
                        {
                            this.FLookingFor = ((Component)(inst));
                            // Only a component flagged csAncestor is walked to find its ancestor;
                            // any other instance is compared with no ancestor at all.
                            if ((TComponentHelper.get_ComponentState(this.FLookingFor) & TComponentState.csAncestor) != 0)
                            {
                                this.FDone = false;
                                // Walks down from the designer root until the inspected component
                                // is reached.
                                SetAncestors(this.FRoot);
                            }
                            else
                            {
                                this.FRootAncestor = null;
                                this.FAncestor = null;
                            }
                        }
                        else
                        {
                            this.FRootAncestor = null;
                            this.FAncestor = null;
                        }
                        
                        Result_ = Elrevia.Vcl.Classes.Unit.IsDefaultPropertyValue(inst, propInfo, new TGetLookupInfoEvent(GetLookupInfo), null, null);
                        // A class-typed property that is not default is checked once more,
                        // sub-property by sub-property.
                        if (!Result_ && (TTypeInfoHelper.Kind(TPropInfoHelper.PropType(propInfo)) == Elrevia.Vcl.TypInfo.TTypeKind.tkClass))
                        {
                            object o = Elrevia.Vcl.TypInfo.Unit.GetObjectProp(inst, propInfo);
                            // FAncestor is swapped for the ancestor's object held by the same
                            // property, so IsDefaultObject compares against the matching
                            // sub-object; the finally block always restores it.
                            MarshalByRefObject tempInstance = FAncestor;
                            try
                            {
                                if (Elrevia.Vcl.Classes.Unit.AncestorIsValid(FAncestor, FRoot, FRootAncestor))
                                    FAncestor = Elrevia.Vcl.TypInfo.Unit.GetObjectProp(FAncestor, propInfo) as MarshalByRefObject;
                                Result_ = IsDefaultObject(this, o);
                            }
                            finally
                            {
                                FAncestor = tempInstance;
                            }

                            // Collections must also equal the ancestor's collection item by item;
                            // without a valid ancestor they are never default.
                            if (o is Elrevia.Vcl.Classes.TCollection)
                                if (!Elrevia.Vcl.Classes.Unit.AncestorIsValid(FAncestor, FRoot, FRootAncestor) || !Elrevia.Vcl.Classes.Unit.CollectionsEqual(o as Elrevia.Vcl.Classes.TCollection, Elrevia.Vcl.TypInfo.Unit.GetObjectProp(FAncestor, propInfo) as Elrevia.Vcl.Classes.TCollection, FRoot, FRootAncestor))
                                    Result_ = false;
                        }
                    }
                }
            }
            catch (Exception LocExceptObj)
            {
                Elrevia.Delphi.Units.System.CurrentException = LocExceptObj;
                Result_ = false;
                Elrevia.Delphi.Units.System.CurrentException = null;
            }
            
            return Result_;
        }
        
        bool IProperty70.IsDefault
        {
            get { return GetIsDefault(); }
        }
        
        protected internal override void Initialize()
        {
        }

        public virtual void Activate()
        {
        }
        
        /// <summary>
        /// The base version treats only a single selection as all-equal; the typed editors override
        /// it to compare actual values.
        /// </summary>
        public virtual bool AllEqual()
        {
            return (FPropCount == 1);
        }
        
        /// <summary>
        /// Value cycling in Edit is offered only when the property has a setter.
        /// </summary>
        public virtual bool AutoFill()
        {
            return Elrevia.Vcl.TypInfo.Unit.CanWrite(GetPropInfo());
        }
        
        /// <summary>
        /// Moves to the next entry of the value list. For example, with values a, b, c and current
        /// c, IndexOf gives 2, so Index is 3, equals Count, and wraps to a. A current value not in
        /// the list gives index 0, the first entry.
        /// </summary>
        public virtual void Edit()
        {
            if (AutoFill())
            {
                TStringListAddDelegator StringList = new TStringListAddDelegator();
                // The list is sorted when the attributes ask for paSortList, so cycling follows
                // sorted order.
                StringList.Sorted = ((GetAttributes() & TPropertyAttributes.paSortList) != 0);
                try
                {
                    GetValues(StringList.Add);
                    if (StringList.Count > 0)
                    {
                        int Index = StringList.IndexOf(Value) + 1;
                        if (Index == StringList.Count)
                            Index = 0;
                        Value = StringList.get_Strings(Index);
                    }
                }
                finally
                {
                    StringList.Free();
                }
            }
        }
        
        /// <summary>
        /// Multi-select and revertable by default; read-only flags are added when the property info
        /// is a PropertyInfo with no setter.
        /// </summary>
        public virtual TPropertyAttributes GetAttributes()
        {
            TPropertyAttributes Result_;
            Result_ = TPropertyAttributes.paMultiSelect | TPropertyAttributes.paRevertable;
            if ((FPropList[0].PropInfo is PropertyInfo) && !global::Elrevia.Vcl.TypInfo.Unit.CanWrite(FPropList[0].PropInfo))
                Result_ |= TPropertyAttributes.paReadOnly | TPropertyAttributes.paDisplayReadOnly;
            return Result_;
        }
        
        public MarshalByRefObject GetComponent(int Index)
        {
            return FPropList[Index].Instance;
        }
        
        /// <summary>
        /// Base limit of 2047 characters; TStringProperty narrows it for short strings.
        /// </summary>
        public virtual int GetEditLimit()
        {
            return 2047;
        }
        
        /// <summary>
        /// Name, property info and type all come from slot 0, since every slot holds the same
        /// property.
        /// </summary>
        public virtual string GetName()
        {
            return FPropList[0].PropInfo.Name;
        }
        
        public virtual void GetProperties(TGetPropProc Proc)
        {
        }
        
        public virtual MemberInfo GetPropInfo()
        {
            return FPropList[0].PropInfo;
        }

        public Type GetPropType()
        {
            return TPropInfoHelper.PropType(FPropList[0].PropInfo);
        }
        
        public Elrevia.Vcl.TypInfo.TTypeKind GetKind()
        {
            return TTypeInfoHelper.Kind(GetPropType());
        }
        
        /// <summary>
        /// Puts every selected instance's property back to its ancestor's value, through the
        /// designer.
        /// </summary>
        public void Revert()
        {
            for (int I = 0; I < FPropCount; I++)
                Designer.Revert(FPropList[I].Instance, FPropList[I].PropInfo);
        }

        public virtual string GetValue()
        {
            return "(Unknown)";
        }
        
        /// <summary>
        /// Shows a blank when the selected instances hold different values.
        /// </summary>
        public string GetVisualValue()
        {
            if (AllEqual())
                return GetValue();
            else
                return "";
        }
        
        public virtual void GetValues(TGetStrProc Proc)
        {
        }
        
        public virtual void SetValue([In] string Value)
        {
        }
        
        /// <summary>
        /// False when reading the value throws for a component whose style has csCheckPropAvail.
        /// Only the first such instance triggers the check, and the loop stops there; otherwise the
        /// result is true.
        /// </summary>
        public bool ValueAvailable()
        {
            bool Result_ = true;
            int Loop = 0;
            for (int _ = this.FPropCount; Loop < _ ; Loop ++ )
            {
                if ((FPropList[Loop].Instance is Component) && ((TComponentHelper.get_ComponentStyle(FPropList[Loop].Instance as Component) & TComponentStyle.csCheckPropAvail) != 0))
                {
                    try
                    {
                        string Tmp = GetValue();
                        // AllEqual is also called so that errors it raises count as unavailable
                        // too.
                        AllEqual();
                    }
                    catch (Exception LocExceptObj)
                    {
                        Elrevia.Delphi.Units.System.CurrentException = LocExceptObj;
                        Result_ = false;
                        Elrevia.Delphi.Units.System.CurrentException = null;
                    }
                    break;
                }
            }

            return Result_;
        }

        [Browsable(false)]
        public IDesigner Designer
        {
            get { return FDesigner; }
        }

        [Browsable(false)]
        public string PrivateDirectory
        {
            get { return GetPrivateDirectory(); }
        }

        [Browsable(false)]
        public int PropCount
        {
            get { return FPropCount; }
        }

        [Browsable(false)]
        public string Value
        {
            get { return GetValue(); }
            set { SetValue(value); }
        }
        
        /// <summary>
        /// Case-insensitive linear search of the collected ancestor children; the first match wins,
        /// and null is returned when none matches.
        /// </summary>
        private static Component FindChild([In] TPropertyEditor AEditor, [In] string AName)
        {
            for (int _ = AEditor.FAncestorList.Count - 1, Loop = 0; Loop <= _; Loop ++)
            {
                Component Result_ = AEditor.FAncestorList[Loop] as Component;
                if (Elrevia.Vcl.Units.SysUtils.SameText(TComponentHelper.get_Name(Result_), AName))
                    return Result_;
            }

            return null;
        }
        
        /// <summary>
        /// True when every published property of AObject is at its default according to
        /// IsDefaultPropertyValue, using the editor's lookup state. The scan stops at the first
        /// non-default property, and a null entry ends it.
        /// </summary>
        private static bool IsDefaultObject([In] TPropertyEditor AEditor, object AObject)
        {
            bool Result_ = true;
            int Count = Elrevia.Vcl.TypInfo.Unit.GetTypeData(TObjectHelper.ClassInfo(Elrevia.Delphi.Units.System.ClassOfObject(AObject))).PropCount();
            MemberInfo[] PropList = new MemberInfo[((Count < 0) ? (0) : (Count))];
            if (Count > 0)
            {
                PropList = Elrevia.Vcl.TypInfo.Unit.GetPropInfos(TObjectHelper.ClassInfo(Elrevia.Delphi.Units.System.ClassOfObject(AObject)));
                for (int _ = Count - 1, Prop = 0; Prop <= _; Prop ++)
                {
                    MemberInfo propInfo = PropList[Prop];
                    if (propInfo == null)
                    {
                        break;
                    }   
                    if (!Elrevia.Vcl.Classes.Unit.IsDefaultPropertyValue(AObject, propInfo, new TGetLookupInfoEvent(AEditor.GetLookupInfo), null, null))
                    {
                        Result_ = false;
                        break;
                    }
                }
            }

            return Result_;
        }
    }
    
    internal partial class TStringListAddDelegator : TStringList
    {
        /// <summary>
        /// Wraps TStringList.Add with a void signature so that Edit can pass it to GetValues as a
        /// TGetStrProc.
        /// </summary>
        public void Add([In] string Str)
        {
            base.Add(Str);
        }

        static TStringListAddDelegator()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Design.DesignEditors.Unit).TypeHandle);
        }

        public TStringListAddDelegator()
        {
        }
    }
}
