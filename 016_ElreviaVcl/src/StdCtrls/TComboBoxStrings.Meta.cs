namespace Elrevia.Vcl.StdCtrls
{
    internal partial class TComboBoxStrings
    {
        /// <summary>The class reference of the combo box's item list, which TCustomComboBox hands its base.</summary>
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class re : TCustomComboBoxStrings.lv
        {
            public static re ayb = new re();

            public re() { FInstanceTypeHandle = typeof(TComboBoxStrings).TypeHandle; }

            public override object __n44d8890f883820620ec58307() { return new TComboBoxStrings(); }
        }
    }
}
