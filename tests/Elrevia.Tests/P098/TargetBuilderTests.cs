/*
 * Each test writes a .resx file holding one German string and converts it to a binary .resources
 * file. It then registers that file in BuildData and has TargetBuilder build from it. One test
 * emits a de-DE satellite of a source assembly and inspects it with Mono.Cecil; the other writes a
 * single .resources file and reads it back. Clean removes the generated file and the folder after
 * each test.
 */
using System;
using System.Collections;
using System.IO;
using System.Resources;
using ResourceReaderWriter;
using TargetBuildLib;
using Xunit;

namespace Elrevia.Tests.P098
{
    public class TargetBuilderTests
    {
        // Translated strings, from a .resx file to the .resources file the builder reads. The
        // builder joins its resource folder and file names with '\'.
        static string WriteResources(string dir, string name)
        {
            string resx = Path.Combine(dir, name + ".resx");
            ResXWriter writer = new ResXWriter(resx);
            writer.AddResource("Greeting", "Hallo");
            writer.Close();
            // Each ResX entry is copied into the ResourceWriter, which writes the file when the
            // using block disposes it.
            using (ResourceWriter resources = new ResourceWriter(dir + "\\" + name + ".resources"))
            {
                IDictionaryEnumerator e = new ResXReader(resx, null, false).GetResourceEnumerator();
                while (e.MoveNext()) resources.AddResource((string)e.Key, e.Value);
            }
            // Only the file name is returned, and BuildData resolves it against the resource
            // folder it was given.
            return name + ".resources";
        }

        // Without MONO_IOMAP the '\' stays in the .resources file's name, which then lies beside
        // the folder in the temp folder, where a later folder scan would meet it.
        static void Clean(string dir, string name)
        {
            File.Delete(dir + "\\" + name + ".resources");
            // The recursive delete also removes the de-DE folder and the assembly built into it.
            Directory.Delete(dir, true);
        }

        static Hashtable ReadResources(Stream stream)
        {
            Hashtable read = new Hashtable();
            // Disposing the ResourceReader closes the stream it was given, so callers need not
            // close it; Hashtable.Add throws on a repeated key.
            using (ResourceReader reader = new ResourceReader(stream))
                foreach (DictionaryEntry entry in reader) read.Add(entry.Key, entry.Value);
            return read;
        }

        [Fact]
        public void BuildsASatelliteAssemblyForTheTargetCulture()
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(dir, "de-DE"));
            string source = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "096_ResourceReaderWriter.dll");
            string target = Path.Combine(dir, "de-DE", "096_ResourceReaderWriter.resources.dll");
            BuildData data = new BuildData(source, target, dir, new System.Collections.Specialized.StringCollection(), 0x0407, false, false);
            // The first argument is the manifest name the satellite must carry, as checked below;
            // the second is the file written into dir.
            data.AddResource("ResourceReaderWriter.Strings.de-DE.resources", WriteResources(dir, "Strings.de-DE"), false);

            BuildResult result = new TargetBuilder().BuildTargetAssembly(data, Frameworks.Net40);

            // The test expects a null BuildResult when the build succeeds.
            Assert.Null(result);
            Mono.Cecil.AssemblyDefinition satellite = Mono.Cecil.AssemblyDefinition.ReadAssembly(target);
            Assert.Equal("096_ResourceReaderWriter.resources", satellite.Name.Name);
            Assert.Equal("de-DE", satellite.Name.Culture);
            // Takes the first module resource and casts it, so the test fails unless the
            // satellite's first resource is embedded.
            Mono.Cecil.EmbeddedResource res = (Mono.Cecil.EmbeddedResource)satellite.MainModule.Resources[0];
            Assert.Equal("ResourceReaderWriter.Strings.de-DE.resources", res.Name);
            Assert.Equal("Hallo", ReadResources(res.GetResourceStream())["Greeting"]);
            Clean(dir, "Strings.de-DE");
        }

        [Fact]
        public void WritesASingleResourcesFile()
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string target = Path.Combine(dir, "out.resources");
            // The source assembly is null here, since only a .resources file is written and no
            // assembly is read.
            BuildData data = new BuildData(null, target, dir, 0x0407, false);
            data.AddResource("Strings", WriteResources(dir, "Strings.de"), false);

            Assert.Null(new TargetBuilder().CreateSingleResourceFile(data));
            // The stream from File.OpenRead is closed when ReadResources disposes its reader.
            Assert.Equal("Hallo", ReadResources(File.OpenRead(target))["Greeting"]);
            Clean(dir, "Strings.de");
        }
    }
}
