/*
 * Exercises the VCL property editors through Jobs036. RegisterVclEditors sets up the editor
 * registrations at the start of every test, and Properties returns a component's editors keyed by
 * property name. Values go in and out as text through SetValue, GetValue and GetValues. Text that
 * the editor cannot read raises EPropertyError and leaves the old value in place.
 */
using System;
using Elrevia.Vcl.Design.DesignIntf;
using Elrevia.Vcl.Design.DesignEditors;
using IdeHost;
using Xunit;

namespace Elrevia.Tests.P036
{
    /// <summary>The VCL property editors' value rules, as the Object Inspector reaches them.</summary>
    public class PropertyEditorTests
    {
        [Fact]
        public void TheRegisteredEditorsReadAndWriteAButtonsPropertiesAsText()
        {
            Jobs036.RegisterVclEditors();
            var Button = new Elrevia.Vcl.StdCtrls.TButton(null);
            var Props = Jobs036.Properties(Button);
            // clRed is stored as the integer 0x0000FF and read back by its name. ModalResult text
            // is matched regardless of case and read back as mrCancel.
            Assert.IsType<Elrevia.Vcl.Design.VCLEditors.TColorProperty>(Props["Color"]);
            Props["Color"].SetValue("clRed");
            Assert.Equal(0x0000FF, (int)Button.Color);
            Assert.Equal("clRed", Props["Color"].GetValue());
            Props["ModalResult"].SetValue("mrcancel");
            Assert.Equal("mrCancel", Props["ModalResult"].GetValue());
            var Cursors = new System.Collections.Generic.List<string>();
            Props["Cursor"].GetValues(Cursors.Add);
            Assert.Contains("crHourGlass", Cursors);
        }

        [Fact]
        public void ModalResultTextThatIsNoNameIsReadAsANumberInItsRangeAndEmptyTextClearsIt()
        {
            Jobs036.RegisterVclEditors();
            var Button = new Elrevia.Vcl.StdCtrls.TButton(null);
            var Prop = Jobs036.Properties(Button)["ModalResult"];
            // Text that names no value is read as a number. 1 gives mrOk, while 42 is outside the
            // range and throws, keeping mrOk. Empty text resets to mrNone.
            Prop.SetValue("1");
            Assert.Equal("mrOk", Prop.GetValue());
            Assert.Throws<Elrevia.Vcl.TypInfo.EPropertyError>(() => Prop.SetValue("42"));
            Assert.Equal("mrOk", Prop.GetValue());
            Prop.SetValue("");
            Assert.Equal("mrNone", Prop.GetValue());
        }

        [Fact]
        public void AShortCutThatDoesNotReadIsRefusedAndTheOldOneKept()
        {
            Jobs036.RegisterVclEditors();
            var Item = new Elrevia.Vcl.Menus.TMenuItem(null);
            var Prop = Jobs036.Properties(Item)["ShortCut"];
            var Values = new System.Collections.Generic.List<string>();
            Prop.GetValues(Values.Add);
            // Values[3] is taken from the editor's own list, so it is text the editor can read
            // back; the list must hold at least four entries.
            Prop.SetValue(Values[3]);
            Assert.Throws<Elrevia.Vcl.TypInfo.EPropertyError>(() => Prop.SetValue("no such key"));
            Assert.Equal(Values[3], Prop.GetValue());
        }

        [Fact]
        public void AnEditorForOneClassAndPropertyWinsUntilItsGroupIsFreed()
        {
            Jobs036.RegisterVclEditors();
            int Group = Elrevia.Vcl.Design.DesignEditors.Unit.NewEditorGroup();
            // An editor registered for TColor on TButton's Color property belongs to the group
            // opened above and beats the general colour editor until FreeEditorGroup drops it.
            // ClearCandidates is called after each change to the registrations, before Properties
            // is asked again.
            Elrevia.Vcl.Design.DesignIntf.Unit.RegisterPropertyEditor(typeof(Elrevia.Vcl.Graphics.TColor), new Elrevia.Delphi.ClassReference(typeof(Elrevia.Vcl.StdCtrls.TButton).TypeHandle), "Color", TIntegerProperty.ci.zr);
            Elrevia.Vcl.Design.DesignEditors.Unit.ClearCandidates();
            var Button = new Elrevia.Vcl.StdCtrls.TButton(null);
            Assert.IsType<TIntegerProperty>(Jobs036.Properties(Button)["Color"]);
            Elrevia.Vcl.Design.DesignEditors.Unit.FreeEditorGroup(Group);
            Elrevia.Vcl.Design.DesignEditors.Unit.ClearCandidates();
            Assert.IsType<Elrevia.Vcl.Design.VCLEditors.TColorProperty>(Jobs036.Properties(Button)["Color"]);
        }

        [Fact]
        public void TheColourEditorsDialogIsExecutedWithNoRegistryFileOpened()
        {
            Jobs036.RegisterVclEditors();
            var Button = new Elrevia.Vcl.StdCtrls.TButton(null);
            // The dialog's window is where it stops here; no fault of the editor comes first.
            Assert.Throws<EntryPointNotFoundException>(() => Jobs036.Properties(Button)["Color"].Edit());
        }
    }
}
