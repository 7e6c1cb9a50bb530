/*
 * Writes C# sources into a fresh temp folder and runs the host's code insight and import jobs on
 * them, checking what those jobs print and the result code they return. Write puts a file under
 * Temp; Run starts the IDE core and captures the console around one job. One test also asks the
 * file's insite service directly, after a job has opened the module. The "SciModel" collection
 * keeps these tests from running in parallel with the other tests of that collection.
 */
using System;
using System.IO;
using System.Linq;
using Elrevia.Studio.Languages;
using Elrevia.Studio.ToolsAPI;
using Xunit;

namespace Elrevia.Tests.P002
{
    // As the cs-insite and cs-import jobs: a file of a C# folder opened as the editor does, its
    // code insight (IFileSymbols.GetInsite → CSharpInsite) and its refactoring menu's import
    // (CSharpImportRefactoringItem).
    [Collection("SciModel")]
    public class CodeInsightTests
    {
        /// <summary>
        /// One folder per test run, named by a new GUID, so files from different runs never meet.
        /// </summary>
        static readonly string Temp = Path.Combine(Path.GetTempPath(), "P002-" + Guid.NewGuid().ToString("N"));

        /// <summary>
        /// Creates any missing folders and overwrites an existing file; returns the full path that
        /// the jobs take as their file argument.
        /// </summary>
        static string Write(string folder, string name, string source)
        {
            string file = Path.Combine(Temp, folder, name);
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, source);
            return file;
        }

        /// <summary>
        /// The finally restores the real console even when the job throws, so later output is not
        /// swallowed; result is set only when the job returns.
        /// </summary>
        static string Run(IdeHost.Job job, out int result, params string[] args)
        {
            IdeHost.IdeCore.Start();
            TextWriter console = Console.Out;
            StringWriter output = new StringWriter();
            Console.SetOut(output);
            try
            {
                result = job(args);
            }
            finally
            {
                Console.SetOut(console);
            }
            return output.ToString();
        }

        [Fact]
        public void CodeInsightNamesTheSymbolAtAPositionAndListsTheMembersAfterADot()
        {
            Write("P002Insite", "Shapes.cs", "namespace Demo {\n  public class Circle { public double Radius; public double Area() { return 0; } }\n}");
            string use = Write("P002Insite", "Use.cs", "using Demo;\nnamespace Use { class Cart { Circle c; double Size() { return c. } } }");
            int result;
            string output = Run(IdeHost.Jobs002.CsInsite, out result, use, "2", "30");
            Assert.Equal(0, result);
            Assert.Contains("name: Circle\n", output);
            Assert.Contains("hint: class Demo.Circle - Shapes.cs(2)\n", output);
            Assert.Contains("declared: Shapes.cs(2,16)\n", output);
            // completion as "c." is typed
            output = Run(IdeHost.Jobs002.CsInsite, out result, use, "2", "65");
            Assert.Equal(0, result);
            Assert.Contains("Method double Area()\n", output);
            Assert.Contains("Field double Radius\n", output);
            Assert.DoesNotContain("Cart", output);
        }

        [Fact]
        public void CompletionInFrontOfACallListsTheQualifiersMembersNotTheResults()
        {
            string file = Write("P002InsiteCall", "Band.cs", "namespace Music { class Drum { public int Hit() { return 1; } }\n" +
                "  class Band { void Play() { Drum snare = new Drum(); snare.Hit(); } } }");
            int result;
            // Column 61 is the H of "Hit" after "snare.", so the list should be Drum's members;
            // MaxValue would be a member of the call's int result.
            string output = Run(IdeHost.Jobs002.CsInsite, out result, file, "2", "61");
            Assert.Equal(0, result);
            Assert.Contains("Method int Hit()\n", output);
            Assert.DoesNotContain("MaxValue", output);
        }

        [Fact]
        public void CompletionOnANestedClassListsItsBaseClassMembers()
        {
            string file = Write("P002InsiteNested", "Nest.cs", "namespace N {\n  class Outer { public class Base { public int Size; } public class Inner : Base { } }\n" +
                "  class Use { int Get(Outer.Inner i) { return i. } }\n}");
            int result;
            // Column 49 falls just after "i.". Size is declared in Base, so it only shows up if
            // Inner's base class is followed.
            string output = Run(IdeHost.Jobs002.CsInsite, out result, file, "3", "49");
            Assert.Equal(0, result);
            Assert.Contains("Field int Size\n", output);
        }

        [Fact]
        public void TheHintOfAnIndexerOrOperatorInTheCompletionListNamesItAndItsPlace()
        {
            string file = Write("P002InsiteHint", "Bag.cs", "namespace Store {\n  class Bag { int[] items; public int this[int i] { get { return items[i]; } }\n" +
                "    public static Bag operator +(Bag a, Bag b) { return a; }\n" +
                "    int Use(Bag b) { return b. } }\n}");
            int result;
            // Column 31 falls just after "b.". The printed output is ignored here; the run only
            // opens the module that the next lines query.
            Run(IdeHost.Jobs002.CsInsite, out result, file, "4", "31");
            IInsite insite = ((IFileSymbols)ElreviaIDE.ModuleServices.OpenModule(file).GetService(typeof(IFileSymbols))).GetInsite();
            SourceLocation location = new SourceLocation { fileIndex = insite.GetIndex(file), line = 4, column = 31 };
            int count, best;
            SymbolInfo[] items;
            insite.GetSymbolsInfo(insite.ScopeAt(location), insite.GetSourceContext(location), QueryFlags.None, null, out count, out best).GetItems(0, count, out items);
            Assert.EndsWith(" Store.Bag.Items[...] - Bag.cs(2)", insite.SymbolHint(items.First(i => i.Kind == SymbolKind.Indexer).Symbol));
            Assert.EndsWith(" binary operator Store.Bag.+(...) - Bag.cs(3)", insite.SymbolHint(items.First(i => i.Kind == SymbolKind.Operator).Symbol));
        }

        [Fact]
        public void TheImportRefactoringAddsTheUsingOfAnUnresolvedNameOnly()
        {
            string source = "namespace Demo\n{\n  class Writer { string Join() { StringBuilder b = new StringBuilder(); return b.ToString(); } }\n}\n";
            string file = Write("P002Import", "Text.cs", source);
            int result;
            // Column 25 is "Join", a name that resolves, so the item is disabled, the job returns
            // 1 and the file stays as it was.
            string output = Run(IdeHost.Jobs002.CsImport, out result, file, "3", "25");
            Assert.Equal(1, result);
            Assert.Contains("Import Namespace: disabled", output);
            Assert.Equal(source, File.ReadAllText(file));
            // Column 34 is the first "StringBuilder", which does not resolve; the using is added
            // at the top of the file, followed by a blank line.
            output = Run(IdeHost.Jobs002.CsImport, out result, file, "3", "34");
            Assert.Equal(0, result);
            Assert.Contains("chosen: System.Text.StringBuilder", output);
            Assert.Equal("using System.Text;\n\n" + source, File.ReadAllText(file));
        }
    }
}
