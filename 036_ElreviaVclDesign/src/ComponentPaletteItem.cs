/*
 * Palette entry that holds a component class reference and builds new components of that class
 * through TComponentHelper.Create with the given owner. The remaining members forward object-model
 * queries (class type, name, parent, inheritance, method and field lookup, message dispatch) to
 * TObjectHelper. The class-level queries are static and take a PaletteItemFactory as Self instead
 * of an instance.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Elrevia.Vcl.Design;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace Elrevia.Vcl.Design {
    internal partial class ComponentPaletteItem : IInternalPaletteItem
    {
        public ComponentPaletteItem([TAliasType(typeof(ClassReference))]ClassReference AComponentClass) {
            componentClass = AComponentClass;
        }

        /// <summary>
        /// Only componentClass and Owner reach TComponentHelper.Create; Parent, Module and Rect are
        /// not used by this method.
        /// </summary>
        public Component CreateComponent([In] Component Owner, [In] Component Parent, [In] IDesignerModule Module, [In] TRect Rect) {
            Component Result;
            Result = TComponentHelper.Create(componentClass,Owner);
            return Result;
        }

        public void Free() {
            TObjectHelper.Free(this);
        }

        [return: TAliasType(typeof(ClassReference))]
		public ClassReference ClassType() {
			return TObjectHelper.ClassType(this);
		}

        /// <summary>
        /// Class-level query: takes the factory as Self rather than an item instance and passes it
        /// straight to TObjectHelper; the static methods below follow the same pattern.
        /// </summary>
        [TMethod(4u)]
		public static string ClassName(PaletteItemFactory Self) {
			return TObjectHelper.ClassName(Self);
		}

        [TMethod(4u)]
		public static bool ClassNameIs(PaletteItemFactory Self, [In] string Name) {
			return TObjectHelper.ClassNameIs(Self, Name);
		}

        [TMethod(4u)]
		[return: TAliasType(typeof(ClassReference))]
		public static ClassReference ClassParent(PaletteItemFactory Self) {
			return TObjectHelper.ClassParent(Self);
		}

        [TMethod(4u)]
		public static Type ClassInfo(PaletteItemFactory Self) {
			return TObjectHelper.ClassInfo(Self);
		}

        [TMethod(4u)]
		public static bool InheritsFrom(PaletteItemFactory Self, ClassReference AClass) {
			return TObjectHelper.InheritsFrom(Self, AClass);
		}

        [TMethod(4u)]
		public static MemberInfo MethodAddress(PaletteItemFactory Self, [In] string AName) {
			return TObjectHelper.MethodAddress(Self, AName);
		}

        [TMethod(4u)]
		public static string MethodName(PaletteItemFactory Self, MemberInfo ACode) {
			return TObjectHelper.MethodName(Self, ACode);
		}

        public object FieldAddress([In] string AName) {
            return TObjectHelper.FieldAddress(this, AName);
        }

        public void Dispatch(ref Object Message) {
            TObjectHelper.Dispatch(this, ref Message);
        }

        /// <summary>
        /// Runs the ComponentDesigner unit's class constructor before this type is first used, so
        /// the unit's static state is set up first.
        /// </summary>
        static ComponentPaletteItem() {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.ComponentDesigner).TypeHandle);
        }
    }
}
