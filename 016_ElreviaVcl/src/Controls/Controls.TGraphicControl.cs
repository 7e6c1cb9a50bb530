/*
 * Handles message 15 by attaching the message's DC to the locked canvas, calling Paint, then
 * detaching and unlocking in nested finally blocks so an exception in Paint still restores the
 * canvas.
 */
namespace Elrevia.Vcl.Controls
{
    public partial class TGraphicControl : TControl
    {
        [Elrevia.Delphi.MessageMethodAttribute(15)]
        public virtual void WMPaint(ref Elrevia.Vcl.Messages.TWMPaint Message)
        {
            // A zero DC leaves nothing to draw on, so the message is ignored.
            if (Message.DC != 0U)
            {
                Canvas.Lock();
                try
                {
                    Canvas.Handle = Message.DC;
                    try
                    {
                        Paint();
                    }
                    finally
                    {
                        Canvas.Handle = 0U;
                    }
                }
                finally
                {
                    Canvas.Unlock();
                }
            }
        }
    }
}
