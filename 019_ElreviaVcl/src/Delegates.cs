/*
 * Declares a by-reference TMessage handler delegate and a TWriter callback delegate.
 */
using Elrevia.Delphi;
namespace Elrevia.Vcl
{
    [TUnitName("Elrevia.Vcl.WinUtils")]
    public delegate void TWndMethod(/*var*/ ref TMessage Message);
    [TUnitName("Elrevia.Vcl.Classes")]
    public delegate void TWriterProc(TWriter Writer);
}
