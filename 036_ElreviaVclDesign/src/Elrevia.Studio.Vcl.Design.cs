/*
 * Defines the abstract base for objects that receive a component and a container through
 * Initialize, and that keep the designer given at construction for subclasses to reach through
 * Designer. A caller constructs a concrete subclass with a designer, then calls Initialize. The
 * class itself defines no work beyond holding the designer. The remaining members are
 * TObject-style helpers forwarding to TObjectHelper. Instance members act on this object, and
 * static class-level members act on a BaseComponentGuidelinesFactory passed as Self and cast to
 * ClassReference. A static constructor forces DesignIntf initialization first.
 */
namespace Elrevia.Vcl.Design {
    using System.ComponentModel;
    using Elrevia.Delphi;
    using System;
    using System.Windows.Forms;
    using System.Reflection;
    using Elrevia.Vcl;
    using Elrevia.Vcl.Design.Designnotification;
    using Elrevia.Vcl.Design.DesignWindows;
    using Elrevia.Vcl.Design.Designintf;
    using Elrevia.Vcl.Design.Simpleintfs;
    using Microsoft.Win32;
    using System.Runtime.InteropServices;

    [
        Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Design.DesignIntf")
    ]
    public abstract partial class TBaseComponentGuidelines {
        
        /// <summary>
        /// Set only by the constructor here; it is internal, so code in the same assembly can reach
        /// it directly instead of through Designer.
        /// </summary>
        internal IDesigner hostDesigner;

        /// <summary>
        /// Stores the designer without a null check, so Designer can later return null if null was
        /// passed.
        /// </summary>
        public TBaseComponentGuidelines([In] IDesigner ADesigner) {
            this.hostDesigner = ADesigner;
        }

        /// <summary>
        /// Kept out of property browsers by Browsable(false); it has no setter, so the designer
        /// changes only through the internal field.
        /// </summary>
        [Browsable(false)]
        public IDesigner Designer {
            get {
                IDesigner result = this.hostDesigner;
                return result;
            }// get

        }// Designer


        /// <summary>
        /// Abstract, so every concrete subclass must define how the component and container are
        /// handled. Both arguments are typed as System.ComponentModel.Component.
        /// </summary>
        public abstract void Initialize(System.ComponentModel.Component AComponent, System.ComponentModel.Component AContainer);


        public void Free() {
            TObjectHelper.Free(this);
        }


        /// <summary>
        /// Reports the runtime class of this object, which is the concrete subclass rather than
        /// this abstract base.
        /// </summary>
        [return: Elrevia.Delphi.TAliasTypeAttribute(typeof(ClassReference))]
        public ClassReference ClassType() {
            ClassReference result = TObjectHelper.ClassType(this);
            return result;
        }

        
        [Elrevia.Delphi.TMethodAttribute(TMethodKind.Class)]
        public static String ClassName(BaseComponentGuidelinesFactory Self) {
            String result = TObjectHelper.ClassName(((ClassReference)(Self)));
            return result;
        }

        
        /// <summary>
        /// Casts Self to ClassReference and compares that class's name with Name through
        /// TObjectHelper.ClassNameIs.
        /// </summary>
        [Elrevia.Delphi.TMethodAttribute(TMethodKind.Class)]
        public static Boolean ClassNameIs(BaseComponentGuidelinesFactory Self, [In()] String Name) {
            Boolean result = TObjectHelper.ClassNameIs(((ClassReference)(Self)), Name);
            return result;
        }

        
        [Elrevia.Delphi.TMethodAttribute(TMethodKind.Class)]
        [return: Elrevia.Delphi.TAliasTypeAttribute(typeof(ClassReference))]
        public static ClassReference ClassParent(BaseComponentGuidelinesFactory Self) {
            ClassReference result = TObjectHelper.ClassParent(((ClassReference)(Self)));
            return result;
        }

        
        [Elrevia.Delphi.TMethodAttribute(TMethodKind.Class)]
        public static Type ClassInfo(BaseComponentGuidelinesFactory Self) {
            Type result = TObjectHelper.ClassInfo(((ClassReference)(Self)));
            return result;
        }

        
        [Elrevia.Delphi.TMethodAttribute(TMethodKind.Class)]
        public static Boolean InheritsFrom(BaseComponentGuidelinesFactory Self, ClassReference AClass) {
            Boolean result = TObjectHelper.InheritsFrom(((ClassReference)(Self)), AClass);
            return result;
        }

        
        [Elrevia.Delphi.TMethodAttribute(TMethodKind.Class)]
        public static MemberInfo MethodAddress(BaseComponentGuidelinesFactory Self, [In()] String AName) {
            MemberInfo result = TObjectHelper.MethodAddress(((ClassReference)(Self)), AName);
            return result;
        }

        
        [Elrevia.Delphi.TMethodAttribute(TMethodKind.Class)]
        public static String MethodName(BaseComponentGuidelinesFactory Self, MemberInfo ACode) {
            String result = TObjectHelper.MethodName(((ClassReference)(Self)), ACode);
            return result;
        }

        
        /// <summary>
        /// Resolves the named field on this instance through TObjectHelper.
        /// </summary>
        public object FieldAddress([In()] String AName) {
            object result = TObjectHelper.FieldAddress(this, AName);
            return result;
        }

        
        public void Dispatch(ref object Message) {
            TObjectHelper.Dispatch(this, ref Message);
        }


        /// <summary>
        /// Forces the DesignIntf type initializer to run before this class is first used, matching
        /// the other design-time base types.
        /// </summary>
        static TBaseComponentGuidelines() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.DesignIntf).TypeHandle);
        }
    }
}
