/*
 * Checks that a mouse press and release on a selection control, below its only page button, leave
 * that page active. The protected MouseDown and MouseUp handlers are reached through reflection
 * and given the point (10, 150).
 */
using System.Reflection;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.SelectionCtrl;
using Xunit;

namespace Elrevia.Tests.P016
{
    public class SelectionControlTests
    {
        [Fact]
        public void AClickOnTheGapUnderTheButtonsKeepsTheActivePage()
        {
            TSelectionControl C = new TSelectionControl(null);
            TSelectionPage P = new TSelectionPage(null);
            P.SelectionControl = C;
            C.ActivePageIndex = 0;
            foreach (string Name in new[] { "MouseDown", "MouseUp" })        // under the one 24-pixel button
                typeof(TSelectionControl).GetMethod(Name, BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(C, new object[] { TMouseButton.mbLeft, (TShiftState)0, 10, 150 });
            Assert.Same(P, C.ActivePage);
        }
    }
}
