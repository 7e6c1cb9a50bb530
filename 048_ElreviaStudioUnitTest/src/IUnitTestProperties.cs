/*
 * COM-visible per-generation settings: target file and extension, framework, personality, test
 * project, unit under test, header comment switch and code generation options.
 */
using System;
using System.Runtime.InteropServices;
namespace Elrevia.Studio.UnitTest
{
    [Guid("4ED630A7-BE45-4EAA-98D2-5730D28546E5")]
    [ComVisible(true)]
    public interface IUnitTestProperties
    {
       bool GenerateHeaderComment { get; set; }

        string DefaultExtension { get; }

        string FileName { get; set; }

        string FrameworkName { get; set; }

        string OutputPersonality { get; set; }

        string TestProject { get; set; }

        string UnitUnderTest { get; set; }

        IUnitTestCodeGenOptions CodeGenOptions { get; }
    }
}
