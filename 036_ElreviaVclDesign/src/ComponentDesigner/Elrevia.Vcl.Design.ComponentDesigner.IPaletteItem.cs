/*
 * Wraps a component class so a designer palette entry can create instances of it. It also carries
 * the object-style helper members shared by the other designer classes. The constructor only
 * stores the class, and CreateComponent instantiates it on demand, so no component exists until a
 * creation is requested. The remaining members forward either to TObjectHelper on this instance or
 * to the IgnoringDisposed helpers on a Meta value.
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
    
    
    internal partial class TClassPaletteItem : IInternalPaletteItem {
        
        /// <summary>
        /// The class is kept as given. Nothing here checks that it is a component class, so a wrong
        /// type shows up only when CreateComponent runs.
        /// </summary>
        public TClassPaletteItem([TAliasType(typeof(TComponentClass))] System.Type AComponentClass) {
            this.FComponentClass = AComponentClass;
        }
        
        /// <summary>
        /// Only Owner reaches the new instance. Parent, Module and Rect are accepted but unused, so
        /// placement and parenting are left to whoever receives the result.
        /// </summary>
        public System.ComponentModel.Component CreateComponent([In()] System.ComponentModel.Component Owner, [In()] System.ComponentModel.Component Parent, [In()] IDesignerModule Module, [In()] Elrevia.Vcl.Types.TRect Rect) {
            return Elrevia.Vcl.Classes.TComponentHelper.CreateInstance((ClassReference)this.FComponentClass, Owner);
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
