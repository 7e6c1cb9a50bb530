using System.Windows.Forms;
using Elrevia.Together.InternalAPI.UI.PropertySheet;
using Xunit;

namespace Elrevia.Tests.P038
{
    public class PropertySheetTests
    {
        // Mono's PropertyGrid builds no property tabs, so the rows that TgPropertyTab makes from
        // the items are not shown there; the sheet itself opens and holds its items.
        [Fact]
        public void PropertySheetOpensWithItsItems()
        {
            PropertySheet sheet = new PropertySheet();
            IPropertySheetItems items = sheet.TgPropertyGrid.Items;
            items.Add(new PropertySheetItem("$name", typeof(string), "Order", "Name", "General"));
            items.Add(new PropertySheetItem("$abstract", typeof(bool), false, "Abstract", "General", null, false, false));

            using (Form form = new Form())
            {
                PropertyGrid grid = sheet.TgPropertyGrid.PropertyGridControl;
                form.Controls.Add(grid);
                form.Show();
                Application.DoEvents();
                Assert.True(grid.IsHandleCreated);
                Assert.Same(items, grid.SelectedObject);
                Assert.Equal(2, sheet.TgPropertyGrid.Items.Count);
                // An edit counts as a change until the item is reset to its default.
                IPropertySheetItem item = sheet.TgPropertyGrid.Items.FindByName("$abstract");
                item.Value = true;
                Assert.True(item.IsValueChanged());
                item.ResetValue();
                Assert.False(item.IsValueChanged());
                Assert.Null(sheet.TgPropertyGrid.Items.FindByName("$type"));
            }
        }
    }
}
