/*
 * Flag values meant to be combined with bitwise OR; REDRAW (0x300) equals HREDRAW (0x100) ORed
 * with VREDRAW (0x200).
 */
namespace Elrevia.Native
{
    public enum WVR
    {
        ALIGNBOTTOM = 0x40,
        ALIGNLEFT = 0x20,
        ALIGNRIGHT = 0x80,
        ALIGNTOP = 0x10,
        HREDRAW = 0x100,
        REDRAW = 0x300,
        VALIDRECTS = 0x400,
        VREDRAW = 0x200
    }
}
