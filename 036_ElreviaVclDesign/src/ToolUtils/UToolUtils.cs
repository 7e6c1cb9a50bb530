/*
 * Declares a delegate whose two object arguments are Unk and UnkParam.
 */
namespace Elrevia.Vcl.Design.ToolUtils
{
    public delegate void TIInterfaceEvent(object Unk, object UnkParam);
}
