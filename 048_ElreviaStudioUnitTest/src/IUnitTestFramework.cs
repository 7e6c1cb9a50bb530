/*
 * COM-visible interfaces describe one unit test framework and a count-and-index collection of
 * frameworks. A framework has a name, the output personality it targets and three locations. It
 * also groups its code generation options, its project options and its test runners. GetTestRunner
 * looks up one runner by name.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections;
using System.Xml.Serialization;

namespace Elrevia.Studio.UnitTest
{
    [Guid("782F002B-C7FC-499D-B1E9-B156B94F6A7C")]
    [ComVisible(true)]
    public interface IUnitTestFramework
    {
        string Name { get; set; }

        string OutputPersonality { get; set; }

        string BaseLocation { get; set; }

        string SourceLocation { get; set; }

        string ExecutableLocation { get; set; }

        IUnitTestCodeGenOptions CodeGenOptions { get; }

        IUnitTestProjectOptions ProjectOptions { get; }

        IUnitTestRunners TestRunners { get; }

        IUnitTestRunner GetTestRunner(string runnerName);
    }

    [Guid("B2E4EDDB-55CF-49F3-AA73-D3FA017A7367")]
    [ComVisible(true)]
    public interface IUnitTestFrameworks : IEnumerable
    {
        int Count { get; }
        IUnitTestFramework this[int index] { get; }
    }
}
