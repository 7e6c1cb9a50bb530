using System;
using System.Reflection;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.StdActns;
using Elrevia.Vcl.ComCtrls;
using Elrevia.Vcl.ExtActns;
using Xunit;
using Forms = Elrevia.Vcl.Forms;

namespace Elrevia.Tests.P016
{
    [Collection("VclGlobals")] // they set the Forms unit's Screen
    public class WindowActionTests
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        [Fact]
        public void TheNextTabActionOnTheLastPageShowsItsFinishCaptionAndAVetoedTabDisablesIt()
        {
            TPageControl Pages = PageControlTests.Pages(true, true, true);
            typeof(Elrevia.Vcl.Controls.TControl).GetField("FEnabled", Any).SetValue(Pages, true);
            typeof(TPageControl).GetField("bhk", Any).SetValue(Pages, Pages[2]);  // the last page is active
            TNextTab Next = new TNextTab(null) { TabControl = Pages, LastTabCaption = "Finish", Caption = "Next" };

            Next.UpdateTarget(null);
            Assert.True(Next.Enabled);                        // on the last tab it finishes
            Assert.Equal("Finish", Next.Caption);
            typeof(TPageControl).GetField("bhk", Any).SetValue(Pages, Pages[0]);
            Next.UpdateTarget(null);
            Assert.Equal("Next", Next.Caption);               // leaving it restores the caption
            Next.OnValidateTab += (object Sender, TCustomTabControl Control, ref bool Valid) => Valid = false;
            Next.UpdateTarget(null);
            Assert.False(Next.Enabled);
        }

        [Fact]
        public void AnMDIFramesChildrenAreTheScreensMDIChildFormsOnceItHasItsClientWindow()
        {
            Forms.Unit.Screen = new TScreen(null);
            TForm Frame = new TForm(null) { FormStyle = TFormStyle.fsMDIForm };
            TForm First = new TForm(null) { FormStyle = TFormStyle.fsMDIChild };
            new TForm(null);                                  // a normal form is no child
            TForm Second = new TForm(null) { FormStyle = TFormStyle.fsMDIChild };

            Assert.Equal(0, Frame.MDIChildCount);             // no MDI client window yet
            Assert.Null(Frame.ActiveMDIChild);
            typeof(TCustomForm).GetField("FClientHandle", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(Frame, 7u);
            Assert.Equal(2, Frame.MDIChildCount);
            Assert.Same(First, Frame.get_MDIChildren(0));
            Assert.Same(Second, Frame[1]);
            Assert.Null(Frame[2]);
            Assert.Equal(0, First.MDIChildCount);             // a child is no frame
        }
    }
}
