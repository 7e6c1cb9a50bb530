/*
 * Starts the IDE core and points a TestFactory manager at the framework data files. It then checks
 * that the shipped frameworks load and a local copy is written, and that a test skeleton is
 * generated from a parsed C# source.
 */
using System;
using System.IO;
using Elrevia.Studio.UnitTest;
using Xunit;

namespace Elrevia.Tests.P048
{
    public class UnitTestJobTests
    {
        // The framework list is loaded once a process: every test points it at the shipped file
        // and one local folder.
        static readonly string Local = Path.Combine(Path.GetTempPath(), "P048-" + System.Diagnostics.Process.GetCurrentProcess().Id) + Path.DirectorySeparatorChar;

        static IUnitTestManager Manager()
        {
            IdeHost.IdeCore.Start();
            Directory.CreateDirectory(Local);
            IUnitTestManager manager = new TestFactory();
            // The first location is the application folder holding the shipped file, and the
            // second is the local folder where the copy is saved.
            manager.SetFrameworkDataFileLocations(AppDomain.CurrentDomain.BaseDirectory + Path.DirectorySeparatorChar, Local);
            return manager;
        }

        [Fact]
        public void TheShippedFrameworksLoadAndTheirLocalCopyIsSaved()
        {
            IUnitTestManager manager = Manager();

            IUnitTestFramework nunit = manager.GetUnitTestFramework("NUnit");
            Assert.Equal("NUnit", UnitTestManager.GetDefaultFrameworkForPersonality("CSharp.Personality"));
            Assert.Equal("nunit-console.exe", nunit.GetTestRunner("NUnit Console").HostExecutable);
            Assert.True(nunit.CodeGenOptions.UsesAttributes);
            // Loading the frameworks leaves a local copy named UnitTestFrameworks.xml.
            Assert.True(File.Exists(Local + "UnitTestFrameworks.xml"));

            string saved = Local + "saved.xml";
            // The written file is read back with the same serializer to check that it round-trips.
            UnitTestManager.WriteFrameworkDataFile(saved);
            using (StreamReader reader = new StreamReader(saved))
            {
                FrameworkList list = (FrameworkList)UnitTestManager.FrameworkListSerializer.Deserialize(reader);
                Assert.Equal("Test", list[0].CodeGenSettings.TestMethodAttribute);
                Assert.Equal("NUnit Console", list[0].TestRunnerCollection[0].Description);
            }
        }

        [Fact]
        public void ASkeletonIsGeneratedForTheEnabledMethodsOfAUnit()
        {
            IUnitTestManager manager = Manager();
            string source = Local + "Calc.cs";
            // The source has two Add overloads, Clear and Skip. The parsed methods follow source
            // order: 0 and 1 are Add, 2 is Clear and 3 is Skip.
            File.WriteAllText(source, "using System;\nnamespace Sample {\n public class Calc {\n  public int Add(int a, int b) { return a + b; }\n  public int Add(int a, int b, int c) { return a + b + c; }\n  public void Clear() { }\n  public void Skip() { }\n }\n}\n");

            IUnitTestUnit unit = manager.ParseUnit(source);
            // A signature lists full parameter type names, then a colon and the return type.
            Assert.Equal("Add(System.Int32 a, System.Int32 b, System.Int32 c): System.Int32", unit.Classes[0].Methods[1].Signature);
            // Skip is disabled, so no test is generated for it.
            unit.Classes[0].Methods[3].Enabled = false;
            IUnitTestProperties properties = manager.GetUnitTestProperties();
            properties.FrameworkName = "NUnit";
            properties.OutputPersonality = "CSharp.Personality";
            properties.UnitUnderTest = source;
            // The framework, output personality and unit under test must all be set before
            // Generate.
            manager.GetUnitTestGenerator().Generate(unit, properties);

            // The output name comes from the source file: Calc.cs gives CalcTests.cs in the same
            // folder.
            Assert.Equal(Local + "CalcTests.cs", properties.FileName);
            string test = File.ReadAllText(properties.FileName);
            Assert.Contains("using NUnit.Framework;", test);
            Assert.Contains("public class TestCalc", test);
            Assert.Contains("this.FCalc = new Calc();", test);
            Assert.Contains("int ReturnValue = this.FCalc.Add(a, b, c);", test);
            // Overloads are told apart by a numeric suffix, so the second Add gets TestAdd1.
            Assert.Contains("public void TestAdd1()", test);
            Assert.Contains("this.FCalc.Clear();", test);
            Assert.DoesNotContain("Skip", test);
        }
    }
}
