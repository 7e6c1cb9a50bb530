/*
 * Declares the public TAction, a TCustomAction built from an owner component.
 */
using System.ComponentModel;

namespace Elrevia.Vcl.ActnList
{
    public partial class TAction : TCustomAction
    {
        public TAction(System.ComponentModel.Component AOwner) : base(AOwner)
        {
        }
    }
}
