/*
 * Defines the abstract base for drag handlers tied to a designer: a subclass implements DragOver,
 * which returns a Boolean for a target, source, position and TDragState, and DragDrop, which
 * handles the drop. The designer passed to the constructor is kept in hostDesigner and read back
 * through the Designer property. The other members are TObject-style helpers that forward to
 * TObjectHelper. Instance members act on this object, and static class-level members act on a
 * DragTargetFactory passed as Self and cast to ClassReference. A static constructor makes sure
 * DesignIntf is initialized first.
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
    public abstract partial class TDragTarget {
        
        /// <summary>
        /// Assigned only by the constructor here; it is internal, so code in the same assembly can
        /// read or replace it without going through Designer.
        /// </summary>
        internal IDesigner hostDesigner;

        /// <summary>
        /// No base implementation exists, so every concrete subclass must compute this Boolean from
        /// the target, source, coordinates and drag state it receives.
        /// </summary>
        public abstract Boolean DragOver(object Target, object Source, int X, int Y, TDragState State);

        /// <summary>
        /// Abstract like DragOver, so each concrete subclass must supply its own drop handling.
        /// </summary>
        public abstract void DragDrop(object Target, object Source, int X, int Y);

        /// <summary>
        /// Accepts the designer as given, including null, with no validation.
        /// </summary>
        public TDragTarget([In] IDesigner ADesigner) {
            this.hostDesigner = ADesigner;
        }

        /// <summary>
        /// Hidden from property browsers by Browsable(false); it is read-only and returns exactly
        /// what the constructor stored.
        /// </summary>
        [Browsable(false)]
        public IDesigner Designer {
            get {
                IDesigner result = this.hostDesigner;
                return result;
            }// get

        }// Designer


        public void Free() {
            TObjectHelper.Free(this);
        }


        [return: Elrevia.Delphi.TAliasTypeAttribute(typeof(ClassReference))]
        public ClassReference ClassType() {
            ClassReference result = TObjectHelper.ClassType(this);
            return result;
        }

        
        /// <summary>
        /// Self is cast to ClassReference, so whatever conversion DragTargetFactory provides
        /// decides which class's name is reported.
        /// </summary>
        [Elrevia.Delphi.TMethodAttribute(TMethodKind.Class)]
        public static String ClassName(DragTargetFactory Self) {
            String result = TObjectHelper.ClassName(((ClassReference)(Self)));
            return result;
        }

        
        [Elrevia.Delphi.TMethodAttribute(TMethodKind.Class)]
        public static Boolean ClassNameIs(DragTargetFactory Self, [In()] String Name) {
            Boolean result = TObjectHelper.ClassNameIs(((ClassReference)(Self)), Name);
            return result;
        }

        
        [Elrevia.Delphi.TMethodAttribute(TMethodKind.Class)]
        [return: Elrevia.Delphi.TAliasTypeAttribute(typeof(ClassReference))]
        public static ClassReference ClassParent(DragTargetFactory Self) {
            ClassReference result = TObjectHelper.ClassParent(((ClassReference)(Self)));
            return result;
        }

        
        [Elrevia.Delphi.TMethodAttribute(TMethodKind.Class)]
        public static Type ClassInfo(DragTargetFactory Self) {
            Type result = TObjectHelper.ClassInfo(((ClassReference)(Self)));
            return result;
        }

        
        [Elrevia.Delphi.TMethodAttribute(TMethodKind.Class)]
        public static Boolean InheritsFrom(DragTargetFactory Self, ClassReference AClass) {
            Boolean result = TObjectHelper.InheritsFrom(((ClassReference)(Self)), AClass);
            return result;
        }

        
        [Elrevia.Delphi.TMethodAttribute(TMethodKind.Class)]
        public static MemberInfo MethodAddress(DragTargetFactory Self, [In()] String AName) {
            MemberInfo result = TObjectHelper.MethodAddress(((ClassReference)(Self)), AName);
            return result;
        }

        
        [Elrevia.Delphi.TMethodAttribute(TMethodKind.Class)]
        public static String MethodName(DragTargetFactory Self, MemberInfo ACode) {
            String result = TObjectHelper.MethodName(((ClassReference)(Self)), ACode);
            return result;
        }

        
        /// <summary>
        /// Resolves the named field on this drag target instance through TObjectHelper.
        /// </summary>
        public object FieldAddress([In()] String AName) {
            object result = TObjectHelper.FieldAddress(this, AName);
            return result;
        }

        
        public void Dispatch(ref object Message) {
            TObjectHelper.Dispatch(this, ref Message);
        }


        /// <summary>
        /// Runs the DesignIntf type initializer before this class is first touched, so its static
        /// state exists before any drag target is constructed.
        /// </summary>
        static TDragTarget() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.DesignIntf).TypeHandle);
        }
    }
}
