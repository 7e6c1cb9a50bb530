/*
 * Checks what starting the IDE core sets up: the service container that ElreviaIDE exposes, the
 * host registered as idle notifier, the OTA service, and the ServicesCreated event. It also checks
 * that the message service adds groups, raises MessageGroupAdded, and stores tool messages in the
 * core's message group.
 */
using Elrevia.Studio.Interop;
using Elrevia.Studio.ToolsAPI;
using Xunit;

namespace Elrevia.Tests.P031
{
    public class StartTests
    {
        [Fact]
        public void TheHostBuildsTheServiceContainerAndRaisesServicesCreated()
        {
            bool servicesCreated = false;
            // The handler is attached before Start, since the flag is expected to be set by
            // starting the core.
            ElreviaIDE.ServicesCreated += delegate { servicesCreated = true; };

            IdeHost.IdeCore.Start();

            Assert.Equal("Elrevia.Studio.Interop.IDEServiceContainer", ElreviaIDE.Services.GetType().FullName);
            Assert.Same(IdeHost.IdeCore.Host, ElreviaIDE.GetService(typeof(IOTAIdleNotifier)));
            Assert.IsType<IdeHost.OTAService>(ElreviaIDE.OTAService);
            Assert.True(servicesCreated);
        }

        [Fact]
        public void TheMessageServiceRelaysGroupsOfTheCoresMessageView()
        {
            IdeHost.IdeCore.Start();
            IOTAMessageService messages = (IOTAMessageService)ElreviaIDE.GetService(typeof(IOTAMessageService));
            string added = null;
            messages.MessageGroupAdded += delegate(object sender, MessageGroupEventArgs args) { added = args.Group.Name; };

            IOTAMessageGroup group = messages.AddMessageGroup("Trace");
            System.IntPtr lineRef;
            messages.AddToolMessage("a.pas", "checked", "Trace", 3, 1, System.IntPtr.Zero, out lineRef, group);

            Assert.Equal("Trace", added);
            Assert.Same(group, messages.GetGroup("Trace"));
            // The one tool message becomes a single line of the group, reached by casting the
            // group to the host's MessageGroup.
            Assert.Single(((IdeHost.MessageGroup)group).Lines);
        }
    }
}
