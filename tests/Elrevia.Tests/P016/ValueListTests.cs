using System;
using System.Reflection;
using System.Runtime.Serialization;
using Elrevia.Vcl.ExtCtrls;
using Elrevia.Vcl.ValEdit;
using Xunit;

namespace Elrevia.Tests.P016
{
    /// <summary>
    /// The value list editor's rows (key=value lines with their settings), on an editor made by
    /// its constructor, and a radio group's item index. The group and its buttons are made
    /// without their constructors: a group's sets its width, which lays it out, and the layout
    /// measures the caption on the group's canvas, which asks for its window (no parent:
    /// SParentRequired; with one, CreateWindowEx, which is not stood in for).
    /// </summary>
    public class ValueListTests
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        static TValueListStrings Strings(TKeyOptions Options)
        {
            TValueListEditor Editor = new TValueListEditor(null);
            Editor.KeyOptions = Options;
            return (TValueListStrings)Editor.Strings;
        }

        [Fact]
        public void ARowsSettingsFollowItThroughInsertsAndExchanges()
        {
            TValueListStrings S = Strings((TKeyOptions)0);
            S.Add("Left=1");
            S.Add("Top=2");
            S[(object)"Top"].KeyDesc = "the top edge";
            S.Insert(0, "Width=3");
            Assert.Equal("Top=2", S.Get(2));
            Assert.Equal("the top edge", S[(object)2].KeyDesc);
            S.Exchange(0, 2);
            Assert.Equal("the top edge", S[(object)0].KeyDesc);
            Assert.Equal("", S[(object)2].KeyDesc);
        }

        [Fact]
        public void AKeyWithAnEqualsSignIsRefusedAndAUniqueKeyOnlyOnce()
        {
            TValueListStrings S = Strings(TKeyOptions.keyUnique);
            Assert.ThrowsAny<Exception>(() => S.KeyIsValid("A=B", false));   // even when not asked to raise
            S.Add("Name=one");
            S.Add("=empty keys may repeat");
            S.Add("=empty keys may repeat");
            Assert.ThrowsAny<Exception>(() => S.Add("Name=two"));
            S.Put(0, "Name=changed");                   // its own key again is no conflict
            Assert.Equal("Name=changed", S.Get(0));
            Assert.ThrowsAny<Exception>(() => S.Put(1, "Name=three"));
            Assert.Equal(3, S.Count);
        }

        [Fact]
        public void WithoutUniqueKeysTheSameKeyStandsTwice()
        {
            TValueListEditor Editor = new TValueListEditor(null);
            TValueListStrings S = (TValueListStrings)Editor.Strings;
            S.Add("Name=one");
            S.Add("Name=two");
            Assert.Equal((2, 3), (S.Count, Editor.RowCount));        // the editor: a title row, then one a line
            Assert.True(S.KeyIsValid("Name", false));
        }

        [Fact]
        public void ARowDraggedUnderTheTitleRowMovesItsOwnLine()
        {
            TValueListEditor Editor = new TValueListEditor(null);
            TValueListStrings S = (TValueListStrings)Editor.Strings;
            S.Add("Left=1");
            S.Add("Top=2");
            S.Add("Width=3");
            // grid rows 1..3 under the title row: the last one dragged to the top
            typeof(Elrevia.Vcl.Grids.TCustomGrid).GetMethod("MoveRow", Any).Invoke(Editor, new object[] { 3, 1 });
            Assert.Equal(new[] { "Width=3", "Left=1", "Top=2" }, new[] { S.Get(0), S.Get(1), S.Get(2) });
        }

        static TCustomRadioGroup Group(int Buttons)
        {
            TCustomRadioGroup G = (TCustomRadioGroup)FormatterServices.GetUninitializedObject(typeof(TCustomRadioGroup));
            Elrevia.Vcl.Classes.TList List = new Elrevia.Vcl.Classes.TList();
            Type ButtonType = typeof(TCustomRadioGroup).Assembly.GetType("Elrevia.Vcl.ExtCtrls.TGroupButton");
            for (int I = 0; I < Buttons; I++)
                List.Add(FormatterServices.GetUninitializedObject(ButtonType));
            typeof(TCustomRadioGroup).GetField("axb", Any).SetValue(G, List);
            typeof(TCustomRadioGroup).GetField("axd", Any).SetValue(G, -1);
            return G;
        }

        static int ItemIndex(TCustomRadioGroup G, int? Value = null)
        {
            PropertyInfo P = typeof(TCustomRadioGroup).GetProperty("ItemIndex", Any);
            if (Value != null) P.SetValue(G, Value.Value);
            return (int)P.GetValue(G);
        }

        [Fact]
        public void AClickedButtonBecomesTheItemUnlessTheGroupChecksItItself()
        {
            TCustomRadioGroup G = Group(3);
            Elrevia.Vcl.Classes.TList List = (Elrevia.Vcl.Classes.TList)typeof(TCustomRadioGroup).GetField("axb", Any).GetValue(G);
            MethodInfo ButtonClick = typeof(TCustomRadioGroup).GetMethod("ButtonClick", Any);
            int Clicks = 0;
            G.OnClick += delegate { Clicks++; };
            ButtonClick.Invoke(G, new object[] { List[1] });
            Assert.Equal((1, 1), (ItemIndex(G), Clicks));
            typeof(TCustomRadioGroup).GetField("axg", Any).SetValue(G, true);   // UpdateButtons checking a button
            ButtonClick.Invoke(G, new object[] { List[2] });
            Assert.Equal((1, 1), (ItemIndex(G), Clicks));
        }

        [Fact]
        public void WhileARadioGroupIsReadItsItemIndexIsKeptAsWritten()
        {
            TCustomRadioGroup G = Group(1);
            typeof(TCustomRadioGroup).GetField("axf", Any).SetValue(G, true);
            Assert.Equal(5, ItemIndex(G, 5));
        }
    }
}
