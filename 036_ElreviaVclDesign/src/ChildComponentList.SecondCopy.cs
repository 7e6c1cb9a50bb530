/*
 * A TList of child components: AddChild appends a Component, and the static constructor first runs
 * the ComponentDesigner unit's class constructor.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Elrevia.Vcl.Design;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace Elrevia.Vcl.Design {
    internal class ChildComponentList : TList
    {
        public void AddChild(Component Child) {
            base.Add(Child);
        }

        static ChildComponentList() {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.ComponentDesigner).TypeHandle);
        }
    }
}
