/*
 * Declares an abstract list control that adds a multi-select flag and a selection count to
 * TCustomListControl. A nested class-info type records this control's type handle and links to the
 * parent list control's class info. Static constructors make sure the Controls unit's and this
 * control's class constructors have run.
 */
using Elrevia.Delphi;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl
{
    [TUnitName("Elrevia.Vcl.Controls")]
    public abstract class TCustomMultiSelectListControl : TCustomListControl
    {
        [System.ComponentModel.Browsable(false)]
        public bool MultiSelect
        {
            get
            {
                return FMultiSelect;
            }
            set
            {
                // Reads return FMultiSelect as stored, but writes go through SetMultiSelect
                // instead of assigning the field directly.
                SetMultiSelect(value);
            }
        }

        [System.ComponentModel.Browsable(false)]
        public int SelCount
        {
            get
            {
                return GetSelCount();
            }
        }

        [CLSCompliant(false), ComVisible(false)]
        public class MultiSelectClassInfo : ListControlClassInfo
        {
            static MultiSelectClassInfo()
            {
                ayn = new TCustomMultiSelectListControl.MultiSelectClassInfo();
                // Runs only after ayn is assigned, so this class info already exists when the
                // control's static setup runs.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCustomMultiSelectListControl).TypeHandle);
            }

            public MultiSelectClassInfo()
            {
                FInstanceTypeHandle = typeof(TCustomMultiSelectListControl).TypeHandle;
                // Links to the parent list control's class info, forming the class-parent chain.
                FClassParent = TCustomListControl.ListControlClassInfo.axx;
            }

            public override object CreateInstance(System.ComponentModel.Component AOwner)
            {
                object result = null;
                return result;
            }
        }

        public TCustomMultiSelectListControl(System.ComponentModel.Component AOwner) : base(AOwner)
        {
        }

        static TCustomMultiSelectListControl()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Controls).TypeHandle);
        }
    }

}
