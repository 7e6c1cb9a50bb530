/*
 * Builds a CodeDom compile unit of test cases and writes it out through the CodeDom provider
 * chosen from the file extension. Generate walks the enabled classes and opens a new namespace
 * whenever the class namespace changes. It hands each class to TestCase, which adds a field for
 * the object under test, setup and teardown methods from FixtureMethod, and one TestMethod for
 * each enabled method. AddAttribute and DataMemberName apply the options the same way everywhere.
 */
using System;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.IO;

namespace Elrevia.Studio.UnitTest
{
    /// <summary>
    /// Writes a test skeleton for the enabled classes and methods of a unit: one test case class
    /// a class, holding the object under test in a data member that the setup method creates and
    /// the teardown method releases, and one test method a method, all named and marked as the
    /// framework's code generation options say. The file is written in the language of the
    /// properties' default extension.
    /// </summary>
    public class UnitTestGenerator : IUnitTestGenerator
    {
        public void Generate(IUnitTestUnit unitUnderTest, IUnitTestProperties testProperties)
        {
            IUnitTestCodeGenOptions options = testProperties.CodeGenOptions;
            CodeCompileUnit unit = new CodeCompileUnit();
            // Only the last namespace is remembered, so the class namespaces A, B, A give three
            // namespace blocks, two of them named A.
            CodeNamespace ns = null;
            for (int i = 0; i < unitUnderTest.Classes.Count; i++)
            {
                IClassDecl classDecl = unitUnderTest.Classes[i];
                if (!classDecl.Enabled)
                    continue;
                if (ns == null || ns.Name != classDecl.ClassNamespace)
                {
                    ns = NewNamespace(classDecl.ClassNamespace, unitUnderTest, testProperties);
                    unit.Namespaces.Add(ns);
                }
                ns.Types.Add(TestCase(classDecl, options));
            }

            // An empty file name is derived beside the unit under test and stored back into the
            // properties: dir\Calc.cs with prefix Test, an empty suffix and extension .cs gives
            // dir\TestCalc.cs.
            if (testProperties.FileName.Length == 0)
                testProperties.FileName = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(testProperties.UnitUnderTest)),
                    options.FileNamePrefix + Path.GetFileNameWithoutExtension(testProperties.UnitUnderTest) + options.FileNameSuffix + testProperties.DefaultExtension);
            // GetLanguageFromExtension takes the extension with its dot, such as .cs or .vb, and
            // throws for an extension no language is configured for, which happens before the file
            // is opened.
            CodeDomProvider provider = CodeDomProvider.CreateProvider(CodeDomProvider.GetLanguageFromExtension(testProperties.DefaultExtension));
            // StreamWriter creates or overwrites the file, and using closes it even if generation
            // throws.
            using (StreamWriter writer = new StreamWriter(testProperties.FileName))
                provider.GenerateCodeFromCompileUnit(unit, writer, new CodeGeneratorOptions());
        }

        private static CodeNamespace NewNamespace(string name, IUnitTestUnit unitUnderTest, IUnitTestProperties testProperties)
        {
            CodeNamespace ns = new CodeNamespace(name);
            // The header comment names only the unit's file, not its folder.
            if (testProperties.GenerateHeaderComment)
                ns.Comments.Add(new CodeCommentStatement("Test cases for " + Path.GetFileName(testProperties.UnitUnderTest)));
            // Framework imports come first, then the unit's own; the options string "A.B, C" gives
            // the imports A.B and C.
            foreach (string import in testProperties.CodeGenOptions.Imports.Split(new char[] {',', ';', ' '}, StringSplitOptions.RemoveEmptyEntries))
                ns.Imports.Add(new CodeNamespaceImport(import));
            // A null import list on the unit is allowed and adds nothing.
            for (int i = 0; unitUnderTest.Imports != null && i < unitUnderTest.Imports.Count; i++)
                ns.Imports.Add(new CodeNamespaceImport(unitUnderTest.Imports[i].Name));
            return ns;
        }

        private static CodeTypeDeclaration TestCase(IClassDecl classDecl, IUnitTestCodeGenOptions options)
        {
            // Class Calc with prefix Test and suffix Case becomes TestCalcCase; empty affixes keep
            // the class name unchanged.
            CodeTypeDeclaration testCase = new CodeTypeDeclaration(options.TestCasePrefix + classDecl.Name + options.TestCaseSuffix);
            // With an empty base class option, no base type is added and FixtureMethod adds no
            // Override either.
            if (options.TestCaseBaseClass.Length > 0)
                testCase.BaseTypes.Add(options.TestCaseBaseClass);
            AddAttribute(testCase.CustomAttributes, options, options.TestCaseAttribute);
            if (options.TestClassComment.Length > 0)
                testCase.Comments.Add(new CodeCommentStatement("<summary>" + options.TestClassComment + "</summary>", true));

            // The field's type is the class under test, and member refers to it through this in
            // every generated method.
            string memberName = DataMemberName(classDecl.Name, options.DataMemberNaming);
            testCase.Members.Add(new CodeMemberField(classDecl.Name, memberName));
            CodeFieldReferenceExpression member = new CodeFieldReferenceExpression(new CodeThisReferenceExpression(), memberName);

            CodeMemberMethod setUp = FixtureMethod(options.SetupMethodName, options.SetupMethodAttribute, options);
            // Setup always constructs the object with the class's parameterless constructor.
            setUp.Statements.Add(new CodeAssignStatement(member, new CodeObjectCreateExpression(classDecl.Name)));
            testCase.Members.Add(setUp);
            CodeMemberMethod tearDown = FixtureMethod(options.TearDownMethodName, options.TearDownMethodAttribute, options);
            if (options.TearDownDisposeName.Length > 0)
                tearDown.Statements.Add(new CodeMethodInvokeExpression(member, options.TearDownDisposeName));
            // The field is set to null last, after the optional dispose call.
            tearDown.Statements.Add(new CodeAssignStatement(member, new CodePrimitiveExpression(null)));
            testCase.Members.Add(tearDown);

            // Disabled methods get no test, but the field, setup and teardown are emitted even
            // when every method is switched off.
            for (int i = 0; i < classDecl.Methods.Count; i++)
                if (classDecl.Methods[i].Enabled)
                    testCase.Members.Add(TestMethod(classDecl.Methods[i], member, options));
            return testCase;
        }

        private static CodeMemberMethod FixtureMethod(string name, string attribute, IUnitTestCodeGenOptions options)
        {
            CodeMemberMethod method = new CodeMemberMethod();
            method.Name = name;
            method.Attributes = MemberAttributes.Public;
            // Without attributes the framework finds setup and teardown as overrides of its base class.
            if (!options.UsesAttributes && options.TestCaseBaseClass.Length > 0)
                method.Attributes |= MemberAttributes.Override;
            // With UsesAttributes set, the attribute alone marks the method and no Override is
            // added.
            AddAttribute(method.CustomAttributes, options, attribute);
            return method;
        }

        /// <summary>
        /// Declares a local for each parameter, calls the method on the object under test (keeping
        /// a function's result in the return variable) and leaves the checks to the tester.
        /// </summary>
        private static CodeMemberMethod TestMethod(IMethodDecl methodDecl, CodeExpression member, IUnitTestCodeGenOptions options)
        {
            CodeMemberMethod method = new CodeMemberMethod();
            // Overload index 0 adds nothing, and later overloads add their number: the second Add
            // with prefix Test gives TestAdd1, so each overload's test has its own name.
            method.Name = options.TestMethodPrefix + methodDecl.Name + (methodDecl.OverloadIndex > 0 ? methodDecl.OverloadIndex.ToString() : "") + options.TestMethodSuffix;
            // Final keeps the generated test method non-virtual.
            method.Attributes = MemberAttributes.Public | MemberAttributes.Final;
            AddAttribute(method.CustomAttributes, options, options.TestMethodAttribute);
            CodeMethodInvokeExpression call = new CodeMethodInvokeExpression(member, methodDecl.Name);
            for (int i = 0; i < methodDecl.Parameters.Count; i++)
            {
                IMethodParam parameter = methodDecl.Parameters[i];
                CodeTypeReference type = new CodeTypeReference(parameter.TypeName);
                // Each argument is a local of the parameter's type set to its default value, so
                // the call compiles before the tester fills in values.
                method.Statements.Add(new CodeVariableDeclarationStatement(type, parameter.Name, new CodeDefaultValueExpression(type)));
                // The stored direction is cast back, so out and ref arguments are emitted with
                // their keyword.
                call.Parameters.Add(new CodeDirectionExpression((FieldDirection)parameter.Direction, new CodeVariableReferenceExpression(parameter.Name)));
            }
            // A result other than System.Void is kept only when a return variable name is set;
            // otherwise the call is emitted as a bare statement.
            bool isFunction = methodDecl.ReturnType != typeof(void).FullName && options.FunctionReturnVarName.Length > 0;
            if (isFunction)
                method.Statements.Add(new CodeVariableDeclarationStatement(methodDecl.ReturnType, options.FunctionReturnVarName, call));
            else
                method.Statements.Add(call);
            // The first comment follows only a kept result; the second follows every call.
            if (isFunction && options.TestMethodComment1.Length > 0)
                method.Statements.Add(new CodeCommentStatement(options.TestMethodComment1));
            if (options.TestMethodComment2.Length > 0)
                method.Statements.Add(new CodeCommentStatement(options.TestMethodComment2));
            return method;
        }

        private static void AddAttribute(CodeAttributeDeclarationCollection attributes, IUnitTestCodeGenOptions options, string attribute)
        {
            // Both conditions must hold, so an empty attribute string adds nothing even with
            // UsesAttributes set.
            if (options.UsesAttributes && attribute.Length > 0)
                attributes.Add(new CodeAttributeDeclaration(attribute));
        }

        static string DataMemberName(string className, DataMemberNamingConventions naming)
        {
            switch (naming)
            {
                case DataMemberNamingConventions.aPrefix: return "a" + className;
                case DataMemberNamingConventions.FPrefix: return "F" + className;
                case DataMemberNamingConventions.UnderbarPrefix: return "_" + className;
                // Only the first letter is lowercased: Calc gives calc, while aPrefix would give
                // aCalc.
                default: return char.ToLower(className[0]) + className.Substring(1);
            }
        }
    }
}
