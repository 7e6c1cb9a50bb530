/*
 * Stores a resource key for a data-module message and a settable hook for creating designer forms.
 * Two helpers convert between a 32-bit int and a pair of 16-bit coordinates. The static
 * constructor calls Initialization, which is empty.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Dialogs;
using Elrevia.Vcl.StdCtrls;
using Elrevia.Vcl.Design.DesignIntf;
using Elrevia.Vcl.Design.DesignEditors;
using Elrevia.Vcl.ExtCtrls;
using Elrevia.Vcl.ComCtrls;
using Elrevia.Vcl.Design.ComponentDesigner;
using Elrevia.Vcl.Design.VCLEditors;
namespace Elrevia.Vcl.Design.DMForm
{
    public class Unit
    {
        /* unit consts */
        [TResourceKeyStringAttribute()]
        public const string sControlInDataModule = "Elrevia.Vcl.Design.DMForm:sControlInDataModule";

        /* initialization section */
        static Unit()
        {
            Initialization();
        }
        /* unit vars */
        public static TCreateDesignerFormProc CreateDesignerFormProc = null;

        internal static TSmallPoint IntPointToSmallPoint(int APoint)
        {
            // The high 16 bits become X and the low 16 bits become Y, each read as a signed short:
            // 0x00030005 gives X=3, Y=5, and a half of 0xFFFF gives -1.
            return TSmallPoint.Create((short)(APoint >> 16), (short)(APoint & 65535 /* $FFFF */));
        }

        internal static int SmallPointToIntPoint(TSmallPoint PointRec)
        {
            // Y is cast to ushort so that a negative Y cannot sign-extend over X's bits: X=3, Y=-1
            // gives 0x0003FFFF, and IntPointToSmallPoint reverses it.
            return (PointRec.X << 16) | (ushort)PointRec.Y;
        }

        public static void Initialization()
        {
        }
    }
}
