/*
 * Lists the two control sides, right and bottom, for the shadow-window unit.
 */
using Elrevia.Delphi;
namespace Elrevia.Vcl
{
    [TUnitNameAttribute("Elrevia.Vcl.ShadowWnd")]
    public enum TControlSide : byte
    {
        csRight = 0,
        csBottom = 1,
    }
}
