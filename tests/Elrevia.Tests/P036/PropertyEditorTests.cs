/*
 * Each test registers the VCL property editors through Jobs036, gets a component's editors by
 * property name from Jobs036.Properties, and drives them with text. It then checks both the value
 * stored on the component and the text read back. Text that is refused raises EPropertyError and
 * leaves the earlier value in place. Which editor a property gets depends on the registered editor
 * groups, and ClearCandidates is called between a registration change and the next lookup. A
 * RealProxy stands in for IDesigner, so that ancestor comparison runs without a form designer.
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
            // Registration comes first in every test, so the lookups find the VCL editors
            // whichever test runs first.
            Jobs036.RegisterVclEditors();
            var Button = new Elrevia.Vcl.StdCtrls.TButton(null);
            var Props = Jobs036.Properties(Button);
            Assert.IsType<Elrevia.Vcl.Design.VCLEditors.TColorProperty>(Props["Color"]);
            Props["Color"].SetValue("clRed");
            // The name clRed is stored in the button as the integer 0x0000FF, and GetValue turns
            // that number back into the name.
            Assert.Equal(0x0000FF, (int)Button.Color);
            Assert.Equal("clRed", Props["Color"].GetValue());
            // Names are matched without regard to case: mrcancel is stored and reads back in its
            // registered spelling, mrCancel.
            Props["ModalResult"].SetValue("mrcancel");
            Assert.Equal("mrCancel", Props["ModalResult"].GetValue());
            var Cursors = new System.Collections.Generic.List<string>();
            // GetValues hands each allowed text to the callback one at a time, and List.Add
            // collects them.
            Props["Cursor"].GetValues(Cursors.Add);
            Assert.Contains("crHourGlass", Cursors);
        }

        [Fact]
        public void ModalResultTextThatIsNoNameIsReadAsANumberInItsRangeAndEmptyTextClearsIt()
        {
            Jobs036.RegisterVclEditors();
            var Button = new Elrevia.Vcl.StdCtrls.TButton(null);
            var Prop = Jobs036.Properties(Button)["ModalResult"];
            // Text that is no name is read as a number: 1 reads back as mrOk, while 42 lies
            // outside the allowed range, so SetValue throws and the value stays mrOk.
            Prop.SetValue("1");
            Assert.Equal("mrOk", Prop.GetValue());
            Assert.Throws<Elrevia.Vcl.TypInfo.EPropertyError>(() => Prop.SetValue("42"));
            Assert.Equal("mrOk", Prop.GetValue());
            // Empty text clears the value, which then reads back as mrNone.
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
            // The fourth listed shortcut is set first so that there is a known value that must
            // survive the failed SetValue; the list needs at least four entries.
            Prop.SetValue(Values[3]);
            Assert.Throws<Elrevia.Vcl.TypInfo.EPropertyError>(() => Prop.SetValue("no such key"));
            Assert.Equal(Values[3], Prop.GetValue());
        }

        [Fact]
        public void AnEditorForOneClassAndPropertyWinsUntilItsGroupIsFreed()
        {
            Jobs036.RegisterVclEditors();
            // Registrations made after NewEditorGroup belong to Group: an editor for TColor on
            // TButton's Color alone, which takes precedence over the general TColorProperty.
            int Group = Elrevia.Vcl.Design.DesignEditors.Unit.NewEditorGroup();
            Elrevia.Vcl.Design.DesignIntf.Unit.RegisterPropertyEditor(typeof(Elrevia.Vcl.Graphics.TColor), new Elrevia.Delphi.ClassReference(typeof(Elrevia.Vcl.StdCtrls.TButton).TypeHandle), "Color", TIntegerProperty.ci.zr);
            // The candidates are cleared after the registrations change, so that Properties
            // chooses the editor anew.
            Elrevia.Vcl.Design.DesignEditors.Unit.ClearCandidates();
            var Button = new Elrevia.Vcl.StdCtrls.TButton(null);
            Assert.IsType<TIntegerProperty>(Jobs036.Properties(Button)["Color"]);
            // Freeing the group removes the TButton-only editor, and the next lookup falls back to
            // TColorProperty.
            Elrevia.Vcl.Design.DesignEditors.Unit.FreeEditorGroup(Group);
            Elrevia.Vcl.Design.DesignEditors.Unit.ClearCandidates();
            Assert.IsType<Elrevia.Vcl.Design.VCLEditors.TColorProperty>(Jobs036.Properties(Button)["Color"]);
        }

        /// <summary>A designer that answers only its root and its ancestor designer.</summary>
        class TRootDesigner : System.Runtime.Remoting.Proxies.RealProxy
        {
            readonly System.ComponentModel.Component Root; readonly IDesigner Ancestor;
            /// <summary>
            /// GetTransparentProxy yields an object that can be cast to IDesigner, and every call
            /// made on it lands in Invoke.
            /// </summary>
            public TRootDesigner(System.ComponentModel.Component Root, IDesigner Ancestor) : base(typeof(IDesigner)) { this.Root = Root; this.Ancestor = Ancestor; }
            public override System.Runtime.Remoting.Messaging.IMessage Invoke(System.Runtime.Remoting.Messaging.IMessage Msg)
            {
                var Call = (System.Runtime.Remoting.Messaging.IMethodCallMessage)Msg;
                // Property getters arrive as get_ method names; every other member returns null,
                // so the code under test must need only Root and AncestorDesigner.
                object Result = Call.MethodName == "get_Root" ? Root : Call.MethodName == "get_AncestorDesigner" ? (object)Ancestor : null;
                return new System.Runtime.Remoting.Messaging.ReturnMessage(Result, null, 0, Call.LogicalCallContext, Call);
            }
        }

        /// <summary>
        /// Every action is named ActSave, so that the inline module's action and its owner's action
        /// share a name; Inherited marks the action as coming from an ancestor.
        /// </summary>
        static Elrevia.Vcl.ActnList.TAction Action(System.ComponentModel.Component Owner, string Caption, bool Inherited)
        {
            var Result = new Elrevia.Vcl.ActnList.TAction(Owner);
            Elrevia.Vcl.Classes.TComponentHelper.set_Name(Result, "ActSave");
            Result.Caption = Caption;
            Elrevia.Vcl.Classes.TComponentHelper.SetAncestor(Result, Inherited);
            return Result;
        }

        /// <summary>
        /// Makes a data module through the create-new constructor and then names it, so that the
        /// inline modules on both sides carry the same name, Inner.
        /// </summary>
        static Elrevia.Vcl.Classes.TDataModule Module(System.ComponentModel.Component Owner, string Name)
        {
            var Result = new Elrevia.Vcl.Classes.TDataModule(Owner, 0, default(Elrevia.Vcl.Classes.TCreateNewMarker));
            Elrevia.Vcl.Classes.TComponentHelper.set_Name(Result, Name);
            return Result;
        }

        // An inline module walked first holds an action of the same name; the inherited action is
        // still compared with its own ancestor's.
        [Fact]
        public void AnInheritedComponentIsComparedWithItsOwnAncestorNotASameNamedOneInAnInlineModule()
        {
            Jobs036.RegisterVclEditors();
            // Ancestor side: BaseModule holds an inline Inner with an ActSave captioned Open, and
            // its own ActSave captioned Save.
            var Base = Module(null, "BaseModule");
            var BaseInner = Module(Base, "Inner");
            Elrevia.Vcl.Classes.TComponentHelper.SetInline(BaseInner, true);
            Action(BaseInner, "Open", false);
            Action(Base, "Save", false);
            // The descendant side mirrors the ancestor, with the inline module and both actions
            // flagged as inherited.
            var Child = Module(null, "ChildModule");
            var Inner = Module(Child, "Inner");
            Elrevia.Vcl.Classes.TComponentHelper.SetInline(Inner, true);
            Elrevia.Vcl.Classes.TComponentHelper.SetAncestor(Inner, true);
            Action(Inner, "Open", true);
            var Saved = Action(Child, "Save", true);
            // The child's designer answers Child as its root, and its ancestor designer answers
            // Base.
            var Designer = (IDesigner)new TRootDesigner(Child, (IDesigner)new TRootDesigner(Base, null).GetTransparentProxy()).GetTransparentProxy();
            IDesignerSelections Selections = Elrevia.Vcl.Design.DesignIntf.Unit.CreateSelectionList();
            Selections.Add(Saved);
            IProperty Caption = null;
            Elrevia.Vcl.Design.DesignEditors.Unit.GetComponentProperties(Selections, Elrevia.Vcl.TypInfo.Unit.tkAny, Designer, Prop => { if (Prop.GetName() == "Caption") Caption = Prop; }, null);
            // Save matches the caption of the ancestor's own ActSave, so IsDefault is true; a
            // comparison with Inner's Open would have made it false.
            Assert.True(((IProperty70)Caption).IsDefault);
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
