namespace Elrevia.Vcl.Design {
    using System;
    using Elrevia.Delphi;
    using Elrevia.Vcl;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using Elrevia.Studio.ToolsAPI;
    using System.Reflection;
    
    
    internal partial class ComponentPaletteItem : IInternalPaletteItem {
        
        /// <summary>
        /// A palette entry that creates components of one class. The class reference is stored as
        /// given, and CreateComponent uses it for every component it makes.
        /// </summary>
        public ComponentPaletteItem([TAliasTypeAttribute(typeof(ClassReference))] ClassReference AComponentClass) : 
                base() {
            FComponentClass = AComponentClass;
        }
        
        /// Parameter:
        ///   Owner: Component
        ///   Parent: Component
        ///   Module: IDesignerModule
        ///   Rect: TRect
        /// Return Type: Component
        public Component CreateComponent([In()] Component Owner, [In()] Component Parent, [In()] IDesignerModule Module, [In()] TRect Rect) {
            Component Result_ = default(Component);
            // Only the class and Owner are used. Parent, Module and Rect have no effect on the new
            // component, which is created with Owner as its owner.
            Result_ = TComponentHelper.Create(FComponentClass, Owner);
            return Result_;
        }
        
        public void Free() {
            TObjectHelper.Free(this);
        }
        
        /// Return Type: ClassReference
        [return: TAliasTypeAttribute(typeof(ClassReference))]
        public ClassReference ClassType() {
            return TObjectHelper.ClassType(this);
        }
        
        /// This member is inherited from TObject.
        /// Parameter:
        ///   Self: ComponentPaletteItem
        /// Return Type: string
        [TMethodAttribute(4u)]
        public static string ClassName(ComponentPaletteItem.PaletteItemClassRef Self) {
            return TObjectHelper.ClassName(((ClassReference)(Self)));
        }
        
        /// This member is inherited from TObject.
        /// Parameter:
        ///   Self: ComponentPaletteItem
        ///   Name: string
        /// Return Type: bool
        [TMethodAttribute(4u)]
        public static bool ClassNameIs(ComponentPaletteItem.PaletteItemClassRef Self, [In()] string Name) {
            return TObjectHelper.ClassNameIs(((ClassReference)(Self)), Name);
        }
        
        /// This member is inherited from TObject.
        /// Parameter:
        ///   Self: ComponentPaletteItem
        /// Return Type: ClassReference
        [return: TAliasTypeAttribute(typeof(ClassReference))]
        [TMethodAttribute(4u)]
        public static ClassReference ClassParent(ComponentPaletteItem.PaletteItemClassRef Self) {
            return TObjectHelper.ClassParent(((ClassReference)(Self)));
        }
        
        /// This member is inherited from TObject.
        /// Parameter:
        ///   Self: ComponentPaletteItem
        /// Return Type: Type
        [TMethodAttribute(4u)]
        public static System.Type ClassInfo(ComponentPaletteItem.PaletteItemClassRef Self) {
            return TObjectHelper.ClassInfo(((ClassReference)(Self)));
        }
        
        /// This member is inherited from TObject.
        /// Parameter:
        ///   Self: ComponentPaletteItem
        ///   AClass: ClassReference
        /// Return Type: bool
        [TMethodAttribute(4u)]
        public static bool InheritsFrom(ComponentPaletteItem.PaletteItemClassRef Self, ClassReference AClass) {
            return TObjectHelper.InheritsFrom(((ClassReference)(Self)), AClass);
        }
        
        /// This member is inherited from TObject.
        /// Parameter:
        ///   Self: ComponentPaletteItem
        ///   AName: string
        /// Return Type: MemberInfo
        [TMethodAttribute(4u)]
        public static MemberInfo MethodAddress(ComponentPaletteItem.PaletteItemClassRef Self, [In()] string AName) {
            return TObjectHelper.MethodAddress(((ClassReference)(Self)), AName);
        }
        
        /// This member is inherited from TObject.
        /// Parameter:
        ///   Self: ComponentPaletteItem
        ///   ACode: MemberInfo
        /// Return Type: string
        [TMethodAttribute(4u)]
        public static string MethodName(ComponentPaletteItem.PaletteItemClassRef Self, MemberInfo ACode) {
            return TObjectHelper.MethodName(((ClassReference)(Self)), ACode);
        }
        
        /// This member is inherited from TObject.
        /// Parameter:
        ///   AName: string
        /// Return Type: object
        public object FieldAddress([In()] string AName) {
            return TObjectHelper.FieldAddress(this, AName);
        }
        
        /// This member is inherited from TObject.
        /// Parameter:
        ///   Message: object VAR
        public void Dispatch(ref object Message) {
            TObjectHelper.Dispatch(this, ref Message);
        }
        
        static ComponentPaletteItem() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.ComponentDesigner).TypeHandle);
        }
    }
    
    
    internal class ChildComponentList : TList {
        
        /// <summary>
        /// Appends without any null or duplicate check, so a child added twice appears twice.
        /// </summary>
        public void AddChild(Component Child) {
            Add(Child);
        }
        /// <summary>
        /// This is the same unit-initialization call as in the other types, so the
        /// ComponentDesigner unit is initialized before this list is first used.
        /// </summary>
        static ChildComponentList() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.ComponentDesigner).TypeHandle);
        }
    }
}
