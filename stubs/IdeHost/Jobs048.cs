// Stands in for the native IDE core: the jobs of the unit-test wizard's back end (048), each
// going through the COM class TestFactory as the wizard did.
using System;
using System.IO;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Studio.UnitTest;

namespace IdeHost
{
    public static class Jobs048
    {
        /// <summary>
        /// The wizard's manager: frameworks from UnitTestFrameworks.xml beside IdeHost.exe, the
        /// user's copy in the IDE's application data folder.
        /// </summary>
        public static IUnitTestManager Manager()
        {
            IUnitTestManager manager = new TestFactory();
            string local = ((IOTAService)ElreviaIDE.GetService(typeof(IOTAService))).ApplicationDataDirectory;
            manager.SetFrameworkDataFileLocations(IdeCore.RootDirectory + Path.DirectorySeparatorChar, local + Path.DirectorySeparatorChar);
            return manager;
        }

        /// <summary>
        /// [framework description host]: lists the frameworks and their test runners; with
        /// arguments, first adds a runner to a framework and saves the user's copy of the list.
        /// </summary>
        public static int Frameworks(string[] args)
        {
            IUnitTestManager manager = Manager();
            if (args.Length == 3)
            {
                ((UnitTestRunners)manager.GetUnitTestFramework(args[0]).TestRunners).Add(new UnitTestRunner(args[1], args[2], "", ""));
                UnitTestManager.WriteFrameworkDataFile(UnitTestManager.FrameworksDataFile);
            }
            Console.WriteLine("frameworks: " + UnitTestManager.FrameworksDataFile);
            for (int i = 0; i < manager.SupportedFrameworks.Count; i++)
            {
                IUnitTestFramework framework = manager.SupportedFrameworks[i];
                Console.WriteLine("{0} ({1})", framework.Name, framework.OutputPersonality);
                for (int j = 0; j < framework.TestRunners.Count; j++)
                    Console.WriteLine("  runner {0}: {1}", framework.TestRunners[j].Description, framework.TestRunners[j].HostExecutable);
            }
            return 0;
        }

        /// <summary>file [framework]: writes a test skeleton for the classes of a source file and prints it.</summary>
        public static int Generate(string[] args)
        {
            IUnitTestManager manager = Manager();
            IUnitTestUnit unit = manager.ParseUnit(Path.GetFullPath(args[0]));
            IUnitTestProperties properties = manager.GetUnitTestProperties();
            properties.FrameworkName = args.Length > 1 ? args[1] : UnitTestManager.GetDefaultFrameworkForPersonality(OTAIDEPersonalities.sCSharpPersonality);
            properties.OutputPersonality = manager.GetUnitTestFramework(properties.FrameworkName).OutputPersonality;
            properties.UnitUnderTest = args[0];
            manager.GetUnitTestGenerator().Generate(unit, properties);
            Console.WriteLine(properties.FileName);
            Console.Write(File.ReadAllText(properties.FileName));
            return 0;
        }
    }
}
