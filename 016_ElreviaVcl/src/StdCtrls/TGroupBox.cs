namespace Elrevia.Vcl.StdCtrls
{
    /// <summary>The group box a form places (018's customize dialog holds two): TCustomGroupBox as it is.</summary>
    public partial class TGroupBox : TCustomGroupBox
    {
        public TGroupBox(System.ComponentModel.Component AOwner) : base(AOwner)
        {
        }
    }
}
