/*
 * Tests standard actions against targets built without windows: the next and previous tab actions
 * on a page control, the MDI action that minimizes all children, edit and search actions, and a
 * rich-edit style action. Each test builds the target, calls UpdateTarget or HandlesTarget, and
 * then reads Enabled, Caption or Checked. Private fields such as the control's FEnabled, the page
 * control's bhk and the form's FClientHandle are written through reflection to put a target into
 * the state the test needs.
 */
using System;
using System.Reflection;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.StdActns;
using Elrevia.Vcl.ComCtrls;
using Elrevia.Vcl.ExtActns;
using Elrevia.Vcl.StdCtrls;
using Xunit;
using Forms = Elrevia.Vcl.Forms;

namespace Elrevia.Tests.P016
{
    [Collection("VclGlobals")] // they set the Forms unit's Screen
    public class WindowActionTests
    {
        /// <summary>
        /// Binding flags that find public and non-public instance fields alike, used for every
        /// field written by reflection here.
        /// </summary>
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        [Fact]
        public void TheNextTabActionOnTheLastPageShowsItsFinishCaptionAndAVetoedTabDisablesIt()
        {
            // PageControlTests.Pages builds a page control whose pages the test reaches as
            // Pages[0] to Pages[2].
            TPageControl Pages = PageControlTests.Pages(true, true, true);
            typeof(Elrevia.Vcl.Controls.TControl).GetField("FEnabled", Any).SetValue(Pages, true);
            typeof(TPageControl).GetField("bhk", Any).SetValue(Pages, Pages[2]);  // the last page is active
            // Caption starts as "Next", so the test can see it come back once the last page is
            // left.
            TNextTab Next = new TNextTab(null) { TabControl = Pages, LastTabCaption = "Finish", Caption = "Next" };

            Next.UpdateTarget(null);
            Assert.True(Next.Enabled);                        // on the last tab it finishes
            Assert.Equal("Finish", Next.Caption);
            typeof(TPageControl).GetField("bhk", Any).SetValue(Pages, Pages[0]);
            Next.UpdateTarget(null);
            Assert.Equal("Next", Next.Caption);               // leaving it restores the caption
            // A handler that vetoes every tab makes UpdateTarget disable the action even on a page
            // that would otherwise allow it.
            Next.OnValidateTab += (object Sender, TCustomTabControl Control, ref bool Valid) => Valid = false;
            Next.UpdateTarget(null);
            Assert.False(Next.Enabled);
        }

        [Fact]
        public void AWindowActionTakesOnlyAnMDIFrameAndMinimizeAllMinimizesEachChild()
        {
            Forms.Unit.Screen = new TScreen(null);
            TForm Frame = new TForm(null) { FormStyle = TFormStyle.fsMDIForm };
            TForm Other = new TForm(null) { FormStyle = TFormStyle.fsMDIForm };
            TForm First = new TForm(null) { FormStyle = TFormStyle.fsMDIChild };
            TForm Second = new TForm(null) { FormStyle = TFormStyle.fsMDIChild };
            TWindowMinimizeAll Minimize = new TWindowMinimizeAll(null);

            Assert.True(Minimize.HandlesTarget(Other));       // no form set: any MDI frame
            Assert.False(Minimize.HandlesTarget(First));      // a child is no frame
            Minimize.Form = Frame;
            Assert.False(Minimize.HandlesTarget(Other));      // only the form set
            Assert.True(Minimize.HandlesTarget(Frame));
            // Without a client window UpdateTarget leaves the action disabled.
            Minimize.UpdateTarget(Frame);
            Assert.False(Minimize.Enabled);                   // no client window, no children
            // A nonzero client handle is written straight into the frame's private field; after
            // that UpdateTarget enables the action.
            typeof(TCustomForm).GetField("FClientHandle", Any).SetValue(Frame, 7u);
            Minimize.UpdateTarget(Frame);
            Assert.True(Minimize.Enabled);
            // Executing on the frame minimizes every MDI child made in this test, First and Second
            // alike.
            Minimize.ExecuteTarget(Frame);
            Assert.Equal(TWindowState.wsMinimized, First.WindowState);
            Assert.Equal(TWindowState.wsMinimized, Second.WindowState);
        }

        [Fact]
        public void AnEditActionTakesOnlyAFocusedEditAndSelectAllAndFindNeedText()
        {
            TEdit Edit = new TEdit(null);
            TEditSelectAll SelectAll = new TEditSelectAll(null);
            TSearchFind Find = new TSearchFind(null);
            SelectAll.UpdateTarget(Edit);
            Find.UpdateTarget(Edit);
            Assert.False(SelectAll.Enabled);                  // nothing to select or find in
            Assert.False(Find.Enabled);
            Edit.Text = "abc";
            SelectAll.UpdateTarget(Edit);
            Find.UpdateTarget(Edit);
            Assert.True(SelectAll.Enabled);
            Assert.True(Find.Enabled);
            // A list box is not an edit, so Find turns disabled even though its earlier target had
            // text.
            Find.UpdateTarget(new TListBox(null));            // only an edit is searched
            Assert.False(Find.Enabled);
            // The edit was never focused, so HandlesTarget refuses it whether or not Control names
            // it.
            Assert.False(SelectAll.HandlesTarget(Edit));      // not focused
            SelectAll.Control = Edit;
            Assert.False(SelectAll.HandlesTarget(Edit));      // its own edit too must have the focus
            TEditUndo Undo = new TEditUndo(null);
            Undo.UpdateTarget(Edit);
            Assert.False(Undo.Enabled);                       // no window, nothing to undo
        }

        [Fact]
        public void ARichEditStyleActionOnAPlainEditIsDisabledAndUnchecked()
        {
            // Checked starts true, which shows that UpdateTarget clears it when the target is not
            // a rich edit.
            TRichEditItalic Italic = new TRichEditItalic(null) { Checked = true };
            Italic.UpdateTarget(new TEdit(null));
            Assert.False(Italic.Enabled);
            Assert.False(Italic.Checked);
        }

        [Fact]
        public void ThePreviousTabActionIsDisabledWhenItsTabIsVetoed()
        {
            // This control has two pages and the second is made active, so there is a page to go
            // back to.
            TPageControl Pages = PageControlTests.Pages(true, true);
            typeof(Elrevia.Vcl.Controls.TControl).GetField("FEnabled", Any).SetValue(Pages, true);
            typeof(TPageControl).GetField("bhk", Any).SetValue(Pages, Pages[1]);
            TPreviousTab Previous = new TPreviousTab(null) { TabControl = Pages };
            Previous.UpdateTarget(null);
            Assert.True(Previous.Enabled);
            // A veto from OnValidateTab disables the previous-tab action as well.
            Previous.OnValidateTab += (object Sender, TCustomTabControl Control, ref bool Valid) => Valid = false;
            Previous.UpdateTarget(null);
            Assert.False(Previous.Enabled);
        }
    }
}
