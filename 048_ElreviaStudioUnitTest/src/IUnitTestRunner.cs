/*
 * COM-visible interfaces describe one test runner (description, host executable, conditional
 * defines, search path) and a count-and-index collection of runners.
 */
using System;
using System.Runtime.InteropServices;

namespace Elrevia.Studio.UnitTest
{
    [Guid("F84973EA-AA07-4C28-AA1C-51825DECEA06")]
    [ComVisible(true)]
    public interface IUnitTestRunner
    {
        string Description { get; set; }

        string HostExecutable { get; set; }

        string ConditionalDefines { get; set; }

        string SearchPath { get; set; }
    }

    [Guid("20955464-F52F-478F-80F9-649910FD3CFB")]
    [ComVisible(true)]
    public interface IUnitTestRunners
    {
        int Count { get; }
        IUnitTestRunner this[int index] { get; }
    }
}
