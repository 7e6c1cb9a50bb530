namespace Elrevia.Vcl.Design
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;
    using Elrevia.Delphi;
    using Elrevia.Vcl;
    using Elrevia.Vcl.Units;
    using Elrevia.Vcl.Design.Units;
    using DelphiSystem = Elrevia.Delphi.Units.System;
    
    
    /// <summary>
    /// Class ClassFilter
    /// </summary>
    internal partial class ClassFilter
    {
        internal int FGroup;
        
        /// <summary>
        /// Constructor ClassFilter.Create
        /// </summary>
        /// <param name="AClass">
        /// Type is 'class of TObject'
        /// </param>
        /// <param name="AEditor">
        /// Type is 'TBaseSelectionEditor.SelectionEditorClass'
        /// </param>
        public ClassFilter([TAliasType(typeof(ClassReference))] ClassReference AClass, TBaseSelectionEditor.SelectionEditorClass AEditor)
        {
            // The filter records the class group that is current when it is constructed.
            FGroup = Classes.CurrentGroup;
            FClass = AClass;
            FEditor = AEditor;
        }
        
        /// <summary>
        /// Function ClassFilter.Matches
        /// </summary>
        /// <returns>
        /// Type is 'bool'
        /// </returns>
        public bool Matches([TAliasType(typeof(ClassReference))] ClassReference AClass)
        {
            // True for FClass itself and for any class that descends from it.
            bool Result = ((TObjectHelper.InheritsFrom(AClass, FClass)));
            return Result;
        }

        /// <summary>
        /// Function ClassFilter.GetEditor
        /// </summary>
        /// <returns>
        /// Type is 'TBaseSelectionEditor.SelectionEditorClass'
        /// </returns>
        [Browsable(false)]
        public TBaseSelectionEditor.SelectionEditorClass Editor
        {
            get
            {
                TBaseSelectionEditor.SelectionEditorClass Result = FEditor;
                return Result;
            }
        }

        /// <summary>
        /// Instance wrapper for Elrevia.Delphi.TObject.Free
        /// </summary>
        public void Free()
        {
            TObjectHelper.Free(this);
        }
        
        /// <summary>
        /// Instance wrapper for Elrevia.Delphi.TObject.ClassType
        /// </summary>
        /// <returns>
        /// Type is 'class of TObject'
        /// </returns>
        [return: TAliasType(typeof(ClassReference))]
        public ClassReference ClassType()
        {
            return TObjectHelper.ClassType(this);
        }
        
        /// <summary>
        /// Static wrapper for TObjectHelper.ClassName
        /// </summary>
        /// <param name="Self">
        /// Type is 'class of TObject'
        /// </param>
        /// <returns>
        /// Type is 'string'
        /// </returns>
        [TMethodAttribute(4u)]
        public static string ClassName(ObjectHandle Self)
        {
            return TObjectHelper.ClassName(Self);
        }
        
        /// <summary>
        /// Static wrapper for TObjectHelper.ClassNameIs
        /// </summary>
        /// <param name="Self">
        /// Type is 'class of TObject'
        /// </param>
        /// <param name="Name">
        /// Type is 'string'
        /// </param>
        /// <returns>
        /// Type is 'bool'
        /// </returns>
        [TMethodAttribute(4u)]
        public static bool ClassNameIs(ObjectHandle Self, [In] string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }
        
        /// <summary>
        /// Static wrapper for TObjectHelper.ClassParent
        /// </summary>
        /// <param name="Self">
        /// Type is 'class of TObject'
        /// </param>
        /// <returns>
        /// Type is 'class of TObject'
        /// </returns>
        [TMethodAttribute(4u)]
        [return: TAliasType(typeof(ClassReference))]
        public static ClassReference ClassParent(ObjectHandle Self)
        {
            return TObjectHelper.ClassParent(Self);
        }
        
        /// <summary>
        /// Static wrapper for TObjectHelper.ClassInfo
        /// </summary>
        /// <param name="Self">
        /// Type is 'class of TObject'
        /// </param>
        /// <returns>
        /// Type is 'System.Type'
        /// </returns>
        [TMethodAttribute(4u)]
        public static Type ClassInfo(ObjectHandle Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }
        
        /// <summary>
        /// Static wrapper for TObjectHelper.InheritsFrom
        /// </summary>
        /// <param name="Self">
        /// Type is 'class of TObject'
        /// </param>
        /// <param name="AClass">
        /// Type is 'class of TObject'
        /// </param>
        /// <returns>
        /// Type is 'bool'
        /// </returns>
        [TMethodAttribute(4u)]
        public static bool InheritsFrom(ObjectHandle Self, ClassReference AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }
        
        /// <summary>
        /// Static wrapper for TObjectHelper.MethodAddress
        /// </summary>
        /// <param name="Self">
        /// Type is 'class of TObject'
        /// </param>
        /// <param name="AName">
        /// Type is 'string'
        /// </param>
        /// <returns>
        /// Type is 'System.Reflection.MemberInfo'
        /// </returns>
        [TMethodAttribute(4u)]
        public static System.Reflection.MemberInfo MethodAddress(ObjectHandle Self, [In] string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }
        
        /// <summary>
        /// Static wrapper for TObjectHelper.MethodName
        /// </summary>
        /// <param name="Self">
        /// Type is 'class of TObject'
        /// </param>
        /// <param name="ACode">
        /// Type is 'System.Reflection.MemberInfo'
        /// </param>
        /// <returns>
        /// Type is 'string'
        /// </returns>
        [TMethodAttribute(4u)]
        public static string MethodName(ObjectHandle Self, System.Reflection.MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }
        
        /// <summary>
        /// Instance wrapper for Elrevia.Delphi.TObject.FieldAddress
        /// </summary>
        /// <param name="AName">
        /// Type is 'string'
        /// </param>
        /// <returns>
        /// Type is 'object'
        /// </returns>
        public object FieldAddress([In] string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }
        
        /// <summary>
        /// Instance wrapper for Elrevia.Delphi.TObject.Dispatch
        /// </summary>
        /// <param name="Message">
        /// Type is 'object'
        /// </param>
        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }

        /// <summary>
        /// Type static constructor
        /// </summary>
        static ClassFilter()
        {
            // This forces the static constructor of DesignEditors to run first, so that unit-level
            // data such as VarTypeNames is set up before any member of this class is used.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DesignEditors).TypeHandle);
        }
    }
    
    /// <summary>
    /// Class TypeFilterKey
    /// </summary>
    internal partial class TypeFilterKey : IComparable
    {
        Type FClassInfo;
        TTypeKinds FFilters;
        
        /// <summary>
        /// Constructor TypeFilterKey.Create
        /// </summary>
        public TypeFilterKey(Type AClassInfo, TTypeKinds AFilters)
        {
            FClassInfo = AClassInfo;
            FFilters = AFilters;
        }
        
        /// <summary>
        /// Function TypeFilterKey.GetHashCode
        /// </summary>
        public override int GetHashCode()
        {
            // Only the class info feeds the hash, so keys that differ only in their filters land
            // in the same bucket and Equals tells them apart. This stays consistent with Equals,
            // since equal keys always share their class info. The class info must be non-null for
            // a key to be hashed.
            int Result = ((FClassInfo.GetHashCode()));
            return Result;
        }
        
        /// <summary>
        /// Function TypeFilterKey.Equals
        /// </summary>
        /// <returns>
        /// Type is 'bool'
        /// </returns>
        public override bool Equals(Object Obj)
        {
            // Starts false, so null or any object that is not a TypeFilterKey compares unequal.
            bool Result = 0 != 0;
            if (Obj is TypeFilterKey)
            {
                TypeFilterKey LItem = Obj as TypeFilterKey;
                // Both the class info and the filter set must match.
                Result = object.Equals(FClassInfo, LItem.FClassInfo) && (FFilters == LItem.FFilters);
            }
            return Result;
        }
        
        /// <summary>
        /// Function TypeFilterKey.CompareTo
        /// </summary>
        /// <param name="Obj">
        /// Type is 'object'
        /// </param>
        /// <returns>
        /// Type is 'int'
        /// </returns>
        protected int CompareTo(Object Obj)
        {
            int Result;
            // CompareTo returns 0 only for an equal key, -1 for null and 1 for anything else. It
            // therefore answers equality and gives no ordering between distinct keys.
            if (Equals(Obj))
            {
                Result = 0;
            }
            else if ((Obj == null))
            {
                Result = -1;
            }
            else
            {
                Result = 1;
            }
            return Result;
        }
        
        /// <summary>
        /// IComparable.CompareTo
        /// </summary>
        /// <param name="Obj">
        /// Type is 'object'
        /// </param>
        /// <returns>
        /// Type is 'int'
        /// </returns>
        int IComparable.CompareTo(Object Obj)
        {
            return CompareTo(Obj);
        }

        /// <summary>
        /// Instance wrapper for Elrevia.Delphi.TObject.Free
        /// </summary>
        public void Free()
        {
            TObjectHelper.Free(this);
        }
        
        /// <summary>
        /// Instance wrapper for Elrevia.Delphi.TObject.ClassType
        /// </summary>
        /// <returns>
        /// Type is 'class of TObject'
        /// </returns>
        [return: TAliasType(typeof(ClassReference))]
        public ClassReference ClassType()
        {
            return TObjectHelper.ClassType(this);
        }
        
        /// <summary>
        /// Static wrapper for TObjectHelper.ClassName
        /// </summary>
        /// <param name="Self">
        /// Type is 'class of TObject'
        /// </param>
        /// <returns>
        /// Type is 'string'
        /// </returns>
        [TMethodAttribute(4u)]
        public static string ClassName(FilterKeyHandle Self)
        {
            return TObjectHelper.ClassName(Self);
        }
        
        /// <summary>
        /// Static wrapper for TObjectHelper.ClassNameIs
        /// </summary>
        /// <param name="Self">
        /// Type is 'class of TObject'
        /// </param>
        /// <param name="Name">
        /// Type is 'string'
        /// </param>
        /// <returns>
        /// Type is 'bool'
        /// </returns>
        [TMethodAttribute(4u)]
        public static bool ClassNameIs(FilterKeyHandle Self, [In] string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }
        
        /// <summary>
        /// Static wrapper for TObjectHelper.ClassParent
        /// </summary>
        /// <param name="Self">
        /// Type is 'class of TObject'
        /// </param>
        /// <returns>
        /// Type is 'class of TObject'
        /// </returns>
        [TMethodAttribute(4u)]
        [return: TAliasType(typeof(ClassReference))]
        public static ClassReference ClassParent(FilterKeyHandle Self)
        {
            return TObjectHelper.ClassParent(Self);
        }
        
        /// <summary>
        /// Static wrapper for TObjectHelper.ClassInfo
        /// </summary>
        /// <param name="Self">
        /// Type is 'class of TObject'
        /// </param>
        /// <returns>
        /// Type is 'System.Type'
        /// </returns>
        [TMethodAttribute(4u)]
        public static Type ClassInfo(FilterKeyHandle Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }
        
        /// <summary>
        /// Static wrapper for TObjectHelper.InheritsFrom
        /// </summary>
        /// <param name="Self">
        /// Type is 'class of TObject'
        /// </param>
        /// <param name="AClass">
        /// Type is 'class of TObject'
        /// </param>
        /// <returns>
        /// Type is 'bool'
        /// </returns>
        [TMethodAttribute(4u)]
        public static bool InheritsFrom(FilterKeyHandle Self, ClassReference AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }
        
        /// <summary>
        /// Static wrapper for TObjectHelper.MethodAddress
        /// </summary>
        /// <param name="Self">
        /// Type is 'class of TObject'
        /// </param>
        /// <param name="AName">
        /// Type is 'string'
        /// </param>
        /// <returns>
        /// Type is 'System.Reflection.MemberInfo'
        /// </returns>
        [TMethodAttribute(4u)]
        public static System.Reflection.MemberInfo MethodAddress(FilterKeyHandle Self, [In] string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }
        
        /// <summary>
        /// Static wrapper for TObjectHelper.MethodName
        /// </summary>
        /// <param name="Self">
        /// Type is 'class of TObject'
        /// </param>
        /// <param name="ACode">
        /// Type is 'System.Reflection.MemberInfo'
        /// </param>
        /// <returns>
        /// Type is 'string'
        /// </returns>
        [TMethodAttribute(4u)]
        public static string MethodName(FilterKeyHandle Self, System.Reflection.MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }
        
        /// <summary>
        /// Instance wrapper for Elrevia.Delphi.TObject.FieldAddress
        /// </summary>
        /// <param name="AName">
        /// Type is 'string'
        /// </param>
        /// <returns>
        /// Type is 'object'
        /// </returns>
        public object FieldAddress([In] string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }
        
        /// <summary>
        /// Instance wrapper for Elrevia.Delphi.TObject.Dispatch
        /// </summary>
        /// <param name="Message">
        /// Type is 'object'
        /// </param>
        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }

        /// <summary>
        /// Type static constructor
        /// </summary>
        static TypeFilterKey()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DesignEditors).TypeHandle);
        }
    }
    
    /// <summary>
    /// Class TypeFilterTable
    /// </summary>
    internal class TypeFilterTable : Hashtable
    {

        /// <summary>
        /// Type static constructor
        /// </summary>
        static TypeFilterTable()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DesignEditors).TypeHandle);
        }
        
        /// <summary>
        /// Function TypeFilterTable.KeyEquals
        /// </summary>
        /// <returns>
        /// Type is 'bool'
        /// </returns>
        protected override bool KeyEquals(object item, object key)
        {
            // Any key that is not a TypeFilterKey never matches, not even an identical object.
            bool Result = (item is TypeFilterKey) && (key is TypeFilterKey) && ((item as TypeFilterKey).Equals(key));
            return Result;
        }
        public TypeFilterTable(): base()
        {
        }
        
        public TypeFilterTable(int capacity): base(capacity)
        {
        }
        
        public TypeFilterTable(int capacity, float loadFactor): base(capacity, loadFactor)
        {
        }
        
        public TypeFilterTable(int capacity, float loadFactor, System.Collections.IHashCodeProvider hcp, System.Collections.IComparer comparer): base(capacity, loadFactor, hcp, comparer)
        {
        }
        
        public TypeFilterTable(int capacity, float loadFactor, System.Collections.IEqualityComparer equalityComparer): base(capacity, loadFactor, equalityComparer)
        {
        }
        
        public TypeFilterTable(System.Collections.IHashCodeProvider hcp, System.Collections.IComparer comparer): base(hcp, comparer)
        {
        }
        
        public TypeFilterTable(System.Collections.IEqualityComparer equalityComparer): base(equalityComparer)
        {
        }
        
        public TypeFilterTable(int capacity, System.Collections.IHashCodeProvider hcp, System.Collections.IComparer comparer): base(capacity, hcp, comparer)
        {
        }
        
        public TypeFilterTable(int capacity, System.Collections.IEqualityComparer equalityComparer): base(capacity, equalityComparer)
        {
        }
        
        public TypeFilterTable(System.Collections.IDictionary d): base(d)
        {
        }
        
        public TypeFilterTable(System.Collections.IDictionary d, float loadFactor): base(d, loadFactor)
        {
        }
        
        public TypeFilterTable(System.Collections.IDictionary d, System.Collections.IHashCodeProvider hcp, System.Collections.IComparer comparer): base(d, hcp, comparer)
        {
        }
        
        public TypeFilterTable(System.Collections.IDictionary d, System.Collections.IEqualityComparer equalityComparer): base(d, equalityComparer)
        {
        }
        
        public TypeFilterTable(System.Collections.IDictionary d, float loadFactor, System.Collections.IHashCodeProvider hcp, System.Collections.IComparer comparer): base(d, loadFactor, hcp, comparer)
        {
        }
        
        public TypeFilterTable(System.Collections.IDictionary d, float loadFactor, System.Collections.IEqualityComparer equalityComparer): base(d, loadFactor, equalityComparer)
        {
        }
    }
    
    /// <summary>
    /// Class TMethodProperty
    /// </summary>
    [TUnitName("Elrevia.Vcl.Design.DesignEditors")]
    public class TMethodProperty : TPropertyEditor, IMethodProperty
    {
        
        /// <summary>
        /// Function TMethodProperty.AllNamed
        /// </summary>
        /// <returns>
        /// Type is 'bool'
        /// </returns>
        public virtual bool AllNamed()
        {
            // True only if every selected component has a non-empty name path. The loop stops at
            // the first one that lacks it, and zero selected components gives true. Edit and
            // SetValue refuse to work without this.
            int I;
            bool Result = true;
            for (I = 0; I <= PropCount - 1; ++ I)
            {
                if (string.IsNullOrEmpty((DelphiSystem.GetClassHelper(GetComponent(I), typeof(TPersistentHelper)) as IPersistentPath).GetNamePath()))
                {
                    Result = false;
                    break;
                }
            }
            return Result;
        }
        
        /// <summary>
        /// Function TMethodProperty.AllEqual
        /// </summary>
        /// <returns>
        /// Type is 'bool'
        /// </returns>
        public override bool AllEqual()
        {
            // A single selection always counts as equal. Otherwise, every other selection is
            // compared with the first one's method.
            int I;
            bool Result = false;
            if (PropCount > 1)
            {
                TMethod M = GetMethodValue();
                for (I = 1; I <= PropCount - 1; ++ I)
                {
                    if (GetMethodValueAt(I) != M)
                    {
                        return Result;
                    }
                }
            }
            Result = true;
            return Result;
        }
        
        /// <summary>
        /// Procedure TMethodProperty.Edit
        /// </summary>
        public override void Edit()
        {
            string LName;
            IDesigner LDesigner = Designer;
            if (!AllNamed())
            {
                throw new EPropertyError(DelphiSystem.LoadResString(typeof(DesignConst), "Elrevia.Vcl.Design.DesignConst:SCannotCreateName"));
            }
            LName = GetValue();
            // An empty handler, or one inherited from an ancestor, is first assigned on this form
            // through SetValue. For an inherited one, its own name is kept and the property is
            // rebound to a method of that name before it is shown.
            if (string.IsNullOrEmpty(LName) || LDesigner.MethodFromAncestor(GetMethodValue()))
            {
                if (string.IsNullOrEmpty(LName))
                {
                    LName = GetFormMethodName();
                }
                // GetFormMethodName is virtual, so an override may return an empty name. This
                // check still stops the designer from being asked to show an unnamed method.
                if (string.IsNullOrEmpty(LName))
                {
                    throw new EPropertyError(DelphiSystem.LoadResString(typeof(DesignConst), "Elrevia.Vcl.Design.DesignConst:SCannotCreateName"));
                }
                SetValue(LName);
            }
            LDesigner.ShowMethod(LName);
        }
        
        /// <summary>
        /// Function TMethodProperty.GetAttributes
        /// </summary>
        /// <returns>
        /// Type is 'TPropertyAttributes'
        /// </returns>
        public override TPropertyAttributes GetAttributes()
        {
            // The handler list is sorted, multi-selection is allowed, and the value can be
            // reverted.
            TPropertyAttributes Result = TPropertyAttributes.paValueList | TPropertyAttributes.paMultiSelect | TPropertyAttributes.paSortList | TPropertyAttributes.paRevertable;
            return Result;
        }
        
        /// <summary>
        /// Function TMethodProperty.GetEditLimit
        /// </summary>
        /// <returns>
        /// Type is 'int'
        /// </returns>
        public override int GetEditLimit()
        {
            int Result = 63;
            return Result;
        }
        
        /// <summary>
        /// Function TMethodProperty.GetValue
        /// </summary>
        /// <returns>
        /// Type is 'string'
        /// </returns>
        public override string GetValue()
        {
            string Result = (Designer.GetMethodName(GetMethodValue()));
            return Result;
        }
        
        /// <summary>
        /// Procedure TMethodProperty.GetValues
        /// </summary>
        /// <param name="Proc">
        /// Type is 'TGetStrProc'
        /// </param>
        public override void GetValues(TGetStrProc Proc)
        {
            ((IDesigner60)Designer).GetMethods(TypInfo.GetTypeData(GetPropType()), Proc);
        }
        
        /// <summary>
        /// Procedure TMethodProperty.SetValue
        /// </summary>
        /// <param name="AValue">
        /// Type is 'string'
        /// </param>
        public override void SetValue([In] string AValue)
        {
            CurrentDesignerHolder d;
            // The designer is held in a struct so that ChainExistingHandler can receive it by
            // reference.
            d.CurDesigner = Designer;
            if (!AllNamed())
            {
                throw new EPropertyError(DelphiSystem.LoadResString(typeof(DesignConst), "Elrevia.Vcl.Design.DesignConst:SCannotCreateName"));
            }
            bool LCreate;
            string LCurValue = GetValue();
            // The rename path is considered only when both the current name and the new name are
            // non-empty.
            if (!string.IsNullOrEmpty(LCurValue) && !string.IsNullOrEmpty(AValue))
            {
                // If the new name differs only in case, or names no existing method, the current
                // method is renamed in place and nothing else changes. A current method that comes
                // from an ancestor is never renamed here; it falls through and the property is
                // rebound instead. If AValue names another existing method, the property is simply
                // pointed at that method.
                if (SysUtils.SameText(LCurValue, AValue) || !d.CurDesigner.MethodExists(AValue))
                {
                    if (!(d.CurDesigner.MethodFromAncestor(GetMethodValue())))
                    {
                        d.CurDesigner.RenameMethod(LCurValue, AValue);
                        return;
                    }
                }
            }
            // LCreate must be worked out before CreateMethod runs, because afterwards the method
            // exists and MethodExists would always be true. It is true only when a non-empty name
            // refers to a method body that is not there yet.
            LCreate = (!string.IsNullOrEmpty(AValue) && !d.CurDesigner.MethodExists(AValue));
            // The previous handler is captured before SetMethodValue overwrites it, because
            // chaining needs the old object and code.
            TMethod Rec = GetMethodValue();
            SetMethodValue(((IDesigner60)d.CurDesigner).CreateMethod(AValue, TypInfo.GetTypeData(GetPropType())));
            if (LCreate)
            {
                // Chaining happens only for a single selection whose previous handler had both an
                // object and code. With several components selected, the old handlers are simply
                // replaced.
                if (PropCount == 1 && ((Rec.Data as object) != null) && ((Rec.Code as object) != null))
                {
                    ChainExistingHandler(ref d, this, AValue, Rec);
                }
                // The code editor is opened only for a newly created method. A rename or a rebind
                // to an existing method does not open it.
                d.CurDesigner.ShowMethod(AValue);
            }
        }
        
        /// <summary>
        /// Procedure TMethodProperty.GetFormMethodName
        /// </summary>
        /// <returns>
        /// Type is 'string'
        /// </returns>
        public virtual string GetFormMethodName()
        {
            int I;
            string S;
            // For the designer root, the root class name is used with a leading 'T' dropped. For
            // example, "TForm1" with OnCreate gives "Form1Create".
            if (object.Equals(GetComponent(0), Designer.Root))
            {
                S = Designer.GetRootClassName();
                if (!string.IsNullOrEmpty(S) && (S[0] == 'T'))
                {
                    S = S.Remove(0, 1);
                }
            }
            else
            {
                // For other components, '-', '.', '>', '[' and ']' are removed from the object
                // name. For example, "Panel1.Items[0]" gives "Panel1Items0".
                S = Designer.GetObjectName(GetComponent(0));
                // The loop walks backwards, so removing a character never shifts indexes that are
                // still to be visited. A null name gives no iterations and is then rejected below.
                for (I = S?.Length ?? 0; I >= 1; -- I)
                {
                    char C = S[I - 1];
                    if (((C >= '-') && (C < '/')) || (C == '>') || (C == '[') || (C == ']'))
                    {
                        S = S.Remove(I - 1, 1);
                    }
                }
            }
            if (string.IsNullOrEmpty(S))
            {
                throw new EPropertyError(DelphiSystem.LoadResString(typeof(DesignConst), "Elrevia.Vcl.Design.DesignConst:SCannotCreateName"));
            }
            // The event name is appended without its "On" prefix. For example, "Button1" with
            // OnClick gives "Button1Click".
            S += GetTrimmedEventName();
            return S;
        }
        
        /// <summary>
        /// Function TMethodProperty.GetTrimmedEventName
        /// </summary>
        /// <returns>
        /// Type is 'string'
        /// </returns>
        public string GetTrimmedEventName()
        {
            // A leading "On" is removed in any letter case, but only when the name has at least 2
            // characters. So "OnClick" and "onClick" give "Click", "Click" is unchanged, and a
            // name of exactly "On" becomes empty.
            string Result = GetName();
            if ((Result?.Length ?? 0) >= 2)
            {
                char LChar = Result[0];
                if ((LChar == 'O') || (LChar == 'o'))
                {
                    LChar = Result[1];
                    if ((LChar == 'N') || (LChar == 'n'))
                    {
                        Result = Result.Remove(0, 2);
                    }
                }
            }
            return Result;
        }

        /// <summary>
        /// Type static constructor
        /// </summary>
        static TMethodProperty()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DesignEditors).TypeHandle);
        }
        
        /// <summary>
        /// Constructor TMethodProperty.Create
        /// </summary>
        /// <param name="ADesigner">
        /// Type is 'IDesigner'
        /// </param>
        /// <param name="APropCount">
        /// Type is 'int'
        /// </param>
        public TMethodProperty([In] IDesigner ADesigner, int APropCount): base(ADesigner, APropCount)
        {
        }

        /// <summary>
        /// Procedure TMethodProperty.ChainExistingHandler
        /// </summary>
        /// <param name="d">
        /// Type is 'CurrentDesignerHolder'
        /// </param>
        /// <param name="Self">
        /// Type is 'TMethodProperty'
        /// </param>
        /// <param name="MethodName">
        /// Type is 'string'
        /// </param>
        /// <param name="Method">
        /// Type is 'TMethod'
        /// </param>
        private static void ChainExistingHandler([In] ref CurrentDesignerHolder d, [In] TMethodProperty Self, [In] string MethodName, TMethod Method)
        {
            MarshalByRefObject LComponent = Self.GetComponent(0);
            if ((object)LComponent is Component)
            {
                Component LSource = (object)LComponent as Component;
                // Chaining is skipped when the edited component has no name or when the old
                // handler belongs to the designer root. It goes ahead only when the handler's
                // object is some other Component.
                if (!string.IsNullOrEmpty(TComponentHelper.get_Name(LSource)) && !object.Equals(Method.Data, d.CurDesigner.Root) && (Method.Data is Component))
                {
                    Component LTarget = Method.Data as Component;
                    // The old code is resolved to a method name on the target's class. If it has
                    // no name there, no chain call is generated.
                    string LTargetMethod = TObjectHelper.MethodName(TObjectHelper.ClassType(LTarget), Method.Code);
                    if (!string.IsNullOrEmpty(LTargetMethod))
                    {
                        ((IDesigner60)d.CurDesigner).ChainCall(MethodName, TComponentHelper.get_Name(LTarget), LTargetMethod, TypInfo.GetTypeData(Self.GetPropType()));
                    }
                }
            }
        }
    }
    
    /// <summary>
    /// Class TVariantProperty
    /// </summary>
    [TUnitName("Elrevia.Vcl.Design.DesignEditors")]
    public partial class TVariantProperty : TPropertyEditor
    {
        
        /// <summary>
        /// Function TVariantProperty.GetAttributes
        /// </summary>
        /// <returns>
        /// Type is 'TPropertyAttributes'
        /// </returns>
        public override TPropertyAttributes GetAttributes()
        {
            // The variant's type is exposed as a nested "Type" sub-property, which GetProperties
            // supplies.
            TPropertyAttributes Result = TPropertyAttributes.paSubProperties | TPropertyAttributes.paMultiSelect;
            return Result;
        }
        
        /// <summary>
        /// Function TVariantProperty.GetValue
        /// </summary>
        /// <returns>
        /// Type is 'string'
        /// </returns>
        public override string GetValue()
        {
            object Value = GetVarValue();
            string Result = ((ry(Value)));
            return Result;
        }
        
        /// <summary>
        /// Procedure TVariantProperty.SetValue
        /// </summary>
        /// <param name="Value">
        /// Type is 'string'
        /// </param>
        public override void SetValue([In] string Value)
        {
            // The current variant type is read before the value is replaced, so that text which
            // converts cleanly keeps the old type.
            int VarType = Variants.VarType(GetVarValue());
            object V = Value;
            if (string.IsNullOrEmpty(Value))
            {
                Variants.VarClear(ref V);
            }
            else if (0 == SysUtils.CompareText(Value, DelphiSystem.LoadResString(typeof(DesignConst), "Elrevia.Vcl.Design.DesignConst:SNull")))
            {
                V = Variants.Null();
            }
            else if (!TryConvertValue(ref V, VarType))
            {
                V = Value;
            }
            SetVarValue(V);
        }
        
        /// <summary>
        /// Procedure TVariantProperty.GetProperties
        /// </summary>
        /// <param name="Proc">
        /// Type is 'TGetPropProc'
        /// </param>
        public override void GetProperties(TGetPropProc Proc)
        {
            Proc(new VariantTypeProperty(this));
        }

        /// <summary>
        /// Type static constructor
        /// </summary>
        static TVariantProperty()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DesignEditors).TypeHandle);
        }
        
        /// <summary>
        /// Constructor TVariantProperty.Create
        /// </summary>
        /// <param name="ADesigner">
        /// Type is 'IDesigner'
        /// </param>
        /// <param name="APropCount">
        /// Type is 'int'
        /// </param>
        public TVariantProperty([In] IDesigner ADesigner, int APropCount): base(ADesigner, APropCount)
        {
        }

        /// <summary>
        /// Function TVariantProperty.TryConvertValue
        /// </summary>
        /// <param name="Value">
        /// Type is 'Variant'
        /// </param>
        /// <param name="NewType">
        /// Type is 'int'
        /// </param>
        /// <returns>
        /// Type is 'bool'
        /// </returns>
        private static bool TryConvertValue([Variant] ref object Value, int NewType)
        {
            bool Result = true;
            // varCurrency needs the currency symbol in the text
            if (NewType == 6)
            {
                // A position greater than 0 means the currency symbol appears in the text. Without
                // it, no cast is attempted and the conversion fails.
                Result = SysUtils.AnsiPos(SysUtils.CurrencyString, Variants.VarToStr(Value)) > 0;
            }
            object LConverted = null;
            if (Result)
            {
                try
                {
                    // A cast that throws counts as a failed conversion. Value is then left
                    // unchanged.
                    Variants.VarCast(ref LConverted, Value, NewType);
                    // varDate accepts the conversion without a round-trip check
                    Result = (NewType == 7) || ((Variants.VarToStr(LConverted) ?? string.Empty) == (Variants.VarToStr(Value) ?? string.Empty));
                    if (Result)
                    {
                        Value = LConverted;
                    }
                }
                catch (Exception)
                {
                    Result = false;
                }
            }
            return Result;
        }
    }
    
    /// <summary>
    /// Class VariantTypeProperty
    /// </summary>
    internal class VariantTypeProperty : TNestedProperty
    {
        
        /// <summary>
        /// Function VariantTypeProperty.AllEqual
        /// </summary>
        /// <returns>
        /// Type is 'bool'
        /// </returns>
        public override bool AllEqual()
        {
            // Only the variant types are compared, not the values. A single selection always
            // counts as equal.
            int I;
            object V;
            bool Result = false;
            if (PropCount > 1)
            {
                V = GetVarValue();
                for (I = 1; I <= PropCount - 1; ++ I)
                {
                    if (Variants.VarType(V) != Variants.VarType(GetVarValueAt(I)))
                    {
                        return Result;
                    }
                }
            }
            Result = true;
            return Result;
        }
        
        /// <summary>
        /// Function VariantTypeProperty.GetAttributes
        /// </summary>
        /// <returns>
        /// Type is 'TPropertyAttributes'
        /// </returns>
        public override TPropertyAttributes GetAttributes()
        {
            TPropertyAttributes Result = TPropertyAttributes.paValueList | TPropertyAttributes.paMultiSelect | TPropertyAttributes.paSortList;
            return Result;
        }
        
        /// <summary>
        /// Function VariantTypeProperty.GetName
        /// </summary>
        /// <returns>
        /// Type is 'string'
        /// </returns>
        public override string GetName()
        {
            // This fixed name is the label of the sub-property that appears under the variant
            // property.
            string Result = "Type";
            return Result;
        }
        
        /// <summary>
        /// Function VariantTypeProperty.GetValue
        /// </summary>
        /// <returns>
        /// Type is 'string'
        /// </returns>
        public override string GetValue()
        {
            string Result;
            // Only the low 12 bits of the type code are kept, so any flag bits above them are
            // ignored. For example, 0x200C & 4095 gives 12.
            int V = (Variants.VarType(GetVarValue()) & 4095);
            switch (V)
            {
                case 0:
                case 1:
                case 2:
                case 3:
                case 4:
                case 5:
                case 6:
                case 7:
                case 9:
                case 10:
                case 11:
                case 12:
                case 13:
                case 14:
                case 15:
                case 16:
                case 17:
                case 18:
                case 19:
                case 20:
                    // Codes 0 to 20, except 8, are named from VarTypeNames. Code 8 is shown as
                    // SString, and any other code is shown as SUnknown.
                    Result = DesignEditors.VarTypeNames[V];
                    break;
                case 8:
                    Result = DelphiSystem.LoadResString(typeof(DesignConst), "Elrevia.Vcl.Design.DesignConst:SString");
                    break;
                default:
                    Result = DelphiSystem.LoadResString(typeof(DesignConst), "Elrevia.Vcl.Design.DesignConst:SUnknown");
                    break;
            }
            return Result;
        }
        
        /// <summary>
        /// Procedure VariantTypeProperty.GetValues
        /// </summary>
        /// <param name="Proc">
        /// Type is 'TGetStrProc'
        /// </param>
        public override void GetValues(TGetStrProc Proc)
        {
            int I;
            for (I = 0; I <= 20; ++ I)
            {
                // Empty table entries are left out, and SString is added at the end. paSortList
                // sorts the list anyway.
                if (!string.IsNullOrEmpty(DesignEditors.VarTypeNames[I]))
                {
                    Proc(DesignEditors.VarTypeNames[I]);
                }
            }
            Proc(DelphiSystem.LoadResString(typeof(DesignConst), "Elrevia.Vcl.Design.DesignConst:SString"));
        }
        
        /// <summary>
        /// Procedure VariantTypeProperty.SetValue
        /// </summary>
        /// <param name="Value">
        /// Type is 'string'
        /// </param>
        public override void SetValue([In] string Value)
        {
            ValueHolder d;
            d.Value = Value;
            int NewType;
            object V = GetVarValue();
            NewType = FindVarType(ref d);
            // A type name that is neither in the table nor SString is rejected with an exception.
            if (NewType == -1)
            {
                throw new Exception(DelphiSystem.LoadResString(typeof(DesignConst), "Elrevia.Vcl.Design.DesignConst:SUnknownType"));
            }
            switch (NewType)
            {
                // Code 0 clears the value and code 1 sets Null. Every other code is cast from the
                // current value.
                case 0:
                    Variants.VarClear(ref V);
                    break;
                case 1:
                    V = Variants.Null();
                    break;
                default:
                    try
                    {
                        // The cast keeps the current value where it can, for example turning the
                        // string "5" into the integer 5.
                        Variants.VarCast(ref V, V, NewType);
                    }
                    catch (Exception)
                    {
                        // If the current value cannot be cast to the new type, it is cleared and
                        // the empty variant is cast instead. If that second cast also throws, the
                        // exception reaches the caller.
                        Variants.VarClear(ref V);
                        Variants.VarCast(ref V, V, NewType);
                    }
                    break;
            }
            SetVarValue(V);
        }

        /// <summary>
        /// Type static constructor
        /// </summary>
        static VariantTypeProperty()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DesignEditors).TypeHandle);
        }
        
        /// <summary>
        /// Constructor VariantTypeProperty.Create
        /// </summary>
        /// <param name="Parent">
        /// Type is 'TPropertyEditor'
        /// </param>
        public VariantTypeProperty(TPropertyEditor Parent): base(Parent)
        {
        }

        /// <summary>
        /// Function VariantTypeProperty.FindVarType
        /// </summary>
        /// <param name="d">
        /// Type is 'ValueHolder'
        /// </param>
        /// <returns>
        /// Type is 'int'
        /// </returns>
        private static int FindVarType([In] ref ValueHolder d)
        {
            int I;
            int Result = -1;
            for (I = 0; I <= 20; ++ I)
            {
                // Names are matched exactly and case-sensitively, and the first matching index
                // wins.
                if ((DesignEditors.VarTypeNames[I] ?? string.Empty) == (d.Value ?? string.Empty))
                {
                    Result = I;
                    break;
                }
            }
            // SString maps to code 8 only when no table entry matched first.
            if ((Result == -1) && ((d.Value ?? string.Empty) == (DelphiSystem.LoadResString(typeof(DesignConst), "Elrevia.Vcl.Design.DesignConst:SString") ?? string.Empty)))
            {
                Result = 8;
            }
            return Result;
        }
    }
    
    /// <summary>
    /// Class TInterfaceProperty
    /// </summary>
    [TUnitName("Elrevia.Vcl.Design.DesignEditors")]
    public class TInterfaceProperty : TComponentProperty
    {
        /// <summary>
        /// This field is set only for the duration of GetValues.
        /// </summary>
        internal TGetStrProc FGetValuesStrProc;
        
        /// <summary>
        /// Procedure TInterfaceProperty.ReceiveComponentNames
        /// </summary>
        protected internal void ReceiveComponentNames([In] string S)
        {
            Component LComponent;
            Type LInterfaceType;
            Type LIntfInfo = null;
            LComponent = Designer.GetComponent(S);
            LInterfaceType = GetPropType();
            // A name is dropped when there is no callback, the name resolves to no component, or
            // the property has no type.
            if ((FGetValuesStrProc as object) != null && (LComponent as object) != null && ((LInterfaceType as object) != null))
            {
                // The interface is looked up on the component's type by its simple name.
                LIntfInfo = LComponent.GetType().GetInterface(LInterfaceType.Name);
            }
            if ((LIntfInfo as object) != null)
            {
                FGetValuesStrProc(S);
            }
        }
        
        /// <summary>
        /// Function TInterfaceProperty.GetComponent
        /// </summary>
        /// <returns>
        /// Type is 'TComponent'
        /// </returns>
        protected internal Component GetComponent([In] [IInterface] object AInterface)
        {
            // An interface value that is not a Component gives null.
            Component Result = ((AInterface as Component));
            return Result;
        }
        
        /// <summary>
        /// Function TInterfaceProperty.GetComponentReference
        /// </summary>
        /// <returns>
        /// Type is 'TComponent'
        /// </returns>
        protected internal override Component GetComponentReference()
        {
            Component Result = GetComponent(GetIntfValue());
            return Result;
        }
        
        /// <summary>
        /// Function TInterfaceProperty.GetSelections
        /// </summary>
        /// <returns>
        /// Type is 'IDesignerSelections'
        /// </returns>
        protected internal override IDesignerSelections GetSelections()
        {
            int I;
            IDesignerSelections Result = null;
            // A selection list is built only for a non-null value shared by all selected
            // components. Otherwise the result is null.
            if ((GetIntfValue() != null) && AllEqual())
            {
                Result = new TDesignerSelections();
                for (I = 0; I <= PropCount - 1; ++ I)
                {
                    Result.Add(GetComponent(GetIntfValueAt(I)));
                }
            }
            return Result;
        }
        
        /// <summary>
        /// Function TInterfaceProperty.AllEqual
        /// </summary>
        /// <returns>
        /// Type is 'bool'
        /// </returns>
        public override bool AllEqual()
        {
            int I;
            bool Result = false;
            object V = GetIntfValue();
            if (PropCount > 1)
            {
                for (I = 1; I <= PropCount - 1; ++ I)
                {
                    if (GetIntfValueAt(I) != V)
                    {
                        return Result;
                    }
                }
            }
            // Even when every selected value is the same, the result is true only if the
            // referenced component's root designer supports IDesigner. So a single selection can
            // still report unequal.
            IDesignerNotify LRootDesigner = Classes.FindRootDesigner(GetComponent(V));
            Result = SysUtils.Supports(LRootDesigner, typeof(IDesigner).TypeHandle);
            return Result;
        }
        
        /// <summary>
        /// Procedure TInterfaceProperty.GetValues
        /// </summary>
        /// <param name="Proc">
        /// Type is 'TGetStrProc'
        /// </param>
        public override void GetValues(TGetStrProc Proc)
        {
            FGetValuesStrProc = Proc;
            try {
                // Every Component name is enumerated here, and ReceiveComponentNames passes on
                // only those that implement the property's interface.
                Designer.GetComponentNames(TypInfo.GetTypeData(typeof(System.ComponentModel.Component)), new TGetStrProc(ReceiveComponentNames));
            } finally {
                // The callback is cleared even if enumeration throws, so any later call to
                // ReceiveComponentNames passes nothing on.
                FGetValuesStrProc = null;
            }
        }
        
        /// <summary>
        /// Procedure TInterfaceProperty.SetValue
        /// </summary>
        /// <param name="Value">
        /// Type is 'string'
        /// </param>
        public override void SetValue([In] string Value)
        {
            Component LComponent = null;
            // Empty text clears the property to null. Non-empty text must name an existing
            // component that implements the interface, or EPropertyError is raised.
            if (!string.IsNullOrEmpty(Value))
            {
                LComponent = Designer.GetComponent(Value);
                Type LInterfaceType = GetPropType();
                if ((LComponent as object) != null && ((LInterfaceType as object) != null))
                {
                    // A component that does not implement the interface is rejected, and the
                    // property keeps its old value.
                    if (LComponent.GetType().GetInterface(LInterfaceType.Name) == null)
                    {
                        throw new EPropertyError(DelphiSystem.LoadResString(typeof(RTLConsts), "Elrevia.Vcl.RTLConsts:SInvalidPropertyValue"));
                    }
                }
                else
                {
                    // An unknown component name, or a property without a type, is rejected in the
                    // same way as a component that lacks the interface.
                    throw new EPropertyError(DelphiSystem.LoadResString(typeof(RTLConsts), "Elrevia.Vcl.RTLConsts:SInvalidPropertyValue"));
                }
            }
            SetIntfValue(LComponent);
        }

        /// <summary>
        /// Type static constructor
        /// </summary>
        static TInterfaceProperty()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DesignEditors).TypeHandle);
        }
        
        /// <summary>
        /// Constructor TInterfaceProperty.Create
        /// </summary>
        /// <param name="ADesigner">
        /// Type is 'IDesigner'
        /// </param>
        /// <param name="APropCount">
        /// Type is 'int'
        /// </param>
        public TInterfaceProperty([In] IDesigner ADesigner, int APropCount): base(ADesigner, APropCount)
        {
        }
    }
}
