using System.ComponentModel;
using Elrevia.Delphi;

namespace Elrevia.Vcl.StdCtrls
{
    /// <summary>
    /// The edit a form places: TCustomEdit with the properties its callers set published (the
    /// message dialogs' InputQuery, the design forms of 063, 084, 087). Written from those calls;
    /// the behaviour is TCustomEdit's.
    /// </summary>
    [TUnitName("Elrevia.Vcl.StdCtrls")]
    public partial class TEdit : TCustomEdit
    {
        public TEdit(Component AOwner) : base(AOwner)
        {
        }

        /// <summary>The most characters the edit takes; 0 is no limit.</summary>
        [DefaultValue(0)]
        public new int MaxLength
        {
            get { return base.MaxLength; }
            set { base.MaxLength = value; }
        }
    }
}
