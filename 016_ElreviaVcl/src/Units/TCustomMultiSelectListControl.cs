/*
 * Declares an abstract list control that adds multi-selection state on top of TCustomListControl,
 * plus a nested MetaClass that describes the type at run time. MultiSelect reads the FMultiSelect
 * field directly but writes through SetMultiSelect, and SelCount is recomputed by GetSelCount on
 * every read. The static constructors chain, so first use of either class also initialises the
 * Controls unit.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Windows.Forms;
using Elrevia.Delphi;
using Elrevia.Delphi.System;

namespace Elrevia.Vcl.Units
{
}
namespace Elrevia.Vcl
{
    using System.ComponentModel.Design;

    [TUnitNameAttribute("Elrevia.Vcl.Controls")]
    public abstract partial class TCustomMultiSelectListControl : TCustomListControl
    {
        [BrowsableAttribute(false)]
        public bool MultiSelect
        {
            get
            {
                bool Result = FMultiSelect;
                return Result;
            }
            set
            {
                // Unlike the getter, writes go through SetMultiSelect instead of assigning
                // FMultiSelect directly.
                SetMultiSelect(value);
            }
        }

        [BrowsableAttribute(false)]
        public int SelCount
        {
            get
            {
                int Result = GetSelCount();
                return Result;
            }
        }

        static TCustomMultiSelectListControl()
        {
            // Runs the Controls unit's static initialisation before any member of this class is
            // used.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Controls).TypeHandle);
        }

        public TCustomMultiSelectListControl(Component AOwner) : base(AOwner)
        {
        }

        [CLSCompliantAttribute(false)]
        [ComVisibleAttribute(false)]
        public class MetaClass : TCustomListControl.pu
        {
            public MetaClass()
            {
                // Records the .NET type this metaclass describes and links it to the parent's
                // metaclass held in ati.
                FInstanceTypeHandle = typeof(TCustomMultiSelectListControl).TypeHandle;
                FClassParent = TCustomListControl.pu.ati;
            }

            static MetaClass()
            {
                // Stores this metaclass instance in atv, then makes sure the described class is
                // initialised too.
                atv = new TCustomMultiSelectListControl.MetaClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCustomMultiSelectListControl).TypeHandle);
            }

            public override object __n44d8890f883820620ec58307(Component AOwner)
            {
                // Asks Activator for an instance of the described type, passing AOwner as the
                // constructor argument.
                object Result = Activator.CreateInstance(typeof(TCustomMultiSelectListControl), AOwner);
                return Result;
            }
        }
    }
}
