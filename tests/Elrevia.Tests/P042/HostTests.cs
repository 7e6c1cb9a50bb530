using System;
using System.CodeDom;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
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

        /// <summary>A component whose text the designer changes; it counts the times it is set.</summary>
        [DesignerSerializer(typeof(NoteSerializer), typeof(CodeDomSerializer))]
        public class Note : Component
        {
            public static int Sets;
            private string text = "";
            public string Text { get { return text; } set { text = value; Sets++; } }
        }

        /// <summary>Writes a note's text as one assignment to its name and reads it back.</summary>
        public class NoteSerializer : CodeDomSerializer
        {
            public override object Serialize(IDesignerSerializationManager manager, object value)
            {
                return new CodeAssignStatement(new CodePrimitiveExpression(manager.GetName(value)), new CodePrimitiveExpression(((Note)value).Text));
            }

            public override object Deserialize(IDesignerSerializationManager manager, object codeObject)
            {
                CodeAssignStatement statement = (CodeAssignStatement)codeObject;
                Note note = (Note)manager.GetInstance((string)((CodePrimitiveExpression)statement.Left).Value);
                note.Text = (string)((CodePrimitiveExpression)statement.Right).Value;
                return note;
            }
        }

        /// <summary>A loader that gives the surface a form and a serialization manager, as the
        /// code DOM loader does.</summary>
        private class FormLoader : DesignerLoader
        {
            public override void BeginLoad(IDesignerLoaderHost host)
            {
                DesignerSerializationManager serialization = new DesignerSerializationManager(host);
                serialization.CreateSession();
                host.AddService(typeof(IDesignerSerializationManager), serialization);
                host.CreateComponent(typeof(System.Windows.Forms.Form), "Form1");
                host.EndLoad("Form1", true, null);
            }

            public override void Dispose() { }
        }

        /// <summary>
        /// A surface loaded without the new loader keeps its undo in DesignerUndoRedoManager: a text
        /// set in a transaction is undone, and the redo sets it back once.
        /// </summary>
        [Fact]
        public void ARedoAfterAnUndoSetsTheChangeOnce()
        {
            ServiceContainer services = new ServiceContainer();
            ElreviaDesignSurfaceManager surfaces = new ElreviaDesignSurfaceManager(services);
            services.AddService(typeof(DesignSurfaceManager), surfaces);
            services.AddService(typeof(IDocumentWindowFactory), new DocumentWindowFactoryContainer());
            ElreviaDesignSurface surface = (ElreviaDesignSurface)surfaces.CreateDesignSurface();
            surface.DoInitialLoad(new FormLoader());
            IDesignerHost host = (IDesignerHost)surface.GetService(typeof(IDesignerHost));
            Note note = (Note)host.CreateComponent(typeof(Note), "note1");
            DesignerTransaction transaction = host.CreateTransaction("Text");
            TypeDescriptor.GetProperties(note)["Text"].SetValue(note, "Sent");
            transaction.Commit();
            IElreviaUndoRedo undoRedo = (IElreviaUndoRedo)surface.GetService(typeof(IElreviaUndoRedo));

            undoRedo.Undo();
            Assert.Equal("", note.Text);
            Note.Sets = 0;
            undoRedo.Redo();

            Assert.Equal("Sent", note.Text);
            Assert.Equal(1, Note.Sets);
            Assert.True(undoRedo.CanUndo);
        }
    }
}
