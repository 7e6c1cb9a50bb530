using System;
using System.Runtime.InteropServices;
using System.Xml.Serialization;

namespace Elrevia.Studio.UnitTest
{
    /// <summary>
    /// Implemented by UnitTestCodeGenOptions, which each framework stores in its CodeGenOptions XML
    /// element.
    /// </summary>
    [Guid("79482857-1962-44A0-9AE2-00BDA1D9B40D")]
    [ComVisible(true)]
    public interface IUnitTestCodeGenOptions
    {
        string CodeTemplate { get; set; }

        string FileNamePrefix { get; set; }

        string FileNameSuffix { get; set; }

        string FunctionReturnVarName { get; set; }

        string Imports { get; set; }

        string SetupMethodAttribute { get; set; }

        #region strings testcases

        string SetupMethodName { get; set; }

        string TearDownDisposeName { get; set; }

        string TearDownMethodName { get; set; }

        string TearDownMethodAttribute { get; set; }

        string TestCaseAttribute { get; set; }

        string TestCaseBaseClass { get; set; }

        string TestCasePrefix { get; set; }

        string TestCaseSuffix { get; set; }

        string TestMethodAttribute { get; set; }

        string TestMethodPrefix { get; set; }

        string TestMethodSuffix { get; set; }

        /// <summary>
        /// This string is added as a summary of the testclass.
        /// If blank (empty), not added.
        /// </summary>
        string TestClassComment { get; set; }

        /// <summary>
        /// This string is prepended to each function test method.
        /// If blank (empty), not added.
        /// </summary>
        string TestMethodComment1 { get; set; }

        /// <summary>
        /// This string is appended to the line immediately after the comment.
        /// If blank (empty), not added
        /// </summary>
        string TestMethodComment2 { get; set; }

        string TestRegisterCode { get; set; }

        bool UsesAttributes { get; set; }

        /// <summary>
        /// Holds a DataMemberNamingConventions value. Reordering that enum changes the numbers COM
        /// clients see, which start with aPrefix as 0.
        /// </summary>
        DataMemberNamingConventions DataMemberNaming { get; set; }

        #endregion
    }
}
