namespace Elrevia.Vcl.ExtCtrls
{
    /// <summary>The handler that may change the colours a colour box offers.</summary>
    public delegate void TGetColorsEvent(TCustomColorBox Sender, Elrevia.Vcl.Classes.TStrings Items);
}
