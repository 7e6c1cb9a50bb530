using System;
using System.IO;
using System.Linq;
using System.Xml;
using Elrevia.Tests.P081;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.ModuleManager;
using Elrevia.Together.XMLExport;
using Xunit;

[assembly: Elrevia.Together.OpenAPI3.ServiceProvider.TogetherPlugin(typeof(Elrevia.Tests.P055.SourcePlugin))]

namespace Elrevia.Tests.P055
{
    /// <summary>The language plug-in's start, as together-export's: the source model's extension
    /// loads with the providers.</summary>
    public class SourcePlugin : Elrevia.Together.OpenAPI3.Extensibility.TogetherPlugin
    {
        public override void OnPreload() { ExtensionManagerAccess.Manager.Load(new IdeHost.Jobs055.SourceModelProvider()); }
        public override void OnLoad() { }
    }

    // As together-export: a C# project given model support is exported by 055's ModelExporter,
    // and the file read back holds the project's packages, classes and members.
    [Collection("TogetherCore")]
    public class ModelExportTests
    {
        public ModelExportTests(StartedCore core) { }

        [Fact]
        public void ASupportedProjectsModelIsExportedToXml()
        {
            string folder = Path.Combine(Path.GetTempPath(), "elrevia-p055-" + Guid.NewGuid().ToString("N").Substring(0, 8));
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "Shapes.cs"),
                "namespace Demo.Shapes { public class Circle { double radius; public double Area() { return radius; } } }");
            string name = Path.GetFileName(folder);
            File.WriteAllText(Path.Combine(folder, name + ".dproj"), "");
            Entity project = IdeHost.Jobs055.OpenSupported(folder);
            Assert.NotNull(project);
            string file = Path.Combine(folder, name + ".xml");
            new ModelExporter(project, new ModelExportOptions(project)).export(file);

            XmlDocument read = new XmlDocument();
            read.Load(file);
            Assert.Equal("Model", read.DocumentElement.Name);
            Assert.Equal(name, read.DocumentElement.GetAttribute("name"));
            XmlElement circle = (XmlElement)read.SelectSingleNode("/Model/Package[@name='Demo']/Package[@name='Shapes']/Classifier[@name='Circle']");
            Assert.NotNull(circle);
            Assert.Equal("class", circle.GetAttribute("type"));
            Assert.Equal(new[] { "radius:double" }, circle.SelectNodes("Field").Cast<XmlElement>().Select(f => f.GetAttribute("name") + ":" + f.GetAttribute("type")));
            Assert.Equal(new[] { "Area" }, circle.SelectNodes("Method").Cast<XmlElement>().Select(m => m.GetAttribute("name")));
            // Each element's id is the model's, and unique in the file.
            var ids = read.SelectNodes("//Package/@id|//Classifier/@id|//Field/@id|//Method/@id").Cast<XmlAttribute>().Select(a => a.Value).ToList();
            Assert.Equal(ids.Count, ids.Distinct().Count());
        }
    }
}
