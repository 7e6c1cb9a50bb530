using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Xml;
using Xunit;

namespace Elrevia.Tests.P055
{
    // together-export, run as its own IdeHost process (its language stand-in is then the only
    // provider of the model's projects; in this process the test plug-ins' stores also serve the
    // model): a C# project given model support is exported by 055's ModelExporter, and the file
    // read back holds the project's packages, classes and members.
    public class ModelExportTests
    {
        [Fact]
        public void ASupportedProjectsModelIsExportedToXml()
        {
            string folder = Path.Combine(Path.GetTempPath(), "elrevia-p055-" + Guid.NewGuid().ToString("N").Substring(0, 8));
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "Shapes.cs"),
                "namespace Demo.Shapes { public class Circle { double radius; public double Area() { return radius; } } }");
            string name = Path.GetFileName(folder);
            File.WriteAllText(Path.Combine(folder, name + ".dproj"), "");
            string file = Path.Combine(folder, name + ".xml");
            string host = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
                "../../../../../stubs/IdeHost/bin/Debug/net48/IdeHost.exe"));
            Process job = Process.Start(new ProcessStartInfo("mono", "\"" + host + "\" together-export \"" + folder + "\" \"" + file + "\"")
                { UseShellExecute = false, RedirectStandardOutput = true });
            string output = job.StandardOutput.ReadToEnd();
            job.WaitForExit();
            Assert.True(job.ExitCode == 0, output);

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
