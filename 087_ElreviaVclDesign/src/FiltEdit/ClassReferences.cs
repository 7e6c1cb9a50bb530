// The filter editor's class reference, under the name the system page (SysReg) registers it by.
using System;
using System.Runtime.InteropServices;
using Elrevia.Vcl.Design.DesignIntf;
using Elrevia.Vcl.Design.DesignEditors;

namespace Elrevia.Vcl.Design.FiltEdit
{
    public partial class TFilterProperty
    {
        /// <summary>
        /// Factory for TFilterProperty, held in the static field fw. Its constructor records
        /// TFilterProperty's type handle and links FClassParent to TStringProperty.cp.zy.
        /// __n44d8890f883820620ec58307 returns a new TFilterProperty built from the designer and
        /// property count it receives.
        /// </summary>
        [CLSCompliant(false), ComVisible(false)]
        public new class ap : TStringProperty.cp
        {
            public static ap fw = new ap();
            public ap()
            {
                FInstanceTypeHandle = typeof(TFilterProperty).TypeHandle;
                FClassParent = TStringProperty.cp.zy;
            }
            public override object __n44d8890f883820620ec58307([In] IDesigner ADesigner, int APropCount)
            {
                return new TFilterProperty(ADesigner, APropCount);
            }
        }
    }
}
