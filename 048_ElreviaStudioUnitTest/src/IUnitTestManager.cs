/*
 * COM-visible facade for the unit test feature: parsing units, getting properties and generators,
 * looking up frameworks and setting where the framework data files live.
 */
using System;
using System.Runtime.InteropServices;

namespace Elrevia.Studio.UnitTest
{
    [Guid("B3A362FD-43FD-4B84-89E4-61BBB9E817EF")]
    [ComVisible(true)]
    public interface IUnitTestManager
    {
        IUnitTestUnit ParseUnit(string unitUnderTest);

        IUnitTestProperties GetUnitTestProperties();

        IUnitTestGenerator GetUnitTestGenerator();

        IUnitTestFramework GetUnitTestFramework(string frameworkName);

        void SetFrameworkDataFileLocations(string master, string local);

        IUnitTestFrameworks SupportedFrameworks { get; }

        IUnitTestProjectSettings UnitTestProjectSettings { get; }
    }
}
