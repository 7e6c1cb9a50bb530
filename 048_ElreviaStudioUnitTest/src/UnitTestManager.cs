/*
 * Static hub for the unit test feature. It holds the framework data file locations, the lazily
 * loaded framework list and the project settings, which all callers share. The first access to
 * SupportedFrameworks loads the list. It reads the local data file if that file is newer than the
 * master file. Otherwise it reads the master file and copies it to the local path.
 * SetFrameworkDataFileLocations must therefore be called before that first access, because later
 * changes to the locations do not reload the cached list.
 */
using System;
using System.CodeDom.Compiler;
using Elrevia.Studio.ToolsAPI;
using System.Xml.Serialization;
using System.IO;

namespace Elrevia.Studio.UnitTest
{
    public class UnitTestManager
    {
        public static string FrameworksDataFile
        {
            // The path is plain concatenation, so the location must end with a separator:
            // "C:\Data\" gives "C:\Data\UnitTestFrameworks.xml". An empty location gives a
            // relative file name.
            get { return sLocalPath + "UnitTestFrameworks.xml"; }
        }

        public static string MasterFrameworksDataFile
        {
            get { return sMasterPath + "UnitTestFrameworks.xml"; }
        }

        public static void SetFrameworkDataFileLocations(string master, string local)
        {
            sMasterPath = master;
            sLocalPath = local;
        }

        public static IOTAModuleServices ModuleServices
        {
            get { return (IOTAModuleServices) ElreviaIDE.GetService(typeof(IOTAModuleServices)); }
        }

        public static XmlSerializer FrameworkListSerializer
        {
            // Builds a new serializer on each access, naming UnitTestFramework as an extra type.
            get { return new XmlSerializer(typeof(FrameworkList), new Type[] {typeof(UnitTestFramework)});}
        }

        public static bool PersonalitySupportsFramework(string personalityName, string frameworkName)
        {
            IUnitTestFramework aFramework = GetUnitTestFramework(frameworkName);
            // Returns false for an unknown framework. The personality comparison is
            // case-sensitive.
            if (aFramework != null && aFramework.OutputPersonality.Equals(personalityName))
                return true;
            return false;
        }

        public static string GetDefaultFrameworkForPersonality(string personalityName)
        {
            // The first framework in data-file order that matches the personality wins. An empty
            // string means none matched.
            foreach (IUnitTestFramework aFramework in SupportedFrameworks)
            {
                if (aFramework.OutputPersonality.Equals(personalityName))
                    return aFramework.Name;
            }

            return string.Empty;
        }

        public static IUnitTestFramework GetUnitTestFramework(string frameworkName)
        {
            foreach (UnitTestFramework framework in SupportedFrameworks)
            {
                if (framework.Name == frameworkName)
                    return framework;
            }

            return null;
        }

        /// <summary>
        /// Keeps the existing UnitTestFrameworks object and swaps in the deserialized
        /// FrameworkList, so references already handed out see the new data.
        /// </summary>
        public static void ReadFrameworkDataFile(string fileName)
        {
            TextReader xmlReader = new StreamReader(fileName);
            SupportedFrameworks.FrameworkCollection = 
                (FrameworkList)FrameworkListSerializer.Deserialize(xmlReader);
            xmlReader.Close();
        }

        /// <summary>
        /// Overwrites the file with the current in-memory list.
        /// </summary>
        public static void WriteFrameworkDataFile(string fileName)
        {
            TextWriter xmlWriter = new StreamWriter(fileName);
            FrameworkListSerializer.Serialize(xmlWriter, 
                SupportedFrameworks.FrameworkCollection);
            xmlWriter.Close();
        }

        /// <summary>
        /// Each call returns a new, independent properties object.
        /// </summary>
        public static UnitTestProperties GetUnitTestProperties()
        {
            UnitTestProperties result = new UnitTestProperties();
            return result;
        }

        public static UnitTestGenerator GetUnitTestGenerator()
        {
            return new UnitTestGenerator();
        }

        public static UnitTestUnit ParseUnit(string unitUnderTest)
        {
            UnitTestUnit unitDecl =  new UnitTestUnit(unitUnderTest);
            return unitDecl;
        }

        /// <summary>
        /// Replaces any cached list with an empty one.
        /// </summary>
        public static UnitTestFrameworks NewFrameworkList()
        {
            sFrameworks = new UnitTestFrameworks();
            return sFrameworks;
        }

        /// <summary>
        /// The list of unit test frameworks supported by the current installation.
        /// </summary>
        public static UnitTestFrameworks SupportedFrameworks
        {
            get
            {
                if (sFrameworks == null)
                {
                    // The empty list must be installed first. ReadFrameworkDataFile reads
                    // SupportedFrameworks, so it then finds a non-null list and does not start
                    // loading again.
                    NewFrameworkList();

                    // The local copy is used only when it exists and is strictly newer than the
                    // master. A missing file reports a very early fixed write time, so a local
                    // file wins when the master is absent.
                    if (File.Exists(FrameworksDataFile) && 
                        (File.GetLastWriteTime(FrameworksDataFile) > File.GetLastWriteTime(MasterFrameworksDataFile)))
                    {
                        ReadFrameworkDataFile(FrameworksDataFile);
                    }
                    else
                    {
                        // Reading the master and then writing it out refreshes the local copy.
                        // That copy gets a newer timestamp, so it is chosen on the next load.
                        ReadFrameworkDataFile(MasterFrameworksDataFile);

                        WriteFrameworkDataFile(FrameworksDataFile);
                    }
                }

                return sFrameworks;
            }
        }

        /// <summary>
        /// Created on first access with its defaults. Nothing in this class loads or saves it.
        /// </summary>
        public static IUnitTestProjectSettings UnitTestProjectSettings
        {
            get
            {
                if (sProjectSettings == null)
                {
                    sProjectSettings = new UnitTestProjectSettings();
                }
                return sProjectSettings;
            }
        }

        private static UnitTestFrameworks sFrameworks = null;
        private static UnitTestProjectSettings  sProjectSettings = null;
        private static string sMasterPath = string.Empty;
        private static string sLocalPath = string.Empty;
    }
}
