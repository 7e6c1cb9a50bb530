/*
 * Checks two string lists that normally sit on native controls, here with no window behind them.
 * For the extended combo box, WindowlessStrings hands its base the class reference
 * WindowlessItemsClass, which makes WindowlessItems whose SetItem does nothing. Writing a string
 * or object at an index then changes the held item without any native message. The header's string
 * list is made by reflection, by its type name, with no header attached.
 */
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.ComCtrls;
using Xunit;

namespace Elrevia.Tests.P016
{
    public class ControlStringsTests
    {
        // The extended combo box's items with the native control's item messages left out.
        class WindowlessItems : TComboExItems
        {
            public WindowlessItems(System.MarshalByRefObject AOwner, TCollectionItem.MetaTCollectionItem ItemClass) : base(AOwner, ItemClass) { }
            protected override void SetItem(int Index) { }
        }

        class WindowlessItemsClass : TComboExItems.mp
        {
            public override object Create(System.MarshalByRefObject AOwner, TCollectionItem.MetaTCollectionItem ItemClass) { return new WindowlessItems(AOwner, ItemClass); }
        }

        class WindowlessStrings : TComboBoxExStrings
        {
            public WindowlessStrings() : base(null) { }
            protected override TComboExItems.mp GetItemsClass() { return new WindowlessItemsClass(); }
        }

        [Fact]
        public void AComboBoxExsStringOrObjectSetAtAnIndexReplacesThatItem()
        {
            TComboBoxExStrings Items = new WindowlessStrings();
            Items.Add("one");
            Items.Add("two");
            // Setting an existing index replaces that item rather than adding one, so the count
            // checked below stays 2.
            Items[0] = "first";
            Items.set_Objects(1, Items);
            Assert.Equal(2, Items.ItemsEx.Count);
            Assert.Equal("first", Items[0]);
            Assert.Equal("two", Items[1]);
            Assert.Same(Items, Items.GetObject(1));
        }

        [Fact]
        public void HeaderStringsWithoutAHeaderTakeAnAssignedListWithANewTitle()
        {
            TStrings Sections = (TStrings)System.Activator.CreateInstance(typeof(Elrevia.Vcl.ExtCtrls.THeader).Assembly.GetType("Elrevia.Vcl.ExtCtrls.THeaderStrings"));
            Sections.Add("Name");
            TStringList Source = new TStringList();
            Source.Add("Name");
            Source.Add("Size");
            // Assign replaces the earlier "Name" entry, so the result is two sections, not three.
            Sections.Assign(Source);
            Assert.Equal(2, Sections.Count);
            Assert.Equal("Name", Sections[0]);
            Assert.Equal("Size", Sections[1]);
        }
    }
}
