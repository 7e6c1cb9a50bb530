// Stands in for the outside translation tool that loads 021's and 022's add-ins: it loads an
// add-in's assembly, creates its add-in class and calls it as the tool does (Initialize, then its
// translation component or parser), and prints what comes back. Jobs:
//   PassHost.exe translate <add-in.dll> <source lcid> <target lcid> [string ...]
//   PassHost.exe parse <add-in.dll> <file> <sheet>[,<sheet> ...] [option=value ...]
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Pass.AddIn.Core;
using Pass.AddIn.Framework;

namespace PassLib
{
    public class AddInHost
    {
        public readonly CPAIApplicationTools ApplicationTools = new CPAIApplicationTools();
        public readonly CPAIInit Init = new CPAIInit();

        public Pass.AddIn.Framework.AddIn AddIn { get; private set; }

        /// <summary>What the add-in's Initialize answered (0: loaded).</summary>
        public int Result { get; private set; }

        /// <summary>
        /// Loads the add-in of an assembly with its data folder; the tool's properties are set
        /// first (the tool's settings, as the add-in reads them in Initialize).
        /// </summary>
        public AddInHost(Assembly assembly, string dataFolder, IDictionary<ATProperties, object> properties)
        {
            foreach (KeyValuePair<ATProperties, object> property in properties)
                ApplicationTools.SetProperty(property.Key, property.Value);
            foreach (Type type in assembly.GetTypes())
                if (!type.IsAbstract && typeof(Pass.AddIn.Framework.AddIn).IsAssignableFrom(type))
                    AddIn = (Pass.AddIn.Framework.AddIn)Activator.CreateInstance(type, true);
            if (AddIn == null)
                throw new ArgumentException(assembly.GetName().Name + " holds no add-in");
            Directory.CreateDirectory(dataFolder);
            Result = AddIn.Start(Init, ApplicationTools, new CPAIAddIn(dataFolder));
        }

        /// <summary>Asks the add-in's translation component for each string, one after the other.</summary>
        public List<CPAITranslations> Translate(IEnumerable<string> strings, int lcid1, int lcid2)
        {
            var result = new List<CPAITranslations>();
            var component = AddIn.RequestComponent<Translations>();
            foreach (string source in strings)
            {
                var translations = new CPAITranslations();
                component.SyncTranslate(source, translations, lcid1, lcid2);
                result.Add(translations);
            }
            return result;
        }

        /// <summary>
        /// Has the add-in's parser parse a file once for each set of file options (a sheet each);
        /// the custom files hold the resources and tokens it made. Null when the parser declines
        /// the file.
        /// </summary>
        public List<CPAICustomFile> Parse(string file, IEnumerable<CPAIFileOptions> sheets, out long result)
        {
            var parser = AddIn.RequestComponent<Parser>();
            result = parser.ParseFile(file, enmParsingTypes.PT_TEST, null);
            if (result == (long)AddInErrorCodes.PAI_S_NOT_PROCESSED)
                return null;
            var files = new List<CPAICustomFile>();
            foreach (CPAIFileOptions options in sheets)
            {
                var customFile = new CPAICustomFile(options, file);
                result = parser.ParseFile(file, enmParsingTypes.PT_PARSECF, customFile);
                files.Add(customFile);
            }
            return files;
        }

        /// <summary>The parser's target path rules: name, description and rule.</summary>
        public List<string[]> TargetPathRules()
        {
            var rules = new List<string[]>();
            var parser = AddIn.RequestComponent<Parser>();
            string name = "", desc = "", path = "";
            for (int i = 0; parser.GetTargetPathRule(i, ref name, ref desc, ref path) == (int)AddInErrorCodes.PAI_S_OK; i++)
                rules.Add(new[] { name, desc, path });
            return rules;
        }

        public static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.WriteLine("PassHost translate <add-in.dll> <source lcid> <target lcid> [string ...]");
                Console.WriteLine("PassHost parse <add-in.dll> <file> <sheet>[,<sheet> ...] [option=value ...]");
                return 2;
            }
            Assembly assembly = Assembly.LoadFrom(args[1]);
            if (args[0] == "translate")
                return TranslateJob(assembly, args);
            if (args[0] == "parse")
                return ParseJob(assembly, args);
            Console.Error.WriteLine("No job " + args[0]);
            return 2;
        }

        /// <summary>
        /// Starts the local stand-in of the translation services, points the add-in's settings
        /// (settings.ini in its data folder) and the tool's proxy setting at it, activates the
        /// Google Translate v2 provider, and has the add-in translate the strings.
        /// </summary>
        private static int TranslateJob(Assembly assembly, string[] args)
        {
            string dataFolder = Path.Combine(Path.GetTempPath(), "PassHost-" + Guid.NewGuid().ToString("N"));
            using (var service = new TranslationService.Service())
            {
                var host = new AddInHost(assembly, WriteSettings(dataFolder, service.Url),
                    new Dictionary<ATProperties, object> { { ATProperties.Proxy, service.Url } });
                Console.WriteLine("{0} ({1}): {2}", host.Init.Name, host.Init.Ident, host.Result);
                var strings = new List<string>(args).GetRange(4, args.Length - 4);
                List<CPAITranslations> all = host.Translate(strings, int.Parse(args[2]), int.Parse(args[3]));
                for (int i = 0; i < strings.Count; i++)
                {
                    Console.WriteLine("\"{0}\":", strings[i]);
                    foreach (CPAITranslations.Translation t in all[i].Items)
                        Console.WriteLine("  \"{0}\" ({1}%, {2})", t.Text, t.Match, t.Origin);
                }
                host.AddIn.Exit();
                // once asked, the add-in reads the provider list in the background; the service stays until it has
                if (strings.Count > 0 && !service.Answered("/data/autotranslation.txt", TimeSpan.FromSeconds(10)))
                    Console.WriteLine("the provider list was not asked for");
            }
            Directory.Delete(dataFolder, true);
            return 0;
        }

        /// <summary>The add-in's settings for a run against the local service at url.</summary>
        public static string WriteSettings(string dataFolder, string url)
        {
            Directory.CreateDirectory(dataFolder);
            File.WriteAllText(Path.Combine(dataFolder, "settings.ini"),
                "[AutoTranslation]\nProviderList=" + url + "data/autotranslation.txt\n" +
                "[Google Translate v2]\nPermitted=Yes\nActivated=Yes\nAPIKey=local\nBaseUri=" + url + "language/translate/\n" +
                "[Google Translate]\nPermitted=Yes\nActivated=No\n" +
                "[Microsoft Translator]\nPermitted=No\nActivated=No\n");
            return dataFolder;
        }

        /// <summary>
        /// Loads the parser, which the stand-in tool does not allow (AT_CUST1 0, in case that is the
        /// tool's licence of the parser: it stays in force) and which answers a user abort; behind
        /// that refusal, prints its target path rules, then parses the file once for each sheet with
        /// the options given and prints the resources and tokens.
        /// </summary>
        private static int ParseJob(Assembly assembly, string[] args)
        {
            var host = new AddInHost(assembly, Path.GetTempPath(), new Dictionary<ATProperties, object> { { ATProperties.AT_CUST1, 0 } });
            Console.WriteLine("{0} ({1}): {2}", host.Init.Name, host.Init.Ident, host.Result == (int)AddInErrorCodes.PAI_E_USER_ABORT ? "not allowed by the tool (user abort); parsing behind it" : host.Result.ToString());
            foreach (string[] rule in host.TargetPathRules())
                Console.WriteLine("target path rule \"{0}\" ({1}): {2}", rule[0], rule[1], rule[2]);
            var sheets = new List<CPAIFileOptions>();
            foreach (string sheet in args[3].Split(','))
            {
                var options = new CPAIFileOptions();
                options.SetProperty("SheetName", sheet);
                for (int i = 4; i < args.Length; i++)
                {
                    string[] pair = args[i].Split(new[] { '=' }, 2);
                    int number;
                    options.SetProperty(pair[0], int.TryParse(pair[1], out number) ? (object)number : pair[1]);
                }
                sheets.Add(options);
            }
            long result;
            List<CPAICustomFile> files = host.Parse(args[2], sheets, out result);
            if (files == null)
            {
                Console.WriteLine("not a file of this parser");
                return 1;
            }
            foreach (CPAICustomFile file in files)
                foreach (CPAIResource resource in file.Resources)
                {
                    Console.WriteLine("{0} \"{1}\"", resource.Type, resource.Name);
                    foreach (CPAIToken token in resource.Tokens)
                        Console.WriteLine("  {0}: \"{1}\"", token.GetProperty(enmTokenProperties.TK_ID, PropSelectionType.PST_WITHOUT_WORD_SEG),
                            token.GetProperty(enmTokenProperties.TK_SOURCE, PropSelectionType.PST_WITHOUT_WORD_SEG));
                }
            return result == 0 ? 0 : 1;
        }
    }
}
