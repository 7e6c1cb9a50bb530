/*
 * Declares an abstract list control whose MultiSelect property reads the FMultiSelect field and
 * writes through SetMultiSelect, and whose SelCount is computed by GetSelCount on each read. A
 * nested metaclass records this control's type handle and its parent metaclass, and both static
 * constructors force related class constructors to run first.
 */
namespace Elrevia.Vcl
{
    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Controls")]
    public abstract class TCustomMultiSelectListControl : TCustomListControl
    {

        [System.ComponentModel.Browsable(false)]
        public bool MultiSelect
        {
            get
            {
                return this.FMultiSelect;
            }
            set
            {
                // Assignments go through SetMultiSelect rather than the field, so whatever that
                // method does runs on every write.
                this.SetMultiSelect(value);
            }
        }

        [System.ComponentModel.Browsable(false)]
        public int SelCount
        {
            get
            {
                // Nothing is cached, so GetSelCount is called again on every read.
                return this.GetSelCount();
            }
        }


        public TCustomMultiSelectListControl(System.ComponentModel.Component AOwner) : base(AOwner)
        {
        }

        static TCustomMultiSelectListControl()
        {
            // Runs the Units.Controls class constructor first, so its static state is initialized
            // before this type is used.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Units.Controls).TypeHandle);
        }

        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public class MultiSelectListControlClass : TCustomListControl.CustomListControlClass
        {
            public MultiSelectListControlClass()
            {
                base.FInstanceTypeHandle = typeof(TCustomMultiSelectListControl).TypeHandle;
                // Points to the metaclass held in avr, linking this metaclass to its parent's.
                base.FClassParent = TCustomListControl.CustomListControlClass.avr;
            }

            static MultiSelectListControlClass()
            {
                // Stores the instance in awe before running the control's class constructor, so
                // awe is already set while that constructor runs.
                TCustomMultiSelectListControl.MultiSelectListControlClass.awe = new MultiSelectListControlClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCustomMultiSelectListControl).TypeHandle);
            }

            public override object CreateInstance(System.ComponentModel.Component AOwner)
            {
                return null;
            }
        }
    }
}
