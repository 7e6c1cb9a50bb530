/*
 * Tests of the Pascal jobs in Jobs037. Each test writes a unit's source into its own temporary
 * folder and starts the IDE core. It then either runs PasParse or PasDom as a job with the console
 * captured, or calls Open to inspect the parse errors and the compiled node tree. PasParse lists
 * each declaration with its kind, type and source line, indenting nested members. PasDom writes
 * the unit back out as Pascal.
 */
using System;
using System.IO;
using Xunit;

namespace Elrevia.Tests.P037
{
    public class ParseTests
    {
        private static string Unit(string name, string text)
        {
            // A fresh GUID-named folder on each call keeps units with the same file name, such as
            // the two Shapes.pas units, apart.
            string folder = Path.Combine(Path.GetTempPath(), "p037-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string file = Path.Combine(folder, name);
            File.WriteAllText(file, text);
            IdeHost.IdeCore.Start();
            return file;
        }

        /// <summary>
        /// Runs the job with the file as its only argument while Console.Out is redirected; the
        /// finally restores the console even if the job throws.
        /// </summary>
        private static string Run(IdeHost.Job job, string file, out int result)
        {
            TextWriter saved = Console.Out;
            StringWriter output = new StringWriter();
            Console.SetOut(output);
            try
            {
                result = job(new string[] { file });
            }
            finally
            {
                Console.SetOut(saved);
            }
            // Carriage returns are dropped so the expected text can use \n alone.
            return output.ToString().Replace("\r", "");
        }

        [Fact]
        public void PasParseListsTheDeclarationsOfAUnitWithTheirTypes()
        {
            string file = Unit("Shapes.pas", "unit Shapes;\n\ninterface\n\ntype\n  TShape = class\n  private\n    FName: string;\n  public\n    function Area(Scale: Integer): Integer;\n    property Name: string read FName;\n  end;\n\nimplementation\n\nfunction TShape.Area(Scale: Integer): Integer;\nbegin\n  Result := Scale * Scale;\nend;\n\nend.\n");

            int result;
            string output = Run(IdeHost.Jobs037.PasParse, file, out result);

            Assert.Equal(0, result);
            Assert.Contains("Unit Shapes  [line 1]\n  Class TShape  [line 6]\n", output);
            Assert.Contains("    Field FName: string  [line 8]\n", output);
            Assert.Contains("    Method Area: Integer  [line 10]\n", output);
            Assert.Contains("    Property Name: string  [line 11]\n", output);
            Assert.Contains("  Method TShape.Area: Integer  [line 16]\n", output);
        }

        [Fact]
        public void PasDomWritesTheUnitsCodeDomBackAsPascal()
        {
            string file = Unit("Shapes.pas", "unit Shapes;\n\ninterface\n\ntype\n  TShape = class\n  public\n    function Area(Scale: Integer): Integer;\n  end;\n\nimplementation\n\nfunction TShape.Area(Scale: Integer): Integer;\nbegin\n  Result := Scale * Scale;\nend;\n\nend.\n");

            int result;
            string output = Run(IdeHost.Jobs037.PasDom, file, out result);

            Assert.Equal(0, result);
            // The interface comes back as written, but the method body does not: Result := Scale *
            // Scale is missing from the expected begin/end.
            Assert.StartsWith("unit Shapes;\n\ninterface\n\ntype\n  TShape = class\n  public\n    function Area(Scale: Integer): Integer;\n  end;\n", output);
            Assert.Contains("implementation\n\nfunction TShape.Area(Scale: Integer): Integer;\nbegin\nend;\n", output);
            Assert.EndsWith("end.\n", output);
        }

        [Fact]
        public void PasDomWritesAConstructorAsCreate()
        {
            string file = Unit("Dumpers.pas", "unit Dumpers;\n\ninterface\n\ntype\n  TDumper = class\n  public\n    constructor Create(AOwner: TDumper);\n  end;\n\nimplementation\n\nconstructor TDumper.Create(AOwner: TDumper);\nbegin\nend;\n\nend.\n");

            int result;
            string output = Run(IdeHost.Jobs037.PasDom, file, out result);

            // The constructor keeps its keyword and the name Create, both in the class and in the
            // implementation.
            Assert.Contains("  public\n    constructor Create(AOwner: TDumper);\n", output);
            Assert.Contains("implementation\n\nconstructor TDumper.Create(AOwner: TDumper);\n", output);
        }

        [Fact]
        public void PasDomGoesPastDottedNamesThatDoNotResolveAndAPropertyWritesItsField()
        {
            string file = Unit("Items.pas", "unit Items;\n\ninterface\n\ntype\n  TItem = class\n  private\n    FName: string;\n  public\n    procedure Run;\n    property Name: string read FName write FName;\n  end;\n\nimplementation\n\nprocedure TItem.Run;\nbegin\n  Application.ProcessMessages;\n  Application.Run(1);\nend;\n\nend.\n");

            int result;
            string output = Run(IdeHost.Jobs037.PasDom, file, out result);

            Assert.Equal(0, result);
            // The unresolved Application calls do not stop the job, and the property's write side
            // comes out as a generated set_Name that assigns value to FName.
            Assert.Contains("procedure TItem.set_Name(const Value: string);\nbegin\n  FName := value;\nend;\n", output);
        }

        [Fact]
        public void AUnitOfTheCompiledLibrariesStaysUnresolvedAndTheParseGoesOn()
        {
            string file = Unit("Unit1.pas", "unit Unit1;\n\ninterface\n\nuses Forms;\n\ntype\n  TForm1 = class(TForm)\n  end;\n\nimplementation\n\nend.\n");

            int result;
            string output = Run(IdeHost.Jobs037.PasParse, file, out result);

            Assert.Equal(0, result);
            Assert.Contains("  Class TForm1  [line 8]\n", output);
        }

        [Fact]
        public void ASyntaxErrorIsReportedWhereItStands()
        {
            string file = Unit("Bad.pas", "unit Bad;\n\ninterface\n\ntype\n  TFoo = class\n    procedure Run(;\n  end;\n\nimplementation\n\nend.\n");

            Elrevia.Studio.Languages.Error[] errors = IdeHost.Jobs037.Open(file).Errors;

            Assert.NotEmpty(errors);
            Assert.Equal(7, errors[0].Start.Line);
            Assert.Equal(19, errors[0].Start.Column);
            Assert.Equal("'identifier' expected but ';' found", errors[0].Text);
        }
    
        [Fact]
        public void EachDeclaredMethodIsLinkedToItsImplementationOverloadsByTheirParameters()
        {
            string file = Unit("Runner.pas", "unit Runner;\n\ninterface\n\ntype\n  TRunner = class\n    procedure Run; overload;\n    procedure Run(A, B: Integer); overload;\n  end;\n\nimplementation\n\nprocedure TRunner.Run(A, B: Integer);\nbegin\nend;\n\nprocedure TRunner.Run;\nbegin\nend;\n\nend.\n");

            Elrevia.Delphi.CompiledNode unit = IdeHost.Jobs037.Open(file).CompiledNode;
            System.Collections.Generic.List<Elrevia.Delphi.MethodNode> declared = new System.Collections.Generic.List<Elrevia.Delphi.MethodNode>();
            // ForEach visits every node; a method with implNode set is a declaration that has been
            // linked to its implementation.
            unit.ForEach(delegate(Elrevia.Delphi.Node node) {
                Elrevia.Delphi.MethodNode method = node as Elrevia.Delphi.MethodNode;
                if (method != null && method.implNode != null)
                    declared.Add(method);
            });

            Assert.Equal(2, declared.Count);
            foreach (Elrevia.Delphi.MethodNode method in declared)
            {
                // The implementations come in the reverse order of the declarations, so only a
                // match by parameters pairs them correctly; each declaration also shares its
                // implementation's body.
                Assert.Equal(method.parms == null || method.parms.Count == 0, method.implNode.parms == null || method.implNode.parms.Count == 0);
                Assert.Same(method.implNode.body, method.body);
                // The implementation comes later in the source, so its start location is greater.
                Assert.True(method.implNode.startLoc > method.startLoc);
            }
        }

        [Fact]
        public void AnArrayRangeIsWalkedInSourceOrderIndexBeforeElementType()
        {
            string file = Unit("Grids.pas", "unit Grids;\n\ninterface\n\ntype\n  TGrid = array[0..9] of Integer;\n\nimplementation\n\nend.\n");

            System.Collections.Generic.List<Elrevia.Delphi.Node> walked = new System.Collections.Generic.List<Elrevia.Delphi.Node>();
            // Passing walked.Add records every node in the order the walk visits it.
            IdeHost.Jobs037.Open(file).CompiledNode.ForEach(walked.Add);
            Elrevia.Delphi.ArrayRangeNode range = walked.Find(n => n is Elrevia.Delphi.ArrayRangeNode) as Elrevia.Delphi.ArrayRangeNode;

            Assert.NotNull(range);
            // In array[0..9] of Integer, the range 0..9 stands before the element type, and the
            // walk must reach it first.
            Assert.True(walked.IndexOf(range.arrayIndex) < walked.IndexOf(range.arrayType));
        }
    }
}
