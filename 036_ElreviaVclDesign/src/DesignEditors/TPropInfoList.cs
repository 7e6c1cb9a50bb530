/*
 * Holds the properties of a class that match a type-kind filter, plus a parallel cache of the
 * editor class for each. FList holds the MemberInfo entries. FEditList holds editor classes at the
 * same indexes, filled lazily by GetEditorClass or all at once by InitEdClasses. Delete removes
 * from both lists so the indexes stay aligned. Intersect uses Contains to drop every property not
 * also found in another list, which reduces this list to the properties both share.
 */
namespace Elrevia.Vcl.Design.DesignEditors
{
    using System;
    using System.ComponentModel;
    using System.Reflection;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Resources;
    using Elrevia.Delphi;
    using Elrevia.Delphi.System;
    using Elrevia.Vcl.Controls;
    using Elrevia.Vcl.Classes;
    using Elrevia.Vcl.TypInfo;
    using Elrevia.Vcl.Forms;
    using Elrevia.Vcl.SysUtils;
    using Elrevia.Vcl.Messages;
    using Elrevia.Vcl.Types;
    using Elrevia.Vcl.Graphics;
    using Elrevia.Vcl.Buttons;
    using Elrevia.Vcl.MaskUtils;
    using Elrevia.Vcl.Dialogs;
    using Elrevia.Vcl.Mask;
    using Elrevia.Vcl.Menus;
    using Elrevia.Vcl.StdCtrls;
    using Elrevia.Vcl.Consts;
    using Elrevia.Vcl.Design.DesignIntf;
    
    internal partial class TPropInfoList
    {
        /// <summary>
        /// Property entries, in the order GetPropList returned them.
        /// </summary>
        internal ArrayList FList;
        
        /// <summary>
        /// Editor class for the FList entry at the same index; null means not yet resolved.
        /// </summary>
        internal ArrayList FEditList;
        
        /// <summary>
        /// There is no bounds check here, so an out-of-range index throws from ArrayList.
        /// </summary>
        internal MemberInfo Get(int Index)
        {
            MemberInfo Result = null;
            Result = this.FList[Index] as MemberInfo;
            return Result;
        }
        
        internal int GetCount()
        {
            int Result = 0;
            Result = this.FList.Count;
            return Result;
        }
        
        /// <summary>
        /// FEditList starts with one null per property, so its length matches FList before any
        /// editor is looked up.
        /// </summary>
        public TPropInfoList(MarshalByRefObject Instance, TTypeKinds Filter)
        {
            Array pl = Elrevia.Vcl.TypInfo.Unit.GetPropList(Elrevia.Delphi.TObjectHelper.ClassInfo(Elrevia.Delphi.TObjectHelper.ClassType(Instance)), Filter, true);
            this.FList = new ArrayList(pl as System.Collections.ICollection);
            this.FEditList = new ArrayList(new object[this.FList.Count]);
        }
        
        /// <summary>
        /// ArrayList.Clone is shallow. The copy gets its own lists, so deletions do not affect the
        /// source, but the entries themselves are shared.
        /// </summary>
        public TPropInfoList(TPropInfoList APropInfoList)
        {
            this.FList = (ArrayList)APropInfoList.FList.Clone();
            this.FEditList = (ArrayList)APropInfoList.FEditList.Clone();
        }

        /// <summary>
        /// Matches on equal property type plus name ignoring case, so "Caption" and "caption" of
        /// the same type count as one property. The search is linear in Count.
        /// </summary>
        public bool Contains(MemberInfo P)
        {
            MemberInfo TestProp = null;
            for (int I = 0; I < this.Count; I++)
            {
                TestProp = this.FList[I] as MemberInfo;
                if (object.Equals(Elrevia.Vcl.TypInfo.TPropInfoHelper.PropType(TestProp), Elrevia.Vcl.TypInfo.TPropInfoHelper.PropType(P)) && Elrevia.Vcl.Units.SysUtils.CompareText(TestProp.Name, P.Name) == 0) 
                {
                    return true;
                }
            }
            return false;
        }
        
        public void Delete(int Index)
        {
            this.FList.RemoveAt(Index);
            this.FEditList.RemoveAt(Index);
        }
        
        /// <summary>
        /// Returns the cached editor class, looking it up through Unit.GetEditorClass on first use
        /// and storing the result. A lookup that yields null leaves the slot empty, so it repeats
        /// next time.
        /// </summary>
        public Elrevia.Vcl.Design.DesignIntf.TBasePropertyEditor.bt GetEditorClass(int Index, MarshalByRefObject Obj)
        {
            Elrevia.Vcl.Design.DesignIntf.TBasePropertyEditor.bt Result = null;
            Result = this.FEditList[Index] as Elrevia.Vcl.Design.DesignIntf.TBasePropertyEditor.bt;
            if (Result == null) 
            {
                Result = Unit.GetEditorClass(this[Index], Obj);
                this.FEditList[Index] = Result;
            }
            return Result;
        }
        
        /// <summary>
        /// Resolves the editor class for every entry still null, using Obj for each lookup.
        /// </summary>
        public void InitEdClasses(MarshalByRefObject Obj)
        {
            for (int I = 0; I < this.Count; I++)
            {
                if (this.FEditList[I] == null) 
                {
                    this.FEditList[I] = Unit.GetEditorClass(this[I], Obj);
                }
            }
        }
        
        /// <summary>
        /// Keeps only the entries that List also contains. Walking from the end lets Delete shift
        /// later items without skipping any: with entries A, B, C and List holding only B, C is
        /// removed and then A, leaving B.
        /// </summary>
        public void Intersect(Elrevia.Vcl.Design.DesignEditors.TPropInfoList List)
        {
            for (int I = this.Count - 1; I >= 0; I--)
            {
                if (!List.Contains(this.FList[I] as MemberInfo)) 
                {
                    this.Delete(I);
                }
            }
        }
        
        [Browsable(false)]
        public int Count
        {
            get
            {
                return this.GetCount();
            }
        }
        
        [System.Runtime.CompilerServices.IndexerName("Items")]
        [Browsable(false)]
        public MemberInfo this[int Index]
        {
            get
            {
                return this.Get(Index);
            }
        }
        
        /// <summary>
        /// These members forward to TObjectHelper, giving the class the class-reference, naming and
        /// dispatch helpers of the Delphi object model.
        /// </summary>
        public void Free()
        {
            Elrevia.Delphi.TObjectHelper.Free(this);
        }
        
        public Elrevia.Delphi.ClassReference ClassType()
        {
            Elrevia.Delphi.ClassReference Result;
            Result = Elrevia.Delphi.TObjectHelper.ClassType(this);
            return Result;
        }
        
        public static string ClassName(Elrevia.Delphi.ClassReference Self)
        {
            string Result;
            Result = Elrevia.Delphi.TObjectHelper.ClassName(Self);
            return Result;
        }
        
        public static bool ClassNameIs(Elrevia.Delphi.ClassReference Self, string Name)
        {
            bool Result;
            Result = Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
            return Result;
        }
        
        public static Elrevia.Delphi.ClassReference ClassParent(Elrevia.Delphi.ClassReference Self)
        {
            Elrevia.Delphi.ClassReference Result;
            Result = Elrevia.Delphi.TObjectHelper.ClassParent(Self);
            return Result;
        }
        
        public static System.Type ClassInfo(Elrevia.Delphi.ClassReference Self)
        {
            System.Type Result;
            Result = Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
            return Result;
        }
        
        public static bool InheritsFrom(Elrevia.Delphi.ClassReference Self, Elrevia.Delphi.ClassReference AClass)
        {
            bool Result;
            Result = Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
            return Result;
        }
        
        public static MemberInfo MethodAddress(Elrevia.Delphi.ClassReference Self, string AName)
        {
            MemberInfo Result;
            Result = Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
            return Result;
        }
        
        public static string MethodName(Elrevia.Delphi.ClassReference Self, MemberInfo ACode)
        {
            string Result;
            Result = Elrevia.Delphi.TObjectHelper.MethodName(Self, ACode);
            return Result;
        }
        
        public object FieldAddress(string AName)
        {
            return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
        }
        
        public void Dispatch(ref object Message)
        {
            Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
        }
        
        /// <summary>
        /// Forces Unit's static constructor to run before this type is used.
        /// </summary>
        static TPropInfoList()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
        
        /// <summary>
        /// Leaves FList and FEditList null. They must be assigned before Count, the indexer or any
        /// list operation is used.
        /// </summary>
        public TPropInfoList()
        {
        }
    }
}
