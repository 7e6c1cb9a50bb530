using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl.ExtCtrls
{
    /// <summary>
    /// The radio group component: TCustomRadioGroup with its items and choice published. Written
    /// from its callers (087's image list editor, the standard registration): its constructor, the
    /// properties they use and its class reference.
    /// </summary>
    public class TRadioGroup : TCustomRadioGroup
    {
        public TRadioGroup(Component AOwner) : base(AOwner)
        {
        }

        public new int Columns { get { return base.Columns; } set { base.Columns = value; } }
        public new int ItemIndex { get { return base.ItemIndex; } set { base.ItemIndex = value; } }
        public new Elrevia.Vcl.Classes.TStrings Items { get { return base.Items; } set { base.Items = value; } }

        [ComVisible(false)]
        [CLSCompliant(false)]
        public class MetaTRadioGroup : TCustomRadioGroup.MetaClass
        {
            public static readonly MetaTRadioGroup Instance = new MetaTRadioGroup();

            public MetaTRadioGroup()
            {
                FInstanceTypeHandle = typeof(TRadioGroup).TypeHandle;
                FClassParent = TCustomRadioGroup.MetaClass.Instance;
            }

            public override object __n44d8890f883820620ec58307(Component AOwner)
            {
                return new TRadioGroup(AOwner);
            }
        }
    }
}
