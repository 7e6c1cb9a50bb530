using System;
using Elrevia.Vcl.HelpIntfs;
using Moq;
using Xunit;

namespace Elrevia.Tests.P019
{
    public class HelpIntfsTests
    {
        [Fact]
        public void HelpManagerAsksOnlyViewersThatCanHelp()
        {
            // A manager of its own: the unit's shared one also holds the WinHelp viewer once 016's Forms unit starts.
            Type ManagerType = typeof(IHelpSystem).Assembly.GetType("Elrevia.Vcl.HelpIntfs.THelpManager");
            object Manager = Activator.CreateInstance(ManagerType);
            Mock<IExtendedHelpViewer> First = new Mock<IExtendedHelpViewer>();
            Mock<IExtendedHelpViewer> Second = new Mock<IExtendedHelpViewer>();
            Second.Setup(v => v.UnderstandsContext(42, "app.hlp")).Returns(true);
            ManagerType.GetMethod("RegisterViewer").Invoke(Manager, new object[] { First.Object });
            ManagerType.GetMethod("RegisterViewer").Invoke(Manager, new object[] { Second.Object });
            IHelpSystem Help = (IHelpSystem)Manager;

            Help.ShowContextHelp(42, "app.hlp");
            Second.Verify(v => v.DisplayHelpByContext(42, "app.hlp"), Times.Once());
            First.Verify(v => v.DisplayHelpByContext(It.IsAny<int>(), It.IsAny<string>()), Times.Never());

            // With a selector and no viewer that has a table of contents, the help system says so.
            Help.AssignHelpSelector(new Mock<IHelpSelector>().Object);
            Assert.Throws<EHelpSystemException>(() => Help.ShowTableOfContents());
        }
    }
}
