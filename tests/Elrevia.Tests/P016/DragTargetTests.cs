using Elrevia.Vcl.Controls;
using Xunit;

namespace Elrevia.Tests.P016
{
    public class DragTargetTests
    {
        /// <summary>Sends a drag message to the target as the drag functions do (CM_DRAG, the record in LParam).</summary>
        static int Send(TControl Target, TDragMessage Msg, TDragRec Rec)
        {
            TCMDrag M = new TCMDrag();
            M.DragMessage = Msg;
            M.DragRec = Rec;
            return Target.Perform(45359, M.OriginalMessage.WParam, M.OriginalMessage.LParam);
        }

        [Fact]
        public void ATargetAcceptsADropThroughOnDragOverAndTakesItThroughOnDragDrop()
        {
            TControl Source = new TControl(null), Target = new TControl(null);
            Target.SetBounds(10, 20, 100, 100);
            TDragRec Rec = new TDragRec { Pos = Elrevia.Vcl.Types.Unit.Point(15, 27), Source = new TDragControlObject(Source) };

            Assert.Equal(0, Send(Target, TDragMessage.dmDragMove, Rec));     // no OnDragOver: refused

            object Seen = null; int X = 0, Y = 0; TDragState State = TDragState.dsDragLeave;
            Target.set_OnDragOver((object Sender, object Src, int AX, int AY, TDragState S, ref bool Accept) =>
                { Seen = Src; X = AX; Y = AY; State = S; Accept = AX > 3; });
            Assert.Equal(1, Send(Target, TDragMessage.dmDragEnter, Rec));
            Assert.Same(Source, Seen);                                         // the dragged control, not its drag object
            Assert.Equal(5, X); Assert.Equal(7, Y);                            // in the target's coordinates
            Assert.Equal(TDragState.dsDragEnter, State);
            Rec.Pos = Elrevia.Vcl.Types.Unit.Point(12, 27);
            Assert.Equal(0, Send(Target, TDragMessage.dmDragMove, Rec));     // the handler refuses there

            object Dropped = null;
            Target.set_OnDragDrop((Sender, Src, AX, AY) => Dropped = Src);
            Send(Target, TDragMessage.dmDragDrop, Rec);
            Assert.Same(Source, Dropped);
            Send(Target, TDragMessage.dmFindTarget, Rec);
            Assert.Same(Target, Rec.Target);                                   // the target search names the control
        }
    }
}
