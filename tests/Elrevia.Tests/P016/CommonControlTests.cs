/*
 * Checks the common controls' value rules. A track bar clamps its position to its range and
 * reports only real moves. A status panel copies another, reading order included. An up-down asks
 * before moving and names the direction. A status bar routes a hint action's text. The rich edit
 * stream-in method fills no more than the buffer it is given.
 */
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.ComCtrls;
using Xunit;

namespace Elrevia.Tests.P016
{
    public class CommonControlTests
    {
        [Fact]
        public void ATrackBarKeepsItsPositionWithinItsRange()
        {
            TTrackBar Bar = new TTrackBar(null);
            int Changes = 0;
            Bar.set_OnChange(delegate(object Sender) { Changes++; });

            // 15 is clamped to 10, one change.
            Bar.Position = 15;                          // default range 0..10
            Assert.Equal(10, Bar.Position);
            Assert.Equal(1, Changes);
            // Max 4 pulls the position from 10 to 4, the second change.
            Bar.Max = 4;                                // a narrower range moves the position with it
            Assert.Equal(4, Bar.Position);
            Assert.Equal(2, Changes);
            Bar.Min = 8;                                // a minimum above the maximum is ignored
            Assert.Equal(0, Bar.Min);
            // The position stays 4 inside 0..20, so no event.
            Bar.Max = 20;                               // a range change alone is no change
            Assert.Equal(2, Changes);
            // -3 is clamped to Min 0.
            Bar.Position = -3;
            Assert.Equal(0, Bar.Position);
        }

        [Fact]
        public void AStatusPanelCopiesAnotherAndLeavesItsBarsReadingOrder()
        {
            // Panels made through their class reference, as a status bar's panels collection makes them.
            TCollection Panels = new TCollection(TStatusPanel.nn.csj);
            TStatusPanel First = (TStatusPanel)Panels.Add();
            TStatusPanel Second = (TStatusPanel)Panels.Add();
            First.Text = "Ready";
            First.Width = 120;
            First.Alignment = Elrevia.Vcl.TAlignment.taCenter;
            First.Bevel = TStatusPanelBevel.pbRaised;
            // Setting BiDiMode itself clears ParentBiDiMode.
            First.BiDiMode = TBiDiMode.bdRightToLeft;   // its own reading order, no longer the bar's
            Assert.False(First.ParentBiDiMode);

            Second.Assign(First);                       // as a status bar flips its panels
            Assert.Equal("Ready", Second.Text);
            Assert.Equal(120, Second.Width);
            Assert.Equal(Elrevia.Vcl.TAlignment.taCenter, Second.Alignment);
            Assert.Equal(TStatusPanelBevel.pbRaised, Second.Bevel);
            Assert.Equal(TBiDiMode.bdRightToLeft, Second.BiDiMode);
            Assert.False(Second.ParentBiDiMode);
        }
        [Fact]
        public void AnUpDownAsksBeforeItsPositionMovesAndTellsTheDirection()
        {
            TUpDown UpDown = new TUpDown(null) { Max = 10 };
            var Asked = new System.Collections.Generic.List<string>();
            bool Allow = true;
            // Logs each proposed value with its direction, and lets the change through only while
            // Allow is true.
            UpDown.set_OnChangingEx(delegate(object Sender, ref bool AllowChange, short NewValue, TUpDownDirection Direction)
                { Asked.Add(NewValue + " " + Direction); AllowChange = Allow; });

            UpDown.Position = 4;
            UpDown.Position = 2;
            UpDown.Position = 12;                       // past the maximum: no direction
            // 0 to 4 is up, 4 to 2 is down, and 12 is past Max 10, so no direction; the position
            // still becomes 12.
            Assert.Equal(new[] { "4 updUp", "2 updDown", "12 updNone" }, Asked);
            Allow = false;
            UpDown.Position = 5;                        // refused: the position stays
            Assert.Equal(12, UpDown.Position);
            UpDown.Position = 12;                       // no move, not asked
            // Three asked moves and the refused 5 make four.
            Assert.Equal(4, Asked.Count);
        }
        [Fact]
        public void AStatusBarShowsAHintActionsHintInItsFirstPanelOrItsSimpleText()
        {
            TStatusBar Bar = new TStatusBar(null) { AutoHint = true };
            Elrevia.Vcl.StdActns.THintAction Hint = new Elrevia.Vcl.StdActns.THintAction(null) { Hint = "Opens a file" };
            // Without panels, the hint goes to SimpleText.
            Assert.True(Bar.ExecuteAction(Hint));
            Assert.Equal("Opens a file", Bar.SimpleText);         // no panels
            Bar.Panels.Add();
            Hint.Hint = "Saves it";
            Bar.ExecuteAction(Hint);
            Assert.Equal("Saves it", Bar.Panels[0].Text);
            // With a panel, the text goes to panel 0 and SimpleText keeps the earlier hint.
            Assert.Equal("Opens a file", Bar.SimpleText);
            int Told = 0;
            Bar.set_OnHint(delegate(object Sender) { Told++; });
            Hint.Hint = "Quits";
            Bar.ExecuteAction(Hint);                                // the handler takes its place
            Assert.Equal(1, Told);
            // Once OnHint is set it is called and the panel is left as it was.
            Assert.Equal("Saves it", Bar.Panels[0].Text);
        }

        [Fact]
        public void PlainTextStreamedIntoARichEditStaysWithinTheBufferItIsGiven()
        {
            // The stream-in callback as the rich edit window calls it: ANSI lines ending in LF
            // become UTF-16 with CR LF, in a buffer of 64 bytes (64 more kept to see an overrun).
            TMemoryStream Text = new TMemoryStream();
            // 50 lines of "a\n" are 100 ANSI bytes, 300 bytes once each becomes "a" CR LF in
            // UTF-16, far more than the 64-byte buffer.
            byte[] Lines = System.Text.Encoding.ASCII.GetBytes(string.Concat(System.Linq.Enumerable.Repeat("a\n", 50)));
            Text.WriteBuffer(Lines, Lines.Length);
            Text.Position = 0;
            // The info object is pinned in a GCHandle, and the handle's pointer is passed as the
            // cookie.
            var Cookie = System.Runtime.InteropServices.GCHandle.Alloc(new TRichEditStreamInfo { Converter = new TConversion(), Stream = Text, PlainText = true });
            System.IntPtr Buffer = System.Runtime.InteropServices.Marshal.AllocHGlobal(128);
            try
            {
                // Every byte is filled with 0xCC, so any write past byte 63 would show.
                for (int I = 0; I < 128; I++)
                    System.Runtime.InteropServices.Marshal.WriteByte(Buffer, I, 0xCC);
                // Args: cookie, buffer, 64 bytes allowed, 0 for the count; Invoke writes the
                // by-ref count back into Args[3].
                object[] Args = { System.Runtime.InteropServices.GCHandle.ToIntPtr(Cookie), Buffer, 64, 0 };
                // The method is found by its exact signature, a by-ref int last, and must return
                // 0.
                Assert.Equal(0, typeof(Elrevia.Vcl.ComCtrls.Unit).GetMethod("b", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic,
                    null, new[] { typeof(System.IntPtr), typeof(System.IntPtr), typeof(int), typeof(int).MakeByRefType() }, null).Invoke(null, Args));
                // At least 6 bytes, one converted line, and at most the 64 allowed.
                Assert.InRange((int)Args[3], 6, 64);
                // Byte 64, the first past the allowed size, is still 0xCC.
                Assert.Equal(0xCC, System.Runtime.InteropServices.Marshal.ReadByte(Buffer, 64));
            }
            finally
            {
                System.Runtime.InteropServices.Marshal.FreeHGlobal(Buffer);
                Cookie.Free();
            }
        }
    }
}
