using System.ComponentModel;
using Elrevia.Delphi;

namespace Elrevia.Vcl.StdCtrls
{
    /// <summary>
    /// The label a form places: TCustomLabel with the properties its callers set published (the
    /// message dialogs, the design forms of 018, 036, 063, 084, 087). Written from those calls; the
    /// behaviour (measuring, wrapping, drawing the caption) is TCustomLabel's.
    /// </summary>
    [TUnitName("Elrevia.Vcl.StdCtrls")]
    public partial class TLabel : TCustomLabel
    {
        public TLabel(Component AOwner) : base(AOwner)
        {
        }

        /// <summary>The label takes the size of its caption (on by default).</summary>
        [DefaultValue(true)]
        public bool AutoSize
        {
            get { return FAutoSize; }
            set { SetAutoSize(value); }
        }

        /// <summary>The caption wraps at the label's width, which then stays; the height follows.</summary>
        [DefaultValue(false)]
        public new bool WordWrap
        {
            get { return base.WordWrap; }
            set { base.WordWrap = value; }
        }

        /// <summary>Where the caption sits across the label (the collapse panel's button is right-aligned).</summary>
        public new Elrevia.Vcl.TAlignment Alignment
        {
            get { return base.Alignment; }
            set { base.Alignment = value; }
        }
    }
}
