/*
 * Holds the per-framework settings the test generator reads: affixes for file, test case and test
 * method names, setup and teardown names and attributes, imports, comments, and switches for
 * attribute use and data member naming. Every string starts empty, so the generator's Length
 * checks treat an unset option as off.
 */
using System;

namespace Elrevia.Studio.UnitTest
{
    /// <summary>
    /// Serialized as a framework's CodeGenOptions element: how the generator names, marks and
    /// fills the test classes of that framework. The strings start empty.
    /// </summary>
    public class UnitTestCodeGenOptions : IUnitTestCodeGenOptions, ICloneable
    {
        public UnitTestCodeGenOptions()
        {
        }

        /// <summary>
        /// MemberwiseClone is shallow, but with only strings, a bool and an enum, assigning a
        /// property on the clone leaves the original unchanged.
        /// </summary>
        public Object Clone()
        {
            return MemberwiseClone();
        }

        public string CodeTemplate { get; set; } = string.Empty;
        public string FileNamePrefix { get; set; } = string.Empty;
        public string FileNameSuffix { get; set; } = string.Empty;
        public string FunctionReturnVarName { get; set; } = string.Empty;
        /// <summary>
        /// Split on commas, semicolons and spaces when each namespace is built, with empty entries
        /// dropped.
        /// </summary>
        public string Imports { get; set; } = string.Empty;
        public string SetupMethodAttribute { get; set; } = string.Empty;
        public string SetupMethodName { get; set; } = string.Empty;
        /// <summary>
        /// The method teardown calls on the object under test before clearing the field; empty
        /// means no call.
        /// </summary>
        public string TearDownDisposeName { get; set; } = string.Empty;
        public string TearDownMethodName { get; set; } = string.Empty;
        public string TearDownMethodAttribute { get; set; } = string.Empty;
        public string TestCaseAttribute { get; set; } = string.Empty;
        public string TestCaseBaseClass { get; set; } = string.Empty;
        public string TestCasePrefix { get; set; } = string.Empty;
        public string TestCaseSuffix { get; set; } = string.Empty;
        public string TestMethodAttribute { get; set; } = string.Empty;
        public string TestMethodPrefix { get; set; } = string.Empty;
        public string TestMethodSuffix { get; set; } = string.Empty;
        public string TestClassComment { get; set; } = string.Empty;
        public string TestMethodComment1 { get; set; } = string.Empty;
        public string TestMethodComment2 { get; set; } = string.Empty;
        public string TestRegisterCode { get; set; } = string.Empty;
        /// <summary>
        /// False by default, so no attribute text is emitted, whatever the attribute strings hold,
        /// until this is set.
        /// </summary>
        public bool UsesAttributes { get; set; }
        /// <summary>
        /// Any value other than the three prefix choices makes the field name the class name with
        /// its first letter lowercased.
        /// </summary>
        public DataMemberNamingConventions DataMemberNaming { get; set; }
    }
}
