/*
 * Record of one event binding: a MemberInfo value and a method name, each kept twice. The
 * constructor sets the current and original copies from the same inputs, so a difference between
 * them shows that Name or NewValue changed after construction. Items are created by TEvents.Add
 * and released by TEvents.Dispose; other members forward object-model queries to TObjectHelper.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Elrevia.Vcl.Design;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace Elrevia.Vcl.Design {
    [TUnitName("Elrevia.Vcl.Design.ComponentDesigner")]
    public partial class TEventItem
    {
        /// <summary>
        /// Value and OriginalName keep the constructor's inputs; NewValue and Name are the copies
        /// that start equal to them.
        /// </summary>
        public MemberInfo Value;
        public string Name;
        public string OriginalName;
        public MemberInfo NewValue;
        public TEventItem([In] MemberInfo AValue, [In] string AName) {
            Value = AValue;
            NewValue = AValue;
            Name = AName;
            OriginalName = AName;
        }

        public void Free() {
            TObjectHelper.Free(this);
        }

        [return: TAliasType(typeof(ClassReference))]
		public ClassReference ClassType() {
			return TObjectHelper.ClassType(this);
		}

        /// <summary>
        /// Static class-level queries take an EventItemFactory as Self and forward it unchanged to
        /// TObjectHelper.
        /// </summary>
        [TMethod(4u)]
		public static string ClassName(EventItemFactory Self) {
			return TObjectHelper.ClassName(Self);
		}

        [TMethod(4u)]
		public static bool ClassNameIs(EventItemFactory Self, [In] string Name) {
			return TObjectHelper.ClassNameIs(Self, Name);
		}

        [TMethod(4u)]
		[return: TAliasType(typeof(ClassReference))]
		public static ClassReference ClassParent(EventItemFactory Self) {
			return TObjectHelper.ClassParent(Self);
		}

        [TMethod(4u)]
		public static Type ClassInfo(EventItemFactory Self) {
			return TObjectHelper.ClassInfo(Self);
		}

        [TMethod(4u)]
		public static bool InheritsFrom(EventItemFactory Self, ClassReference AClass) {
			return TObjectHelper.InheritsFrom(Self, AClass);
		}

        [TMethod(4u)]
		public static MemberInfo MethodAddress(EventItemFactory Self, [In] string AName) {
			return TObjectHelper.MethodAddress(Self, AName);
		}

        [TMethod(4u)]
		public static string MethodName(EventItemFactory Self, MemberInfo ACode) {
			return TObjectHelper.MethodName(Self, ACode);
		}

        public object FieldAddress([In] string AName) {
            return TObjectHelper.FieldAddress(this, AName);
        }

        public void Dispatch(ref Object Message) {
            TObjectHelper.Dispatch(this, ref Message);
        }

        /// <summary>
        /// Ensures the ComponentDesigner unit is initialized before this class.
        /// </summary>
        static TEventItem() {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.ComponentDesigner).TypeHandle);
        }
    }
}
