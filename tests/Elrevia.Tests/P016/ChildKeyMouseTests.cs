using System.Reflection;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Messages;
using Xunit;

namespace Elrevia.Tests.P016
{
    // The steps the combo box's edit and list children take a key and a mouse message through
    // (TWinControl.DoKeyPress, IsControlMouseMsg: internal, so called by reflection); the StdCtrls
    // controls' rules that run without a window.
    public class ChildKeyMouseTests
    {
        static object Call(object Target, string Name, object Message)
        {
            object[] Args = { Message };
            return Target.GetType().GetMethod(Name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Target, Args);
        }

        // A form with KeyPreview sees a child's character first; clearing it consumes it (the
        // child never sees it); without KeyPreview only the child sees it.
        [Fact]
        public void AFormWithKeyPreviewTakesAChildsCharacterFirst()
        {
            TForm Form = new TForm(null);
            TWinControl Child = new TWinControl(null);
            Child.Parent = Form;
            string Seen = "";
            Form.set_OnKeyPress(delegate(object S, ref char K) { Seen += "form " + K + ";"; if (K == '\t') K = '\0'; });
            Child.set_OnKeyPress(delegate(object S, ref char K) { Seen += "child " + K + ";"; });
            Form.KeyPreview = true;

            Assert.True((bool)Call(Child, "DoKeyPress", new TWMKey(new TMessage(0x102, '\t', 0))));
            Assert.False((bool)Call(Child, "DoKeyPress", new TWMKey(new TMessage(0x102, 'a', 0))));
            Form.KeyPreview = false;
            Call(Child, "DoKeyPress", new TWMKey(new TMessage(0x102, 'b', 0)));
            Assert.Equal("form \t;form a;child a;child b;", Seen);
        }

        class Recorder : TControl
        {
            public string Got = "";
            public Recorder() : base(null) { }
            protected override void WndProc(ref TMessage Message)
            {
                if (Message.Msg != 0x201) return; // the mouse message only (not CM_VISIBLECHANGED ...)
                Got += Message.Msg.ToString("X") + "@" + (Message.LParam & 0xFFFF) + "," + (Message.LParam >> 16);
                Message.Result = 7;
            }
        }

        // A mouse message goes to the topmost visible windowless child under it, at the child's
        // own coordinates; none there, none takes it.
        [Fact]
        public void AMouseMessageGoesToTheGraphicChildUnderIt()
        {
            TWinControl Parent = new TWinControl(null);
            Recorder Below = new Recorder(), Above = new Recorder(), Hidden = new Recorder();
            foreach (Recorder R in new[] { Below, Above, Hidden }) { R.SetBounds(10, 10, 50, 50); R.Parent = Parent; }
            Hidden.Visible = false;
            TWMMouse Message = new TWMMouse(new TMessage(0x201, 0, 30 | (25 << 16)));

            Assert.True((bool)Call(Parent, "IsControlMouseMsg", Message));
            Assert.Equal("201@20,15", Above.Got);
            Assert.Equal("", Below.Got + Hidden.Got);
            Assert.Equal(7, Message.Result);
            Assert.False((bool)Call(Parent, "IsControlMouseMsg", new TWMMouse(new TMessage(0x201, 0, 5 | (5 << 16)))));
        }

        // Measured on the device stand-in (a 13 pixel font, 6 a character): an edit is as high as
        // its font plus its borders; a label sizes to its caption or, word-wrapped, to the words
        // that fit its width on each line.
        [Fact]
        public void AnEditIsAsHighAsItsFontAndALabelSizesToItsCaption()
        {
            Assert.Equal(13 + 8, new Elrevia.Vcl.StdCtrls.TEdit(null).Height);
            var Label = new Elrevia.Vcl.StdCtrls.TLabel(null) { Caption = "Hello" };
            Assert.Equal(new[] { 30, 13 }, new[] { Label.Width, Label.Height });
            Label.WordWrap = true;
            Label.Width = 40;
            Label.Caption = "Hello there you";
            Assert.Equal(new[] { 30, 39 }, new[] { Label.Width, Label.Height });
        }

        // A virtual list box holds no items: its count is set, each item's text comes from OnData,
        // an added item is dropped and a search is OnDataFind's (none: not found).
        [Fact]
        public void AVirtualListBoxReadsItsItemsFromOnData()
        {
            var List = new Elrevia.Vcl.StdCtrls.TListBox(null) { Style = Elrevia.Vcl.StdCtrls.TListBoxStyle.lbVirtual, Count = 3 };
            List.OnData += (TWinControl C, int I, ref string Data) => Data = "item" + I;
            Assert.Equal("item1", List.Items.get_Strings(1));
            Assert.Equal(-1, List.Items.Add("more"));
            Assert.Equal(3, List.Count);
            Assert.Equal(-1, List.Items.IndexOf("item1"));
            List.OnDataFind += (C, S) => S.Length;
            Assert.Equal(5, List.Items.IndexOf("item1"));
        }
    }
}
