// Stands in for the native IDE core: the jobs of the code model (077) and the C++ parser (013),
// each calling the part's own classes as the IDE's commands did.
using System;
using com.elrevia.cbuilder.parser;
using Elrevia.SCI;
using Elrevia.SCI.Impl;

namespace IdeHost
{
    public static class JobsCode
    {
        /// <summary>Lists the languages of the code model that the start (035's Initializer) registered.</summary>
        public static int SciStart(string[] args)
        {
            SciModel model = SciModelAccess.Model;
            Console.WriteLine("model: " + model.GetType().FullName);
            foreach (System.Reflection.FieldInfo field in typeof(SciLanguage).GetFields())
            {
                string language = (string)field.GetValue(null);
                Console.WriteLine("  {0}: {1}", language, model.IsLanguageSupported(language) ? "supported" : "no plug-in");
            }
            return 0;
        }

        /// <summary>file [-DNAME=VALUE | -Ipath ...]: parses a C++ file and lists its declarations by scope.</summary>
        public static int CppParse(string[] args)
        {
            var file = new java.io.File(args[0]).getAbsoluteFile();
            var parser = new CPPParser(file.getParentFile());
            foreach (string option in args)
                if (option.StartsWith("-D")) parser.defineMacro(option.Substring(2));
            parser.setParseFile(null, file);
            parser.parse();
            Print(parser.getGlobalScope(), 0);
            IScope includes = parser.getIncludeScope();
            for (int i = 0; i < includes.getDeclarationCount(); i++)
                Console.WriteLine("include " + includes.getDeclaration(i).getName());
            return 0;
        }

        static void Print(IScope scope, int depth)
        {
            for (int i = 0; i < scope.getDeclarationCount(); i++)
            {
                IBaseDecl decl = scope.getDeclaration(i);
                Console.WriteLine(new string(' ', depth * 2) + decl.getName());
                if (decl is IScope inner && inner != scope)
                    Print(inner, depth + 1);
            }
        }

        /// <summary>"condition" [NAME=VALUE ...]: evaluates a preprocessor condition as #if does.</summary>
        public static int PPEvaluate(string[] args)
        {
            var parser = new CPPParser(new java.io.File("."));
            for (int i = 1; i < args.Length; i++)
                parser.defineMacro(args[i]);
            var tokenizer = new CPPTokenizer(new java.io.StringReader("if " + args[0]));
            var tokens = new java.util.ArrayList();
            for (Token t = tokenizer.getNextToken(); t.kind != CPPTokenizerConstants.EOF; t = tokenizer.getNextToken())
                tokens.add(t);
            BaseParser.enableWarn = true;
            Console.WriteLine(parser.evaluate(parser.reverse(new PreprocessorListLexer(tokens))));
            return 0;
        }
    }
}
