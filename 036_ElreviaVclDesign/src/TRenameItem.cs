/*
 * Source and target name pair used by TRenames, which matches Source against a name and
 * substitutes Target. The constructor stores both strings as given, with no check for null or
 * empty values. Remaining members forward object-model queries (type, name, parent, inheritance,
 * method and field lookup, dispatch) to TObjectHelper; the class-level ones receive a
 * RenameItemFactory as Self.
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
    public partial class TRenameItem
    {
        /// <summary>
        /// TRenames.Rename compares Source with CompareText, and a zero result counts as a match;
        /// Target then replaces the name.
        /// </summary>
        public string Source;
        public string Target;
        public TRenameItem([In] string ASource, [In] string ATarget) {
            Source = ASource;
            Target = ATarget;
        }

        public void Free() {
            TObjectHelper.Free(this);
        }

        [return: TAliasType(typeof(ClassReference))]
		public ClassReference ClassType() {
			return TObjectHelper.ClassType(this);
		}

        /// <summary>
        /// Static queries take the factory as Self rather than an instance and pass it on
        /// unchanged.
        /// </summary>
        [TMethod(4u)]
		public static string ClassName(RenameItemFactory Self) {
			return TObjectHelper.ClassName(Self);
		}

        [TMethod(4u)]
		public static bool ClassNameIs(RenameItemFactory Self, [In] string Name) {
			return TObjectHelper.ClassNameIs(Self, Name);
		}

        [TMethod(4u)]
		[return: TAliasType(typeof(ClassReference))]
		public static ClassReference ClassParent(RenameItemFactory Self) {
			return TObjectHelper.ClassParent(Self);
		}

        [TMethod(4u)]
		public static Type ClassInfo(RenameItemFactory Self) {
			return TObjectHelper.ClassInfo(Self);
		}

        [TMethod(4u)]
		public static bool InheritsFrom(RenameItemFactory Self, ClassReference AClass) {
			return TObjectHelper.InheritsFrom(Self, AClass);
		}

        [TMethod(4u)]
		public static MemberInfo MethodAddress(RenameItemFactory Self, [In] string AName) {
			return TObjectHelper.MethodAddress(Self, AName);
		}

        [TMethod(4u)]
		public static string MethodName(RenameItemFactory Self, MemberInfo ACode) {
			return TObjectHelper.MethodName(Self, ACode);
		}

        public object FieldAddress([In] string AName) {
            return TObjectHelper.FieldAddress(this, AName);
        }

        public void Dispatch(ref Object Message) {
            TObjectHelper.Dispatch(this, ref Message);
        }

        /// <summary>
        /// Runs the ComponentDesigner unit's class constructor before this class is used.
        /// </summary>
        static TRenameItem() {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.ComponentDesigner).TypeHandle);
        }
    }
}
