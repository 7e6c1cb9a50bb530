using System.Runtime.InteropServices;
using System.Security;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Messages;

namespace Elrevia.Vcl.Controls
{
    /// <summary>The custom control's canvas and its class reference's instance, under the names its members use.</summary>
    public partial class TCustomControl
    {
        internal TCanvas FCanvas;

        public partial class hd
        {
            public static hd cme;
        }
    }

    /// <summary>How a windowed control paints: WM_PAINT hands PaintWindow the device context to draw on.</summary>
    public partial class TWinControl
    {
        /// <summary>
        /// Paints into the message's device context, or, with none, into the one BeginPaint gives
        /// for the window's invalid area.
        /// </summary>
        [Elrevia.Delphi.MessageMethod(0xF)]
        public virtual void WMPaint(ref TWMPaint Message)
        {
            PaintHandler(ref Message);
        }

        /// <summary>WM_PAINT's work, for controls that take the message themselves.</summary>
        protected internal void PaintHandler(ref TWMPaint Message)
        {
            if (Message.DC != 0)
            {
                PaintWindow(Message.DC);
                return;
            }
            Elrevia.Vcl.Windows.tagPAINTSTRUCT PS = new Elrevia.Vcl.Windows.tagPAINTSTRUCT();
            uint DC = Elrevia.Vcl.Windows.Unit.BeginPaint(Handle, out PS);
            try
            {
                PaintWindow(DC);
            }
            finally
            {
                Elrevia.Vcl.Windows.Unit.EndPaint(Handle, ref PS);
            }
        }

        /// <summary>Draws the control on DC; a windowed control leaves it to its window's default painting.</summary>
        protected internal virtual void PaintWindow([Elrevia.Vcl.Windows.HDC] uint DC)
        {
        }
    }
}
