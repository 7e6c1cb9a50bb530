/*
 * Checks the tasks that generate files: the Android manifest, the macOS entitlements, the Android
 * service include file, the bundle config, the UWP deployment map and line files. Each test runs
 * one task through TaskRunner and reads back what it wrote. Template-based tasks get the AppData
 * folder, and every output lands in the test's own temporary folder.
 */
using System;
using System.IO;
using Elrevia.Build.Tasks.Shared;
using Elrevia.Tests.P073;
using Microsoft.Build.Framework;
using Microsoft.Build.Utilities;
using Xunit;

namespace Elrevia.Tests.P001
{
    [Collection("BuildTasks")]
    public class FileGeneratorTests
    {
        // The templates ship in AppData/ beside the task assembly.
        static readonly string AppData = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AppData") + Path.DirectorySeparatorChar;
        /// <summary>
        /// xUnit makes a new instance for each test, so every test gets its own empty folder and
        /// its own TaskRunner log.
        /// </summary>
        readonly string dir = TaskRunner.TempDir();
        readonly TaskRunner runner = new TaskRunner();

        string Out(string name) { return Path.Combine(dir, name); }

        [Fact]
        public void WritesTheAndroidManifestFromTheKeysAndTheTemplate()
        {
            Directory.CreateDirectory(Out("proj"));
            // KeysString is a semicolon-separated list of name=value pairs. The installLocation
            // attribute checked below does not appear among the keys, so the test expects it to
            // come from the template.
            Assert.True(runner.Run(new CreateAndroidManifestFile { AppDataDir = AppData, ProjectDir = Out("proj"), ProjectName = "Hello",
                OutputFile = new TaskItem(Out("AndroidManifest.xml")), KeysString = "package=com.example.hello;versionCode=3;label=Hello;hardwareAccelerated=true" }));
            string text = File.ReadAllText(Out("AndroidManifest.xml"));
            Assert.Contains("package=\"com.example.hello\"", text);
            Assert.Contains("android:versionCode=\"3\"", text);
            Assert.Contains("android:installLocation=\"preferExternal\"", text);
            Assert.Contains("android:value=\"Hello\"", text);
        }

        [Fact]
        public void WritesTheMacOSEntitlementsOfTheEnabledCapabilitiesOnly()
        {
            Directory.CreateDirectory(Out("proj"));
            // Only SandBox and USBDevices are enabled. The expected text puts the usb key directly
            // after the sandbox entry, with a newline and tab between them, so no other capability
            // is written.
            Assert.True(runner.Run(new CreateEntitlementFile { TargetPlatform = "OSX64", AppDataDir = AppData, ProjectDir = Out("proj"),
                OutputFile = new TaskItem(Out("Hello.entitlements")), SandBox = true, USBDevices = true }));
            string text = File.ReadAllText(Out("Hello.entitlements"));
            Assert.Contains("<key>com.apple.security.app-sandbox</key>\n\t<true/>\n\t<key>com.apple.security.device.usb</key>", text);
            Assert.DoesNotContain("network.client", text);

            // A Windows target still counts as success, but it must leave no entitlements file
            // behind.
            Assert.True(runner.Run(new CreateEntitlementFile { TargetPlatform = "Win32", OutputFile = new TaskItem(Out("none.entitlements")) }));
            Assert.False(File.Exists(Out("none.entitlements")));
        }

        [Fact]
        public void WritesTheServiceIncludeFile()
        {
            Assert.True(runner.Run(new GenAndroidServiceIncludeFile { OutputFile = new TaskItem(Out("s.inc")), ProjectName = "Hello", ServiceName = "Sync" }));
            // The function prefix is built from ServiceName, and the library name is "lib" +
            // ProjectName + ".so".
            Assert.Contains("FuncPrefix = 'Java_com_branetec_services_Sync_';", File.ReadAllText(Out("s.inc")));
            Assert.Contains("LibName = 'libHello.so';", File.ReadAllText(Out("s.inc")));
        }

        [Fact]
        public void WritesTheBundleConfigWithTheExtraUncompressedExtensions()
        {
            // The extension ".Dat" is expected to become a glob that matches any letter case, one
            // bracket pair per letter: "**.[dD][aA][tT]". It is added as the last entry of its
            // list.
            Assert.True(runner.Run(new WriteAndroidBundleConfigFile { OutputFile = new TaskItem(Out("b.json")), CompressDexFiles = true, NoCompressFileExts = new[] { ".Dat" } }));
            string text = File.ReadAllText(Out("b.json"));
            // Carriage returns are removed first, so the check holds whichever line ending the
            // task writes.
            Assert.Contains("\"uncompressDexFiles\":{\n    },", text.Replace("\r", ""));
            Assert.Contains(",\"**.[dD][aA][tT]\"]", text);
        }

        [Fact]
        public void WritesTheMapOfDeployedFilesRelativeToTheOutputFolder()
        {
            TaskItem file = new TaskItem("hello.dll");
            file.SetMetadata("RemoteDir", "AppX/Assets");
            file.SetMetadata("RemoteName", "hello.dll");
            // The output folder name "appx" is given in a different case from the "AppX" in
            // RemoteDir.
            Assert.True(runner.Run(new UWPCreateMapFile { DeployFiles = new ITaskItem[] { file }, MetaDataRemoteDirName = "RemoteDir", MetaDataRemoteName = "RemoteName",
                UWPOutputDirName = "appx", ProjectOutputDir = "/out", MapFileName = Out("m.map") }));
            // The expected line is built as follows. The source is ProjectOutputDir + RemoteDir +
            // RemoteName, giving "/out/AppX/Assets/hello.dll". The target drops the leading AppX
            // folder, giving "Assets/hello.dll". Both are quoted and separated by a tab.
            Assert.Equal(new[] { "[Files]", "\"/out/AppX/Assets/hello.dll\"\t\"Assets/hello.dll\"" }, File.ReadAllLines(Out("m.map")));
        }

        [Fact]
        public void RewritesTheLinesFileOnlyWhenTheLinesChanged()
        {
            WriteLinesToFileIfChanged write = new WriteLinesToFileIfChanged { OutputFile = new TaskItem(Out("l.txt")), Lines = new[] { "a", "b" } };
            Assert.True(runner.Run(write));
            DateTime first = new DateTime(2020, 1, 1);
            // Setting a fixed old timestamp lets the next run show whether the file was rewritten.
            File.SetLastWriteTime(Out("l.txt"), first);

            // With RespectOrder off, the same lines in a different order count as unchanged, so
            // the timestamp must stay put.
            write.Lines = new[] { "b", "a" };
            Assert.True(runner.Run(write));
            Assert.Equal(first, File.GetLastWriteTime(Out("l.txt")));

            // With RespectOrder on, the swapped order is a change, and the file is rewritten as b,
            // a.
            write.RespectOrder = true;
            Assert.True(runner.Run(write));
            Assert.Equal(new[] { "b", "a" }, File.ReadAllLines(Out("l.txt")));

            // A line repeated in the file in place of another is a change.
            File.WriteAllLines(Out("l.txt"), new[] { "a", "a" });
            write.RespectOrder = false;
            write.Lines = new[] { "a", "b" };
            Assert.True(runner.Run(write));
            Assert.Equal(new[] { "a", "b" }, File.ReadAllLines(Out("l.txt")));
        }

        [Fact]
        public void WritesLinesWithPrefixQuotesAndSuffix()
        {
            Assert.True(runner.Run(new WriteLinesToFileEx { File = new TaskItem(Out("p.txt")), Lines = new ITaskItem[] { new TaskItem("src#10") },
                LineEnding = 1, RequiresQuotes = true, RemoveCR = true, LinePrefix = "-I", LineSuffix = ";", Overwrite = true }));
            // The expected text keeps only "src" from "src#10". It is wrapped in quotes, given the
            // prefix and suffix, and ended with a lone "\n".
            Assert.Equal("-I\"src\";\n", File.ReadAllText(Out("p.txt")));
        }
    }
}
