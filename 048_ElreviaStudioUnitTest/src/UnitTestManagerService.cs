/*
 * Instance adapter that forwards every IUnitTestManager member to the static UnitTestManager. All
 * instances therefore share one framework list and one settings object. Concrete return types are
 * passed back through their interfaces.
 */
namespace Elrevia.Studio.UnitTest
{
    public class UnitTestManagerService : IUnitTestManager
    {
        public IUnitTestUnit ParseUnit(string unitUnderTest)
        {
            return UnitTestManager.ParseUnit(unitUnderTest);
        }

        public IUnitTestProperties GetUnitTestProperties()
        {
            return UnitTestManager.GetUnitTestProperties();
        }

        public IUnitTestGenerator GetUnitTestGenerator()
        {
            return UnitTestManager.GetUnitTestGenerator();
        }

        public IUnitTestFramework GetUnitTestFramework(string frameworkName)
        {
            return UnitTestManager.GetUnitTestFramework(frameworkName);
        }

        /// <summary>
        /// Changes the locations for every instance at once, since they are static. It has no
        /// effect on a framework list that is already loaded.
        /// </summary>
        public void SetFrameworkDataFileLocations(string master, string local)
        {
            UnitTestManager.SetFrameworkDataFileLocations(master, local);
        }

        public IUnitTestFrameworks SupportedFrameworks
        {
            get { return UnitTestManager.SupportedFrameworks; }
        }

        public IUnitTestProjectSettings UnitTestProjectSettings
        {
            get { return UnitTestManager.UnitTestProjectSettings; }
        }
    }
}
