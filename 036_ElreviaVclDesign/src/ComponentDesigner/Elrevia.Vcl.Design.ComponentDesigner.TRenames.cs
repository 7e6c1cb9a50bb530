/*
 * Keeps an ordered list of source-to-target name pairs and maps a name through it. Callers build
 * the list with Add, then pass names to Rename. Rename rewrites a name in place when a matching
 * Source is found and leaves it untouched otherwise. TRenames frees its TRenameItem entries on
 * Dispose, so items read through the indexer stay valid only until then.
 */
namespace Elrevia.Vcl.Design.ComponentDesigner {
    using Elrevia.Delphi;
    using Elrevia.Delphi.System;
    using Elrevia.Vcl;
    using Elrevia.Vcl.Classes;
    using Elrevia.Vcl.SysUtils;
    using System;
    using System.ComponentModel;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    public partial class TRenames : IDisposable {
        
        /// <summary>
        /// Add is the only member here that inserts, and it always inserts a TRenameItem; GetItem
        /// casts each entry back on that basis.
        /// </summary>
        internal TList FList;
        
        protected internal bool Disposed_;
        
        internal int GetCount() {
            return this.FList.Count;
        }
        
        internal TRenameItem GetItem(int Index) {
            return ((TRenameItem)(this.FList[Index]));
        }
        
        public TRenames() {
            this.FList = new TList();
        }
        
        /// <summary>
        /// Frees each item with the same counted loop that Rename uses, then frees the list.
        /// Disposed_ keeps a repeated call from freeing twice.
        /// </summary>
        public virtual void Dispose() {
            if ((this.Disposed_ == false)) {
                int First = 0;
                int Last = (this.Count - 1);
                int I = First;
                if ((Last >= I)) {
                    Last = (Last + 1);
                    do {
                        this[I].Free();
                        I = (I + 1);
                    }
                    while ((I != Last));
                }
                this.FList.Free();
                this.Disposed_ = true;
            }
        }
        
        /// <summary>
        /// There is no check for an existing Source, so adding the same Source twice keeps both,
        /// and Rename only ever uses the first.
        /// </summary>
        public void Add(string Source, string Target) {
            this.FList.Add(new TRenameItem(Source, Target));
        }
        
        /// <summary>
        /// Scans from the first item and stops at the first Source that CompareText reports equal
        /// to Name, so earlier pairs take precedence. Renames are applied once, not chained: with
        /// pairs A to B and B to C, passing A yields B, not C. With no match, or an empty list,
        /// Name keeps its value.
        /// </summary>
        public void Rename(ref string Name) {
            int First = 0;
            int I;
            int Last = (this.Count - 1);
            I = First;
            if ((Last >= I)) {
                Last = (Last + 1);
                do {
                    if ((Elrevia.Vcl.Units.SysUtils.CompareText(this[I].Source, Name) == 0)) {
                        // Replaces the caller's variable through ref; the break stops later pairs
                        // from rewriting the new value.
                        Name = this[I].Target;
                        break;
                    }
                    I = (I + 1);
                }
                while ((I != Last));
            }
        }
        
        [Browsable(false)]
        public int Count {
            get {
                return this.GetCount();
            }
        }
        
        [Browsable(false)]
        [IndexerName("Items")]
        public TRenameItem this[int Index] {
            get {
                return this.GetItem(Index);
            }
        }
        
        public void Free() {
            TObjectHelper.Free(this);
        }
        
        [return: TAliasType(typeof(TClass))]
        public System.Type ClassType() {
            return this.ClassTypeIgnoringDisposed();
        }
        
        public static string ClassName(Meta Self) {
            return Self.ClassNameIgnoringDisposed();
        }
        
        public static bool ClassNameIs(Meta Self, [In()] string Name) {
            return Self.ClassNameIsIgnoringDisposed(Name);
        }
        
        [return: TAliasType(typeof(TClass))]
        public static System.Type ClassParent(Meta Self) {
            return Self.ClassParentIgnoringDisposed();
        }
        
        public static System.Type ClassInfo(Meta Self) {
            return Self.ClassInfoIgnoringDisposed();
        }
        
        public static bool InheritsFrom(Meta Self, System.Type AClass) {
            return Self.InheritsFromIgnoringDisposed(AClass);
        }
        
        public static MemberInfo MethodAddress(Meta Self, [In()] string AName) {
            return Self.MethodAddressIgnoringDisposed(AName);
        }
        
        public static string MethodName(Meta Self, MemberInfo ACode) {
            return Self.MethodNameIgnoringDisposed(ACode);
        }
        
        public object FieldAddress([In()] string AName) {
            return TObjectHelper.FieldAddress(this, AName);
        }
        
        public void Dispatch(ref object Message) {
            TObjectHelper.Dispatch(this, ref Message);
        }
    }
    
    public partial class TRenameItem {
        
        /// <summary>
        /// Name to look for; Rename matches it with CompareText.
        /// </summary>
        public string Source;
        
        /// <summary>
        /// Name written back to the caller when Source matches.
        /// </summary>
        public string Target;
        
        /// <summary>
        /// Stores both strings as given; neither is checked for null or empty.
        /// </summary>
        public TRenameItem([In()] string ASource, [In()] string ATarget) {
            this.Source = ASource;
            this.Target = ATarget;
        }
        
        public void Free() {
            TObjectHelper.Free(this);
        }
        
        [return: TAliasType(typeof(TClass))]
        public System.Type ClassType() {
            return this.ClassTypeIgnoringDisposed();
        }
        
        public static string ClassName(Meta Self) {
            return Self.ClassNameIgnoringDisposed();
        }
        
        public static bool ClassNameIs(Meta Self, [In()] string Name) {
            return Self.ClassNameIsIgnoringDisposed(Name);
        }
        
        [return: TAliasType(typeof(TClass))]
        public static System.Type ClassParent(Meta Self) {
            return Self.ClassParentIgnoringDisposed();
        }
        
        public static System.Type ClassInfo(Meta Self) {
            return Self.ClassInfoIgnoringDisposed();
        }
        
        public static bool InheritsFrom(Meta Self, System.Type AClass) {
            return Self.InheritsFromIgnoringDisposed(AClass);
        }
        
        public static MemberInfo MethodAddress(Meta Self, [In()] string AName) {
            return Self.MethodAddressIgnoringDisposed(AName);
        }
        
        public static string MethodName(Meta Self, MemberInfo ACode) {
            return Self.MethodNameIgnoringDisposed(ACode);
        }
        
        public object FieldAddress([In()] string AName) {
            return TObjectHelper.FieldAddress(this, AName);
        }
        
        public void Dispatch(ref object Message) {
            TObjectHelper.Dispatch(this, ref Message);
        }
    }
}
