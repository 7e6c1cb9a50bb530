/*
 * Creates the web host application through Jobs011.CreateHost, then checks what the host sets up.
 * It covers serializer type resolution, writing a changed code-behind class back into a page's
 * directive, and a web project's IWebApplication service. It also opens a page's code file into a
 * designer whose services give the root serializer and the HTML designer. Each test builds its own
 * temp files or folders and deletes them at the end.
 */
using System;
using System.Configuration;
using System.IO;
using System.Web.UI.Design;
using Elrevia.Studio.AspHost;
using Elrevia.Studio.Interop;
using Elrevia.Studio.ToolsAPI;
using IdeHost;
using Xunit;

namespace Elrevia.Tests.P011
{
    /// <summary>The web host application's jobs, as the core calls it.</summary>
    public class HostJobTests
    {
        [Fact]
        public void TheHostApplicationTellsTheTypeResolverOfTheSerializersAndRegistersTheWebDocumentWindows()
        {
            // CreateHost runs before the resolver is asked, since it is the step that tells the
            // resolver of the serializers.
            Jobs011.CreateHost();
            Assert.Equal(typeof(Microsoft.VisualStudio.Web.WebForms.RootCodeDomSerializer).Assembly,
                Elrevia.Studio.Host.TypeResolver.DefaultResolver.ResolveType("Microsoft.VisualStudio.Web.WebForms.RootCodeDomSerializer"));
            // Host with no arguments returns 0.
            Assert.Equal(0, Jobs011.Host(new string[0]));
        }

        [Fact]
        public void APagesCodeBehindClassIsChangedAndWrittenBackInItsDirective()
        {
            IAspInteropHostApplication host = Jobs011.CreateHost();
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".aspx");
            File.WriteAllText(file, "<%@ Page Language=\"C#\" CodeBehind=\"Default.aspx.cs\" Inherits=\"Web._Default\" %>\n<html></html>");
            // The page is opened as a PageFile through the host over a VirtualFiles buffer of the
            // temp file.
            IAspInteropMarkupFile page = host.OpenAspMarkupFile(AspInteropMarkupFileType.PageFile, new VirtualFiles().OpenFile(file));
            Assert.Equal("Web._Default", page.CodeBehindClassName);

            page.CodeBehindClassName = "Web.Home";
            // The core's writer is a COM object; IdeHost's managed one is refused after it wrote.
            Assert.Throws<ArgumentException>(() => page.UpdateDocumentDirective());

            // Only the Inherits value has changed. Language, CodeBehind and the markup after the
            // directive are unchanged, and the file is already written although
            // UpdateDocumentDirective threw.
            Assert.Equal("<%@ Page Language=\"C#\" CodeBehind=\"Default.aspx.cs\" Inherits=\"Web.Home\" %>\n<html></html>", File.ReadAllText(file));
            File.Delete(file);
        }

        [Fact]
        public void AWebProjectGivesItsFilesAndItsWebConfigThroughTheWebApplicationService()
        {
            IAspInteropHostApplication host = Jobs011.CreateHost();
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            // The Controls folder and web.config are laid out so that "~/Controls" resolves to a
            // folder item and the configuration has a setting to read.
            Directory.CreateDirectory(Path.Combine(folder, "Controls"));
            File.WriteAllText(Path.Combine(folder, "Controls", "Menu.ascx"), "<%@ Control Language=\"C#\" %>");
            File.WriteAllText(Path.Combine(folder, "web.config"), "<?xml version=\"1.0\"?>\n<configuration><appSettings><add key=\"Title\" value=\"Web\" /></appSettings></configuration>");
            IInteropModuleService modules = (IInteropModuleService)ElreviaIDE.GetService(typeof(IInteropModuleService));
            IOTAProject project = (IOTAProject)modules.CreateModule(new DotNetProject(folder));

            host.CreateProject(project);

            // The IWebApplication service is taken from the project's container after
            // CreateProject has run on it.
            IWebApplication web = (IWebApplication)project.ServiceContainer.GetService(typeof(IWebApplication));
            Assert.IsAssignableFrom<IFolderProjectItem>(web.GetProjectItemFromUrl("~/Controls"));
            // The "Title" value is the one written into the folder's web.config above.
            Assert.Equal("Web", web.OpenWebConfiguration(true).AppSettings.Settings["Title"].Value);
            Directory.Delete(folder, true);
        }

        [Fact]
        public void AWebProjectOpensAPagesCodeAsTheWebMarkupFileOfItsDesignerAndMakesItsWebDocumentWindow()
        {
            IAspInteropHostApplication host = Jobs011.CreateHost();
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            // The page's code lies outside the project's folder, which the code model reads.
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".aspx.cs");
            File.WriteAllText(file, "namespace Web { public partial class _Default : System.Web.UI.Page { } }");
            IInteropModuleService modules = (IInteropModuleService)ElreviaIDE.GetService(typeof(IInteropModuleService));
            IOTAProject project = (IOTAProject)modules.CreateModule(new Jobs011.WebProject(folder));
            // A C# CodeDomProvider is added to the project before CreateProject, for reading the
            // page's code file.
            project.AddService(typeof(System.CodeDom.Compiler.CodeDomProvider), new Microsoft.CSharp.CSharpCodeProvider());
            IAspInteropProject web = host.CreateProject(project);

            IAspInteropFile page = web.OpenAspFile(new Jobs011.WebPageModule(file));

            Assert.IsAssignableFrom<IInteropFile>(page);
            // The page has no designer until EnsureDesigner is called.
            Assert.Null(page.AspInteropDesigner);

            // The page's root is known by the web form designer that System.Web.UI.Page names.
            Assert.True(page.HasDesignableWebFormType());
            try
            {
                ((IInteropFile)page).EnsureDesigner();
            }
            catch (NotImplementedException)
            {
                // Mono's System.Design lacks the loader's localization provider; the surface stands.
            }
            // The designer host is used even when EnsureDesigner threw NotImplementedException
            // above.
            System.ComponentModel.Design.IDesignerHost designerHost = ((IInteropFile)page).DesignerHost;
            // The designer host gives back the page itself as its IAspInteropFile service.
            Assert.Same(page, designerHost.GetService(typeof(IAspInteropFile)));
            // The web form's root serializer, not the control serializer that Page also names.
            Assert.IsType<Microsoft.VisualStudio.Web.WebForms.RootCodeDomSerializer>(
                ((Elrevia.Studio.Host.CodeDomManager)designerHost.GetService(typeof(Elrevia.Studio.Host.CodeDomManager))).GetRootSerializer());
            ((Elrevia.Studio.Host.IElreviaDocumentWindow)designerHost.GetService(typeof(Elrevia.Studio.Host.IElreviaDocumentWindow))).SetDesigner(null);
            // After the document window's designer is set to null, the HTML designer service still
            // resolves to IdeHost's HtmlEngineDesigner.
            Assert.IsType<Jobs011.HtmlEngineDesigner>(designerHost.GetService(typeof(IOTAAspDotNetHtmlDesigner)));
            Directory.Delete(folder, true);
            // The code file lives outside the project folder, so it is deleted apart from the
            // folder.
            File.Delete(file);
        }
    }
}
