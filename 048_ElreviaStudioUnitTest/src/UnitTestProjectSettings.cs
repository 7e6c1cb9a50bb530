namespace Elrevia.Studio.UnitTest
{
	/// <summary>
	/// Project settings for new and existing unit test projects.
	/// </summary>
	public class UnitTestProjectSettings : IUnitTestProjectSettings
	{
        /// <summary>
        /// These defaults hold until a caller changes them. UnitTestManager keeps one shared
        /// instance, so changes apply to every later caller in the process.
        /// </summary>
        private string m_defaultTestDir = "Test";
        private string m_defaultUnboundProjectName = "UnitTest";
        private string m_defaultProjectSuffix = "Tests";

        /// <summary>
        /// Default relative directory for generating new unit tests
        /// </summary>
        public string DefaultTestDir
        {
            get { return m_defaultTestDir; }
            set { m_defaultTestDir = value; }
        }

        /// <summary>
        /// Default project name appended to the new project group when
        /// generating unit tests for a unit not in a project.
        /// </summary>
        public string DefaultUnboundProjectName
        {
            get { return m_defaultUnboundProjectName; }
            set { m_defaultUnboundProjectName = value; }
        }

        /// <summary>
        /// A string to append to the project name in a project group. For 
        /// example, if you have a project named MyProject.csproj, a new test
        /// project would produce a project called MyProjectTests.csproj
        /// </summary>
        public string DefaultProjectSuffix
        {
            // An empty suffix would give the test project the same name as the project under test.
            get { return m_defaultProjectSuffix; }
            set { m_defaultProjectSuffix = value; }
        }

        public UnitTestProjectSettings()
        {
        }
	}
}
