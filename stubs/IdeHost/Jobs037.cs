// Stands in for the native IDE core: the jobs of the Pascal language package (037). The core
// opened a Pascal file as a module of its project and handed both to the module handlers, of
// which 037's (registered by Intialize.IDERegister) gives them their symbol managers; the
// editor then asked the file's manager for its parse.
using System;
using System.IO;
using Elrevia.Delphi;
using Elrevia.Studio.Delphi;
using Elrevia.Studio.ToolsAPI;

namespace IdeHost
{
    public static class Jobs037
    {
        /// <summary>
        /// file.pas|file.dpr: opens the file's folder as a Pascal project and the file in it, and
        /// lists what 037's parser read into the file's syntax tree (declarations with their
        /// types, by line), then the errors where they stand.
        /// </summary>
        public static int PasParse(string[] args)
        {
            DelphiFileSymbolManager manager = Open(args[0]);
            CompiledNode node = manager.CompiledNode;
            if (node != null)
                Print(node, 0, manager.FileName, File.ReadAllText(manager.FileName));
            else
                Console.WriteLine("{0}: no syntax tree (the parse failed; a unit it uses that the project lacks is read through the native compiler, not here)", manager.FileName);
            Elrevia.Studio.Languages.Error[] errors = manager.Errors;
            foreach (Elrevia.Studio.Languages.Error error in errors ?? new Elrevia.Studio.Languages.Error[0])
                Console.WriteLine("{0}({1},{2}): error: {3}", Path.GetFileName(manager.FileName), error.Start.Line, error.Start.Column, error.Text);
            return node != null && (errors == null || errors.Length == 0) ? 0 : 1;
        }

        /// <summary>
        /// file.pas: opens the file as pas-parse does, in a Pascal .NET project (the form designer's
        /// code DOM is that personality's), and asks its module for the unit's code DOM as the
        /// designer did (IOTACodeDomFile.GetDom: 037's NodeConverter over the parse), then
        /// writes the DOM as Pascal through the module's CodeDomProvider (037's DelphiCodeProvider).
        /// </summary>
        public static int PasDom(string[] args)
        {
            DelphiFileSymbolManager manager = Open(args[0], OTAIDEPersonalities.sDelphiDotNetPersonality);
            IOTAModule module = ElreviaIDE.ModuleServices.FindModule(manager.FileName);
            System.CodeDom.CodeCompileUnit unit = ((IOTACodeDomFile)module.GetService(typeof(IOTACodeDomFile))).GetDom() as System.CodeDom.CodeCompileUnit;
            if (unit == null)
            {
                Console.WriteLine("{0}: no code DOM", manager.FileName);
                return 1;
            }
            System.CodeDom.Compiler.CodeDomProvider provider = (System.CodeDom.Compiler.CodeDomProvider)module.GetService(typeof(System.CodeDom.Compiler.CodeDomProvider));
            provider.GenerateCodeFromCompileUnit(unit, Console.Out, new System.CodeDom.Compiler.CodeGeneratorOptions());
            return 0;
        }

        /// <summary>
        /// The folder opened as a Pascal project and the file as a module of it, both handed to
        /// the module handlers as the core did; the file's symbol manager.
        /// </summary>
        public static DelphiFileSymbolManager Open(string path)
        {
            return Open(path, OTAIDEPersonalities.sDelphiPersonality);
        }

        public static DelphiFileSymbolManager Open(string path, string personality)
        {
            string file = Path.GetFullPath(path);
            IOTAProject project = Jobs030.OpenProject(Path.GetDirectoryName(file), personality, false);
            FileModuleServices modules = (FileModuleServices)ElreviaIDE.ModuleServices;
            modules.Announce(project);
            return (DelphiFileSymbolManager)modules.OpenModule(file).GetService(typeof(DelphiFileSymbolManager));
        }

        static void Print(Node node, int depth, string file, string text)
        {
            NamedNode named = node as NamedNode;
            bool shown = named != null && named.name != null && node.fileMarker == 0 && !(node is Statement);
            if (shown)
            {
                Node typeNode = node is FieldNode ? ((FieldNode)node).typeName : node is PropertyNode ? ((PropertyNode)node).typeName
                    : node is VariableNode ? ((VariableNode)node).varType : node is MethodNode && ((MethodNode)node).returnType != null ? ((MethodNode)node).returnType.returnType : null;
                string type = typeNode != null && Node.NameOf(typeNode) != "" ? ": " + Node.NameOf(typeNode) : "";
                Console.WriteLine("{0}{1} {2}{3}  [line {4}]", new string(' ', depth * 2), node.kind, Node.NameOf(named.name), type, LineOf(text, node.startLoc));
            }
            if (node is CompoundStatement)
                return;
            foreach (Node child in node)
                if (child != null)
                    Print(child, shown ? depth + 1 : depth, file, text);
        }

        static int LineOf(string text, int offset)
        {
            int line = 1;
            for (int i = 0; i < offset && i < text.Length; i++)
                if (text[i] == '\n')
                    line++;
            return line;
        }
    }

    /// <summary>
    /// What the native IDE core (delphicoreide280.bpl, not here) answered 037's compiler
    /// globals: the host runs no background compile, debugger or code insight and never asks a
    /// parse to stop; the compiler lock is the process's; a file to show is printed as the
    /// editor's position. 037's ExternalCompilerGlobals, which Intialize.IDERegister installs,
    /// calls the core's library, so the host's start puts these in its place.
    /// </summary>
    public class CoreCompilerGlobals : CompilerGlobals
    {
        static readonly object compilerLock = new object();
        public readonly System.Collections.Generic.HashSet<string> KibitzedSinceCompiled = new System.Collections.Generic.HashSet<string>(StringComparer.OrdinalIgnoreCase);

        protected override void SetKibitzedSinceCompiled(string filename) { KibitzedSinceCompiled.Add(filename); }
        protected override void GetCompilerOptions(string filename, ref string options, ref int compState) { options = string.Empty; }
        protected override bool IsDebuggerRunning() { return false; }
        protected override bool IsBackgroundCompileActive() { return false; }
        protected override bool IsCodeInsightActive() { return false; }
        protected override void Lock() { System.Threading.Monitor.Enter(compilerLock); }
        protected override void UnLock() { System.Threading.Monitor.Exit(compilerLock); }
        protected override bool MainThreadRequest() { return false; }
        protected override void ShowFileInEditor(string fileName, int line, bool addHistory) { Console.WriteLine("{0}({1})", fileName, line); }
    }

    /// <summary>
    /// The core's timer service: each timer started is measured until it is stopped, and the
    /// times taken are kept by description (037's parse times each file it reads).
    /// </summary>
    public class TimerServices : IOTATimerServices
    {
        readonly System.Collections.Generic.Dictionary<int, System.Diagnostics.Stopwatch> running = new System.Collections.Generic.Dictionary<int, System.Diagnostics.Stopwatch>();
        readonly System.Collections.Generic.Dictionary<int, string> descriptions = new System.Collections.Generic.Dictionary<int, string>();
        public readonly System.Collections.Generic.List<string> Times = new System.Collections.Generic.List<string>();
        int next;

        public int StartTimer(string description, string category)
        {
            running[++next] = System.Diagnostics.Stopwatch.StartNew();
            descriptions[next] = category + ": " + description;
            return next;
        }

        public void StopTimer(int timerID)
        {
            System.Diagnostics.Stopwatch watch;
            if (running.TryGetValue(timerID, out watch))
            {
                Times.Add(descriptions[timerID] + " " + watch.ElapsedMilliseconds + " ms");
                running.Remove(timerID);
            }
        }

        public void MarkElapsedTime(string description) { Times.Add(description); }
    }

    /// <summary>
    /// The core's build configurations of a project: one, "Debug", active and the base, whose
    /// properties (e.g. DCC_Define, DCC_UnitSearchPath, DCC_NameSpace) are empty until set.
    /// </summary>
    public class BuildConfigurations : IOTAProjectOptionsConfigurations, IOTABuildConfiguration
    {
        readonly System.Collections.Generic.Dictionary<string, string> values = new System.Collections.Generic.Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        readonly System.Collections.Generic.List<string> names = new System.Collections.Generic.List<string>();

        public int ConfigurationCount { get { return 1; } }
        public IOTABuildConfiguration GetConfiguration(int Index) { if (Index != 0) throw new ArgumentOutOfRangeException("Index"); return this; }
        public IOTABuildConfiguration ActiveConfiguration { get { return this; } set { if (value != this) throw new ArgumentException("no such configuration"); } }
        public IOTABuildConfiguration BaseConfiguration { get { return this; } }
        public IOTABuildConfiguration AddConfiguration(string Name, IOTABuildConfiguration Parent) { throw new NotSupportedException(); }
        public void RemoveConfiguration(string Name) { throw new NotSupportedException(); }
        public string CurrentConfiguration { get { return Name; } }

        public string Name { get { return "Debug"; } set { throw new NotSupportedException(); } }
        public string Key { get { return Name; } }
        public IOTABuildConfiguration Parent { get { return null; } }
        public int Count { get { return 0; } }
        public IOTABuildConfiguration GetChild(int Index) { throw new ArgumentOutOfRangeException("Index"); }
        public int PropertyCount { get { return names.Count; } }
        public string GetPropertyName(int Index) { return names[Index]; }
        public bool IsEmpty { get { return names.Count == 0; } }
        public bool IsModified { get { return false; } }
        public void Remove(string PropName) { values.Remove(PropName); names.RemoveAll(n => string.Equals(n, PropName, StringComparison.OrdinalIgnoreCase)); }
        public void Clear() { values.Clear(); names.Clear(); }
        public bool PropertyExists(string PropName) { return values.ContainsKey(PropName); }
        public string GetValue(string PropName) { string v; return values.TryGetValue(PropName, out v) ? v : string.Empty; }
        public string GetValue(string PropName, bool IncludeInheritedValues) { return GetValue(PropName); }
        public void SetValue(string PropName, string Value) { if (!values.ContainsKey(PropName)) names.Add(PropName); values[PropName] = Value; }
        public bool GetBoolean(string PropName) { return string.Equals(GetValue(PropName), "true", StringComparison.OrdinalIgnoreCase); }
        public bool GetBoolean(string PropName, bool IncludeInheritedValues) { return GetBoolean(PropName); }
        public void SetBoolean(string PropName, bool Value) { SetValue(PropName, Value ? "true" : "false"); }
        public int GetInteger(string PropName) { int i; return int.TryParse(GetValue(PropName), out i) ? i : 0; }
        public int GetInteger(string PropName, bool IncludeInheritedValues) { return GetInteger(PropName); }
        public void SetInteger(string PropName, int Value) { SetValue(PropName, Value.ToString()); }
        public string InheritedValue(string PropName) { return string.Empty; }
        public bool GetMerged(string PropName) { return false; }
        public void SetMerged(string PropName, bool Value) { }
    }
}
