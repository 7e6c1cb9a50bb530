/*
 * Holds a single TFNWndProc in FHandle and exposes it as the event Handle. Adding replaces any
 * stored delegate, and removing clears it only when the same delegate instance is given. The
 * accessors and the get and set methods are Synchronized, so each locks on the instance. The
 * remaining members forward class inspection, dispatch and Free to TObjectHelper.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Reflection;
using Elrevia.Delphi;
using Elrevia.Vcl.Windows;
using System;
using Elrevia.Vcl;

namespace Elrevia.Vcl.ComCtrls {
    public partial class TTVEditInstance {
        /// <summary>
        /// At most one delegate is stored; adding a second one drops the first rather than
        /// combining them.
        /// </summary>
        internal  TFNWndProc FHandle;
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public TFNWndProc get_Handle() {
            return FHandle;
        }
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public void set_Handle(TFNWndProc Value) {
            FHandle = Value;
        }
        [System.ComponentModel.Browsable(false)]
        public event TFNWndProc Handle {
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            add {
                set_Handle(value);
            }
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            remove {
                // ReferenceEquals compares delegate instances, so removing an equal but separately
                // created delegate leaves the stored one in place.
                if (ReferenceEquals(get_Handle(), value)) set_Handle(null);
            }
        }
        #region Methods
        public void Free() {
            TObjectHelper.Free(this);
        }
        [return: TAliasTypeAttribute(typeof(TClass))]
        public ClassReference ClassType() {
            return TObjectHelper.ClassType(this);
        }
        public static string ClassName(ny Self) {
            return TObjectHelper.ClassName(Self);
        }
        public static bool ClassNameIs(ny Self, [In] string Name) {
            return TObjectHelper.ClassNameIs(Self, Name);
        }
        [return: TAliasTypeAttribute(typeof(TClass))]
        public static ClassReference ClassParent(ny Self) {
            return TObjectHelper.ClassParent(Self);
        }
        public static Type ClassInfo(ny Self) {
            return TObjectHelper.ClassInfo(Self);
        }
        public static bool InheritsFrom(ny Self, ClassReference AClass) {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }
        public static MemberInfo MethodAddress(ny Self, [In] string AName) {
            return TObjectHelper.MethodAddress(Self, AName);
        }
        public static string MethodName(ny Self, MemberInfo ACode) {
            return TObjectHelper.MethodName(Self, ACode);
        }
        public object FieldAddress([In] string AName) {
            return TObjectHelper.FieldAddress(this, AName);
        }
        public void Dispatch(ref object Message) {
            TObjectHelper.Dispatch(this, ref Message);
        }
        #endregion
        /// <summary>
        /// Makes sure Unit's class constructor has run before this type is used.
        /// </summary>
        static TTVEditInstance() {
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
    }
}
