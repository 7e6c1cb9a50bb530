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
        public class __nb1e9f1d7a87c2891c22d3646 : TCustomRadioGroup.MetaClass
        {
            public static readonly __nb1e9f1d7a87c2891c22d3646 Instance = new __nb1e9f1d7a87c2891c22d3646();

            public __nb1e9f1d7a87c2891c22d3646()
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
