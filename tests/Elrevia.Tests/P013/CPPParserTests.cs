/*
 * Parses C++ files with CPPParser and flattens each declaration into a "scope > name" string, plus
 * one "include name" entry per include. The files come from the P013/data folder beside the test
 * assembly, or from temp files. The tests check scoping, conditional branches, macro expansion,
 * and that the IDE's structure parser lists every branch.
 */
using System.Collections.Generic;
using System.IO;
using com.elrevia.cbuilder.parser;
using Xunit;

namespace Elrevia.Tests.P013
{
    public class CPPParserTests
    {
        /// <summary>
        /// The data folder is found from the test assembly's CodeBase URI turned into a local path,
        /// so the P013/data files must be copied next to the built tests.
        /// </summary>
        static readonly string data = Path.Combine(Path.GetDirectoryName(new System.Uri(typeof(CPPParserTests).Assembly.CodeBase).LocalPath), "P013", "data");

        // What the structure view lists: each declaration under the scope that holds it.
        static List<string> Parse(string name, params string[] defines)
        {
            // Path.Combine returns its second argument when that is already rooted. So a full temp
            // path from Source works here as well as a bare data file name.
            var file = new java.io.File(Path.Combine(data, name));
            var parser = new CPPParser(new java.io.File(data));
            foreach (string def in defines)
                parser.defineMacro(def);   // as cpp-parse's -D
            parser.setParseFile(null, file);
            parser.parse();
            var result = new List<string>();
            Walk(parser.getGlobalScope(), result);
            // Includes are held in a scope of their own, apart from the global scope, so they are
            // listed after the walk.
            var includes = parser.getIncludeScope();
            for (int i = 0; i < includes.getDeclarationCount(); i++)
                result.Add("include " + includes.getDeclaration(i).getName());
            return result;
        }

        /// <summary>
        /// Adds one "scope &gt; declaration" line per declaration and recurses into declarations
        /// that are scopes. Example: namespace shapes holding class Shape gives "shapes &gt;
        /// Shape", then "Shape &gt; area". The inner != scope check keeps a scope that lists itself
        /// from recursing forever.
        /// </summary>
        static void Walk(IScope scope, List<string> result)
        {
            for (int i = 0; i < scope.getDeclarationCount(); i++)
            {
                IBaseDecl decl = scope.getDeclaration(i);
                result.Add(scope.getName() + " > " + decl.getName());
                if (decl is IScope inner && inner != scope)
                    Walk(inner, result);
            }
        }

        [Fact]
        public void ListsTheHeadersDeclarationsInTheirScopesAndOnlyTheActiveBranch()
        {
            var decls = Parse("shapes.h");
            Assert.Contains(":: > shapes", decls);
            Assert.Contains("shapes > Shape", decls);
            Assert.Contains("Shape > area", decls);
            Assert.Contains("Shape > id", decls);
            Assert.Contains("shapes > Extra", decls);
            // Missing sits in an inactive preprocessor branch, so the parser never declares it.
            Assert.DoesNotContain("shapes > Missing", decls);
        }

        [Fact]
        public void ListsTheSourcesIncludeAndDefinitions()
        {
            var decls = Parse("shapes.cpp");
            Assert.Contains("include shapes.h", decls);
            Assert.Contains(":: > counter", decls);
            Assert.Contains(":: > total", decls);
        }

        static string Source(string text)
        {
            // GetTempFileName creates the file, which is then overwritten; these files are not
            // deleted.
            string path = Path.GetTempFileName();
            File.WriteAllText(path, text);
            return path;
        }

        [Fact]
        public void ANameDefinedWithoutAValueExpandsToNothing()
        {
            // EXPORT is defined with no "=value", so it expands to nothing and the line parses as
            // "int exported;".
            var decls = Parse(Source("EXPORT int exported;\n"), "EXPORT");
            Assert.Contains(":: > exported", decls);
        }

        [Fact]
        public void AMacroUsedTwiceInAnotherMacrosBodyExpandsAtBothUses()
        {
            // CLS appears twice in DECLARE_CLASS's body. Both uses must become Widget, so the
            // constructor is listed as "Widget > Widget" and no "CLS" name is left.
            var decls = Parse(Source("#define CLS Widget\n#define DECLARE_CLASS class CLS { public: CLS(); };\nDECLARE_CLASS\n"));
            Assert.Contains("Widget > Widget", decls);
            Assert.DoesNotContain("Widget > CLS", decls);
        }

        [Fact]
        public void TheStructureParserTheIdeAsksForShowsEveryBranch()
        {
            // The factory's structure parser is given only the header path and no defines. It
            // lists both Extra and Missing, unlike CPPParser above.
            ICPPStructureParser parser = new CPPStructureParserFactory().getCPPStructureParser(Path.Combine(data, "shapes.h"));
            parser.parse();
            var decls = new List<string>();
            Walk(parser.getSymbolManager().getGlobalScope(), decls);
            Assert.Contains("shapes > Extra", decls);
            Assert.Contains("shapes > Missing", decls);
        }
    }
}
