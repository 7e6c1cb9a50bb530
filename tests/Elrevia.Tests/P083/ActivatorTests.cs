/*
 * Checks the control and object activators: activation by assembly and type name or by type, the
 * OnActivate event, Active, Control and Clear. The control activator keeps a hosted control only
 * when the object it creates is a control. A failed name lookup returns false without raising the
 * event or changing the current state.
 */
using System.Collections.Generic;
using Elrevia.Vcl;
using Xunit;

namespace Elrevia.Tests.P083
{
    public class ActivatorTests
    {
        [Fact]
        public void ActivatesAControlByAssemblyAndTypeNameAndTellsItsListenerAsTheControlActivator()
        {
            var Activator = new TNetControlActivator("owner");
            var Senders = new List<object>();
            // The handler records its sender, which must be the activator itself.
            Activator.set_OnActivate(Sender => Senders.Add(Sender));
            Assert.True(Activator.Activate("System.Windows.Forms", "System.Windows.Forms.TextBox"));
            Assert.IsType<System.Windows.Forms.TextBox>(Activator.Control);
            Assert.Equal(new object[] { Activator }, Senders);
            Assert.Equal("owner", Activator.Owner);
        }

        [Fact]
        public void AnObjectThatIsNoControlIsActiveWithoutAControlAndAnUnknownNameKeepsItSilently()
        {
            var Activator = new TNetControlActivator(null);
            int Events = 0;
            Activator.set_OnActivate(Sender => Events++);
            // A Timer is no Control, so the activator becomes active while Control stays null.
            Assert.True(Activator.Activate(typeof(System.Windows.Forms.Timer)));
            Assert.True(Activator.Active);
            Assert.Null(Activator.Control);
            // An unknown type or an unknown assembly returns false without throwing, and Events
            // stays at 1 and Active stays true.
            Assert.False(Activator.Activate("System.Windows.Forms", "No.Such.Control"));
            Assert.False(Activator.Activate("No.Such.Assembly", "X"));
            Assert.Equal(1, Events);
            Assert.True(Activator.Active);
            // Clear makes the activator inactive without raising OnActivate, so Events is still 1.
            Activator.Clear();
            Assert.False(Activator.Active);
            Assert.Equal(1, Events);
        }

        [Fact]
        public void ActivatingNullMakesTheObjectActivatorInactiveButStillTellsItsListener()
        {
            var Activator = new TNetObjectActivator(null);
            int Events = 0;
            Activator.set_OnActivate(Sender => Events++);
            Assert.True(Activator.Activate((object)"x"));
            // Activating null returns false and leaves the activator inactive, but OnActivate
            // still fires, which gives two events in all.
            Assert.False(Activator.Activate((object)null));
            Assert.False(Activator.Active);
            Assert.Equal(2, Events);
        }
    }
}
