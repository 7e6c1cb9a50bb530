using System;
using System.CodeDom;
using Elrevia.Studio.Host;
using Elrevia.Studio.ToolsAPI;
using Moq;
using Xunit;

namespace Elrevia.Tests.P042
{
    public class HostTests
    {
        /// <summary>
        /// A resource entry (null) is saved as "(None)" and a text in parentheses gets one pair
        /// more; loading the saved config gives both back.
        /// </summary>
        [Fact]
        public void DynamicPropertiesSurviveASaveAndLoad()
        {
            string stored = "";
            Mock<IOTAProjectConfigurationProvider> config = new Mock<IOTAProjectConfigurationProvider>();
            config.Setup(c => c.ReadProjectConfigData()).Returns(() => stored);
            config.Setup(c => c.WriteProjectConfigData(It.IsAny<string>())).Callback<string>(s => stored = s);
            Mock<IOTADotNetProject> project = new Mock<IOTADotNetProject>();
            project.Setup(p => p.ConfigurationProvider).Returns(config.Object);
            Mock<IServiceProvider> services = new Mock<IServiceProvider>();
            services.Setup(s => s.GetService(typeof(IOTADotNetProject))).Returns(project.Object);
            DynamicPropertiesStorage storage = new DynamicPropertiesStorage(services.Object);
            storage.LoadProperties();
            storage.SetValue("Title", null);
            storage.SetValue("Note", "(x)");
            storage.SaveProperties();

            storage.LoadProperties();
            Assert.True(storage.ValueExists("Title"));
            Assert.Null(storage.GetValue("Title"));
            Assert.Equal("(x)", storage.GetValue("Note"));
        }

        /// <summary>
        /// In a case-insensitive language a regenerated field and handler that differ from the
        /// source's only in case are the same members: nothing is dropped or added twice.
        /// </summary>
        [Fact]
        public void ACaseInsensitiveMergeMatchesMembersThatDifferInCase()
        {
            CodeTypeDeclaration target = new CodeTypeDeclaration("Form1");
            CodeMemberField field = new CodeMemberField("System.Windows.Forms.Button", "button1");
            target.Members.Add(field);
            CodeMemberMethod handler = new CodeMemberMethod { Name = "button1_Click" };
            handler.Statements.Add(new CodeSnippetStatement("Close;"));
            target.Members.Add(handler);
            CodeTypeDeclaration source = new CodeTypeDeclaration("Form1");
            source.Members.Add(new CodeMemberField("System.Windows.Forms.Button", "Button1"));
            source.Members.Add(new CodeMemberMethod { Name = "Button1_Click" });

            CodeTypeMerger.MergeType(target, source, true);

            Assert.Equal(2, target.Members.Count);
            Assert.Same(field, target.Members[0]);
            Assert.Same(handler, target.Members[1]);
        }
    }
}
