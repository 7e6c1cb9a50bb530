/*
 * Exercises an action manager built by a shared helper on a form. Its bars are saved to a memory
 * stream and loaded into a second manager on the same form. Other tests check that nested items
 * arrive on assignment, that a loaded item with no stored image takes one from its action, and
 * that a linked action list item copies another one. Loaded items are expected to refer to the
 * very actions of the first manager, not copies.
 */
using Elrevia.Vcl.ActnMan;
using Elrevia.Vcl.Classes;
using Xunit;

namespace Elrevia.Tests.P018
{
    /// <summary>The action manager's bars saved and loaded back through 019's filer.</summary>
    public class ActionManagerTests
    {
        [Fact]
        public void BarsItemsAndActionsComeBackIntoANewManager()
        {
            var Form = new Elrevia.Vcl.Forms.TForm(null, 0, 0);
            TComponentHelper.set_Name(Form, "P018Form");
            TActionManager Manager = IdeHost.Jobs018.MakeManager(Form);
            TActionClientItem Copy = Manager.ActionBars[1].Items[1];
            Copy.ChangesAllowed = TChangesAllowedSet.caModify | TChangesAllowedSet.caDelete;
            var Stream = new TMemoryStream();
            Manager.SaveToStream(Stream);
            TComponentHelper.set_Name(Manager, "P018Old");

            var Loaded = new TActionManager(Form);
            // Saving leaves the stream positioned at its end, so it is rewound or the load would
            // start with nothing left to read.
            Stream.Position = 0;
            Loaded.LoadFromStream(Stream);

            Assert.Equal(2, Loaded.ActionBars.Count);
            TActionClientItem File = Loaded.ActionBars[0].Items[0];
            Assert.Equal("&File", File.Caption);
            // The File item only heads a submenu, so it has no action, while both of its children
            // do.
            Assert.Null(File.Action);
            Assert.Equal(2, File.Items.Count);
            // Manager[0] is the first action of the saved manager; the loaded child resolves to
            // that same object.
            Assert.Same(Manager[0], File.Items[0].Action);
            // An item's caption that comes from its action is not stored; the action gives it back.
            Assert.Equal("&Open...", File.Items[0].Caption);
            Assert.Equal(2, Loaded.ActionBars[1].Items.Count);
            Assert.Same(Manager[2], Loaded.ActionBars[1].Items[1].Action);
            // A set of more than one element is read back whole.
            Assert.Equal(TChangesAllowedSet.caModify | TChangesAllowedSet.caDelete, Loaded.ActionBars[1].Items[1].ChangesAllowed);
        }

        [Fact]
        public void ANewItemTakesACopyOfTheNestedItemsAssignedToIt()
        {
            TActionManager Manager = IdeHost.Jobs018.MakeManager(new Elrevia.Vcl.Forms.TForm(null, 0, 0));
            TActionClientItem File = Manager.ActionBars[0].Items[0];
            TActionClientItem Item = Manager.ActionBars[1].Items.Add();
            // The File item's two children appear under the new item, and the second still points
            // at Manager[1].
            Item.Items = File.Items;
            Assert.Equal(2, Item.Items.Count);
            Assert.Same(Manager[1], Item.Items[1].Action);
        }

        [Fact]
        public void AnItemLoadedWithoutAnImageTakesItsActionsImage()
        {
            var Form = new Elrevia.Vcl.Forms.TForm(null, 0, 0);
            TComponentHelper.set_Name(Form, "P018ImageForm");
            TActionManager Manager = IdeHost.Jobs018.MakeManager(Form);
            var Stream = new TMemoryStream();
            Manager.SaveToStream(Stream);
            TComponentHelper.set_Name(Manager, "P018Saved");
            // The action gets an image after the bars were saved without one.
            ((Elrevia.Vcl.ActnList.TCustomAction)Manager[2]).ImageIndex = 3;

            // The stream was written before the image index changed, so the 3 read back here comes
            // from the action at load time, not from the stream.
            var Loaded = new TActionManager(Form);
            Stream.Position = 0;
            Loaded.LoadFromStream(Stream);
            Assert.Equal(3, Loaded.ActionBars[1].Items[1].ImageIndex);
        }

        [Fact]
        public void ALinkedListItemTakesTheListAndCaptionOfTheItemAssignedToIt()
        {
            var Form = new Elrevia.Vcl.Forms.TForm(null, 0, 0);
            TActionManager Manager = IdeHost.Jobs018.MakeManager(Form);
            var List = new Elrevia.Vcl.ActnList.TActionList(Form);
            var Source = (TActionListItem)Manager.LinkedActionLists.Add();
            Source.ActionList = List;
            Source.Caption = "Tools";
            var Item = (TActionListItem)Manager.LinkedActionLists.Add();
            // Assign carries over both the list reference and the caption; the list is the same
            // object, as Assert.Same shows.
            Item.Assign(Source);
            Assert.Same(List, Item.ActionList);
            Assert.Equal("Tools", Item.Caption);
        }
    }
}
