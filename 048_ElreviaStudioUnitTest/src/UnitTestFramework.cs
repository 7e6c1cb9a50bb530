/*
 * UnitTestFramework holds one framework's settings, and FrameworkList is the XML root that
 * serializes a list of frameworks. UnitTestFrameworks wraps a FrameworkList for COM access and
 * enumeration. Each framework creates its code generation options, project options and runners on
 * first access. It exposes them twice: concrete-typed properties are serialized, and
 * interface-typed properties are marked XmlIgnore for COM callers. UnitTestManager replaces the
 * FrameworkList inside UnitTestFrameworks after it deserializes a data file.
 */
using System;
using System.Collections;
using System.Xml.Serialization;

namespace Elrevia.Studio.UnitTest
{
    public class UnitTestFramework : IUnitTestFramework
    {
        /// <summary>
        /// String fields start empty rather than null, so a framework that was never given a name
        /// still compares and concatenates without a null check.
        /// </summary>
        private string mName = string.Empty;
        private string mOutputPersonality = string.Empty;
        private string mBaseLocation = string.Empty;
        private string mSourceLocation = string.Empty;
        private string mExecutableLocation = string.Empty;
        /// <summary>
        /// The three option objects stay null until a getter first creates them.
        /// </summary>
        private UnitTestCodeGenOptions mCodeGenOptions = null;
        private UnitTestProjectOptions mProjectOptions = null;
        private UnitTestRunners mTestRunners = null;

        /// <summary>
        /// A public parameterless constructor is required by XmlSerializer to rebuild frameworks
        /// from the data file.
        /// </summary>
        public UnitTestFramework()
        {
        }

        public UnitTestFramework(string aName, string aPers)
        {
            Name = aName;
            OutputPersonality = aPers;
        }

        public string Name
        {
            get { return mName; }
            set { mName = value; }
        }

        public string OutputPersonality
        {
            get { return mOutputPersonality; }
            set { mOutputPersonality = value; }
        }

        public string BaseLocation
        {
            get { return mBaseLocation; }
            set { mBaseLocation = value; }
        }

        public string SourceLocation
        {
            get { return mSourceLocation; }
            set { mSourceLocation = value; }
        }

        public string ExecutableLocation
        {
            get { return mExecutableLocation; }
            set { mExecutableLocation = value; }
        }

        /// <summary>
        /// The concrete type is exposed for XmlSerializer, which cannot serialize interface-typed
        /// members. Because the getter creates the object when it is missing, serializing always
        /// writes a CodeGenOptions element.
        /// </summary>
        [XmlElement("CodeGenOptions")]
        public UnitTestCodeGenOptions CodeGenSettings
        {
            get
            {
                if (mCodeGenOptions == null)
                    mCodeGenOptions = new UnitTestCodeGenOptions();
                return mCodeGenOptions;
            }
            set { mCodeGenOptions = value; }
        }

        /// <summary>
        /// Interface view of the same object that CodeGenSettings returns; it is ignored by the
        /// serializer.
        /// </summary>
        [XmlIgnore()]
        public IUnitTestCodeGenOptions CodeGenOptions
        {
            get { return CodeGenSettings; }
        }

        [XmlElement("ProjectOptions")]
        public UnitTestProjectOptions ProjectSettings
        {
            get
            {
                if (mProjectOptions == null)
                    mProjectOptions = new UnitTestProjectOptions();
                return mProjectOptions;
            }
            set { mProjectOptions = value; }
        }

        [XmlIgnore()]
        public IUnitTestProjectOptions ProjectOptions
        {
            get { return ProjectSettings; }
        }

        /// <summary>
        /// Creates the runner wrapper on first use, so TestRunnerCollection and TestRunners always
        /// share one instance.
        /// </summary>
        private UnitTestRunners GetRunners()
        {
            if (mTestRunners == null)
                mTestRunners = new UnitTestRunners();
            return mTestRunners;
        }

        /// <summary>
        /// Serialization goes through the wrapper's internal list. The setter swaps the list object
        /// inside the existing wrapper, so callers that already hold TestRunners see the new
        /// runners.
        /// </summary>
        [XmlElement("TestRunners")]
        public TestRunnerList TestRunnerCollection
        {
            get { return GetRunners().TestRunnerCollection; }
            set { GetRunners().TestRunnerCollection = value; }
        }

        [XmlIgnore()]
        public IUnitTestRunners TestRunners
        {
            get { return GetRunners(); }
        }

        /// <summary>
        /// Searches the runners in list order with an exact, case-sensitive comparison against
        /// Description. The first match is returned as a clone, so the caller can change it without
        /// touching the stored runner. Returns null when nothing matches.
        /// </summary>
        public IUnitTestRunner GetTestRunner(string runnerName)
        {
            foreach (IUnitTestRunner aRunner in (IEnumerable)TestRunners)
            {
                if (aRunner.Description == runnerName)
                    return (IUnitTestRunner)(aRunner as ICloneable).Clone();
            }

            return null;
        }
    }

    /// <summary>
    /// XML root element for a framework data file; its elements carry the given XML namespace.
    /// </summary>
    [XmlRoot("Frameworks", Namespace="www.elrevia.com/schemas/unittesting")]
    public class FrameworkList
    {
        private ArrayList mFrameworks;

        public FrameworkList()
        {
            mFrameworks = new ArrayList();
        }

        internal IEnumerator GetEnumerator()
        {
            return mFrameworks.GetEnumerator();
        }

        public void Add(UnitTestFramework framework)
        {
            mFrameworks.Add(framework);
        }

        public void Remove(UnitTestFramework framework)
        {
            mFrameworks.Remove(framework);
        }

        public int Count
        {
            get
            {
                return mFrameworks.Count;
            }
        }

        public UnitTestFramework this[int index]
        {

            get
            {
                return (UnitTestFramework)mFrameworks[index];
            }
        }

        /// <summary>
        /// Each framework is written as a repeated UnitTestFramework element, and the setter
        /// replaces the whole list on deserialization.
        /// </summary>
        [XmlElement("UnitTestFramework", typeof(UnitTestFramework))]
        public UnitTestFramework[] Frameworks
        {
            get
            {
                return (UnitTestFramework[])mFrameworks.ToArray(typeof(UnitTestFramework));
            }

            set 
            {
                mFrameworks.Clear();
                mFrameworks.AddRange(value);
            }
        }
    }

    /// <summary>
    /// Collection handed out to callers. It forwards counting, indexing and enumeration to a
    /// replaceable FrameworkList.
    /// </summary>
    public class UnitTestFrameworks : IUnitTestFrameworks, IEnumerable
    {
        private FrameworkList mFrameworkList;

        public UnitTestFrameworks()
        {
            mFrameworkList = new FrameworkList();
        }

        public IEnumerator GetEnumerator()
        {
            return mFrameworkList.GetEnumerator();
        }

        /// <summary>
        /// The argument is cast to UnitTestFramework, so an object of any other IUnitTestFramework
        /// implementation throws InvalidCastException.
        /// </summary>
        public void Add(IUnitTestFramework framework)
        {
            mFrameworkList.Add((UnitTestFramework)framework);
        }

        public void Remove(IUnitTestFramework framework)
        {
            mFrameworkList.Remove((UnitTestFramework)framework);
        }


        public int Count
        {
            get
            {
                return mFrameworkList.Count;
            }
        }

        public IUnitTestFramework this[int index]
        {
            get { return mFrameworkList[index]; }
        }

        /// <summary>
        /// UnitTestManager uses this to install a freshly deserialized list or to pass the current
        /// list to the serializer.
        /// </summary>
        internal FrameworkList FrameworkCollection
        {
            get { return mFrameworkList; }
            set { mFrameworkList = value; }
        }
    }
}
