/*
 * Adapts a ClassReference to the IClass interface, so callers can ask a class for its name,
 * compare names and walk up its ancestry one proxy at a time. Each IClass member is an explicit
 * implementation that forwards to a protected internal method. Those methods delegate to
 * TObjectHelper using the class reference stored at construction. GetClassParent builds a fresh
 * proxy on every call, and the walk ends with null at a class that has no parent. The remaining
 * members are TObject-style helpers: some act on the proxy object itself, and the static ones act
 * on a ClassHandle passed in as Self.
 */
namespace Elrevia.Vcl.Design {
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

    internal partial class ClassProxy : IClass {
        
        /// <summary>
        /// Compares the name of the wrapped class, not the proxy's own type, and passes the string
        /// to TObjectHelper.ClassNameIs unchanged.
        /// </summary>
        protected internal Boolean ClassNameIs([In()] String AClassName) {
            Boolean result = TObjectHelper.ClassNameIs(this.AClass, AClassName);
            return result;
        }
        Boolean IClass.ClassNameIs(String AClassName) {
            return this.ClassNameIs(AClassName);
        }

        
        /// <summary>
        /// Returns the name of the wrapped class rather than that of ClassProxy.
        /// </summary>
        protected internal String GetClassName() {
            String result = TObjectHelper.ClassName(this.AClass);
            return result;
        }
        String IClass.GetClassName() {
            return this.GetClassName();
        }

        
        /// <summary>
        /// Asks TObjectHelper for the parent twice, once to test for null and once to wrap it. A
        /// non-null parent gets a new ClassProxy, so two calls return two distinct proxies for the
        /// same parent. A null parent ends an ancestry walk.
        /// </summary>
        protected internal IClass GetClassParent() {
            IClass result;
            if ((object)TObjectHelper.ClassParent(this.AClass) != null) {
                result = new ClassProxy(TObjectHelper.ClassParent(this.AClass));
            } else {
                result = null;
            }
            return result;
        }
        IClass IClass.GetClassParent() {
            return this.GetClassParent();
        }

        
        /// <summary>
        /// Stores the reference without checking it, and every IClass method later reads this
        /// value.
        /// </summary>
        public ClassProxy([Elrevia.Delphi.TAliasTypeAttribute(typeof(ClassReference))] ClassReference AClass)
                : base() {
            this.AClass = AClass;
        }

        
        public void Free() {
            TObjectHelper.Free(this);
        }

        
        /// <summary>
        /// Unlike GetClassName, this reports the runtime class of the proxy object itself, not the
        /// wrapped class.
        /// </summary>
        [return: Elrevia.Delphi.TAliasTypeAttribute(typeof(ClassReference))]
        public ClassReference ClassType() {
            ClassReference result = TObjectHelper.ClassType(this);
            return result;
        }

        
        /// <summary>
        /// Class-level helpers take the handle as Self and cast it to ClassReference before
        /// delegating, so they never touch a proxy instance.
        /// </summary>
        [Elrevia.Delphi.TMethodAttribute(TMethodKind.Class)]
        public static String ClassName(ClassHandle Self) {
            String result = TObjectHelper.ClassName(((ClassReference)(Self)));
            return result;
        }

        
        [Elrevia.Delphi.TMethodAttribute(TMethodKind.Class)]
        [return: Elrevia.Delphi.TAliasTypeAttribute(typeof(ClassReference))]
        public static ClassReference ClassParent(ClassHandle Self) {
            ClassReference result = TObjectHelper.ClassParent(((ClassReference)(Self)));
            return result;
        }

        
        [Elrevia.Delphi.TMethodAttribute(TMethodKind.Class)]
        public static Type ClassInfo(ClassHandle Self) {
            Type result = TObjectHelper.ClassInfo(((ClassReference)(Self)));
            return result;
        }

        
        [Elrevia.Delphi.TMethodAttribute(TMethodKind.Class)]
        public static Boolean InheritsFrom(ClassHandle Self, ClassReference AClass) {
            Boolean result = TObjectHelper.InheritsFrom(((ClassReference)(Self)), AClass);
            return result;
        }

        
        [Elrevia.Delphi.TMethodAttribute(TMethodKind.Class)]
        public static MemberInfo MethodAddress(ClassHandle Self, [In()] String AName) {
            MemberInfo result = TObjectHelper.MethodAddress(((ClassReference)(Self)), AName);
            return result;
        }

        
        [Elrevia.Delphi.TMethodAttribute(TMethodKind.Class)]
        public static String MethodName(ClassHandle Self, MemberInfo ACode) {
            String result = TObjectHelper.MethodName(((ClassReference)(Self)), ACode);
            return result;
        }

        
        /// <summary>
        /// Looks the field up on this proxy object, not on the wrapped class.
        /// </summary>
        public object FieldAddress([In()] String AName) {
            object result = TObjectHelper.FieldAddress(this, AName);
            return result;
        }

        
        public void Dispatch(ref object Message) {
            TObjectHelper.Dispatch(this, ref Message);
        }


        /// <summary>
        /// Forces the DesignIntf type initializer to run before this class is first used, so its
        /// static setup is in place before any proxy member executes.
        /// </summary>
        static ClassProxy() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.DesignIntf).TypeHandle);
        }
    }
}
