// Stands in for the native IDE core: the refactorings run from their menu actions (034). The
// selection is a class or member (the model's selection) or a text of a file (the editor's
// selection); the job makes the worker as the action does, takes the user's part in the dialog
// (the new name or destination, no preview) and runs the worker as the refactoring's run does.
using System;
using System.IO;
using com.elrevia.refactoring.api;
using com.elrevia.refactoring.service;
using com.elrevia.tg.sci;
using Elrevia.Together.Refactoring.Platform;
using R = com.elrevia.refactoring.plugins;

namespace IdeHost
{
    public static class Jobs034Apply
    {
        /// <summary>
        /// id target [value] path ...: the registered refactoring id (as refactor-plugins lists
        /// them) on the target, a qualified name (a class or member) or file.cs@text (the first
        /// occurrence of the text in the file, selected in the editor); value is what its dialog
        /// asks (the new name, the destination namespace, the new class's name). Prints the action,
        /// the worker, its problems, and each file the refactoring changed, or where it stops.
        /// </summary>
        public static int Apply(string[] args)
        {
            bool hasValue = args.Length > 3 || (args.Length == 3 && !Directory.Exists(args[2]) && !File.Exists(args[2]));
            int firstPath = hasValue ? 3 : 2;
            string value = hasValue ? args[2] : null;
            IRefactoring refactoring = null;
            foreach (IRefactoring registered in Jobs034.Register())
                if (registered.getId() == args[0])
                    refactoring = registered;
            if (refactoring == null)
            {
                Console.WriteLine("{0}: no such refactoring", args[0]);
                return 1;
            }
            RefactoringInvocationContext context = Context(args[1], args, firstPath);
            if (context == null)
                return 1;
            // The files of the projects, as they are before the refactoring.
            System.Collections.Generic.Dictionary<string, string> before = new System.Collections.Generic.Dictionary<string, string>();
            for (int i = firstPath; i < args.Length; i++)
                if (Directory.Exists(args[i]))
                    foreach (string file in Directory.GetFiles(args[i], "*.cs"))
                        before[file] = File.ReadAllText(file);
            IAction action = refactoring.getAction(context);
            Console.WriteLine("action: {0}{1}", action.getText(), action.isEnabled() ? "" : " (disabled)");
            try
            {
                if (!action.isEnabled())
                {
                    // As the menu runs it: a disabled action reports why.
                    action.actionPerformed();
                    return 1;
                }
                RefactoringWorker worker = Worker(refactoring, action);
                Console.WriteLine("worker: {0}", worker.GetType().FullName);
                worker.init();
                Set(worker.getParameters(), value);
                worker.getParameters().setShowPreview(false);
                if (!worker.checkParameters())
                {
                    Console.WriteLine("refused: the worker's check of the parameters");
                    return 1;
                }
                worker.prepare();
                for (int i = 0; i < worker.getProblems().size(); i++)
                    Console.WriteLine("problem ({0}): {1}", worker.getProblems().get(i).getSeverity(), worker.getProblems().get(i).getText());
                if (!worker.getProblems().isEmpty() && worker.getProblems().getMaxSeverity() != Problem.Severity.WARNING)
                    return 1;
                // The refactoring runs as an undoable command, whose gate (029's) logs what the
                // refactoring throws to the module's log (Tracer) and goes on.
                string log = Path.Combine(Path.GetDirectoryName(typeof(Elrevia.Together.Refactoring.Manager.Sfu.SfuAction).Assembly.Location), "_refactoring.log");
                long logged = File.Exists(log) ? new FileInfo(log).Length : 0;
                com.elrevia.refactoring.@base.AbstractRefactoring.performRefactoring(worker);
                if (File.Exists(log) && new FileInfo(log).Length > logged)
                {
                    using (FileStream stream = File.OpenRead(log))
                    {
                        stream.Seek(logged, SeekOrigin.Begin);
                        string[] lines = new StreamReader(stream).ReadToEnd().Split('\n');
                        foreach (string line in lines)
                            if (line.Trim().Length > 0 && line.IndexOf("Tracer start") < 0)
                            {
                                // The message and where it was thrown.
                                int at = Array.IndexOf(lines, line) + 1;
                                Console.WriteLine("stops: {0} {1}", line.Substring(line.IndexOf(' ') + 1).Trim(), at < lines.Length ? lines[at].Trim().Split('[')[0].Trim() : "");
                                break;
                            }
                    }
                }
            }
            catch (RefactoringException e)
            {
                Console.WriteLine("refused: {0}", e.Message);
                return 1;
            }
            catch (Exception e)
            {
                // Where the code model refuses.
                for (Exception inner = e; inner != null; inner = inner.InnerException)
                    e = inner;
                Console.WriteLine("stops: {0} in {1}.{2}: {3}", e.GetType().Name, e.TargetSite == null ? "?" : e.TargetSite.DeclaringType.Name, e.TargetSite == null ? "?" : e.TargetSite.Name, e.Message);
                return 1;
            }
            int changed = 0;
            foreach (System.Collections.Generic.KeyValuePair<string, string> file in before)
                if (File.ReadAllText(file.Key) != file.Value)
                {
                    Console.WriteLine("{0}:", Path.GetFileName(file.Key));
                    Console.WriteLine(File.ReadAllText(file.Key).TrimEnd());
                    changed++;
                }
            foreach (string folder in new System.Collections.Generic.HashSet<string>(System.Linq.Enumerable.Select(before.Keys, Path.GetDirectoryName)))
                foreach (string file in Directory.GetFiles(folder, "*.cs"))
                    if (!before.ContainsKey(file))
                    {
                        Console.WriteLine("{0} (new):", Path.GetFileName(file));
                        Console.WriteLine(File.ReadAllText(file).TrimEnd());
                        changed++;
                    }
            if (changed == 0)
                Console.WriteLine("no file changed");
            return changed == 0 ? 1 : 0;
        }

        /// <summary>
        /// The context the refactorings are asked in: the model's selection (a class or member by
        /// its qualified name) or the editor's (file.cs@text: the file and the text selected in it).
        /// </summary>
        static RefactoringInvocationContext Context(string target, string[] args, int firstPath)
        {
            int at = target.IndexOf('@');
            if (at < 0)
            {
                SciElement element = Jobs034.Select(Concat(new[] { target }, args, firstPath), 1);
                return element == null ? null : new RefactoringInvocationContext(new SciObject[] { element });
            }
            Jobs034.Open(args, firstPath);
            string name = target.Substring(0, at), text = target.Substring(at + 1);
            for (int i = firstPath; i < args.Length; i++)
            {
                string path = Path.GetFullPath(Path.Combine(args[i], name));
                if (!File.Exists(path))
                    continue;
                foreach (Elrevia.SCI.SciProject project in Elrevia.SCI.SciModelAccess.Model.Projects())
                {
                    // The project reads its files when its namespaces are first asked for.
                    if (project.RootNamespace == null)
                        continue;
                    SciFile file = project.FindFile(path) as SciFile;
                    if (file == null)
                        continue;
                    int start = File.ReadAllText(path).IndexOf(text);
                    if (start < 0)
                    {
                        Console.WriteLine("{0}: no \"{1}\" in it", name, text);
                        return null;
                    }
                    return new RefactoringInvocationContext(file, start, start + text.Length);
                }
            }
            Console.WriteLine("{0}: no such file in the projects", name);
            return null;
        }

        static string[] Concat(string[] first, string[] args, int from)
        {
            string[] all = new string[first.Length + args.Length - from];
            first.CopyTo(all, 0);
            Array.Copy(args, from, all, first.Length, args.Length - from);
            return all;
        }

        /// <summary>The worker the action's run makes (each action as its actionPerformed makes it).</summary>
        static RefactoringWorker Worker(IRefactoring refactoring, IAction action)
        {
            if (action is R.rename.Rename.RenameAction)
                return ((R.rename.Rename.RenameAction)action).worker;
            if (action is R.move.Move.MoveAction)
                return ((R.move.Move.MoveAction)action).worker;
            if (action is R.movemem.ExtractBase.ClassesAction)
                return ((R.movemem.ExtractBase)refactoring).createWorker(((R.movemem.ExtractBase.ClassesAction)action).classes);
            if (action is R.movemem.ExtractBase.MembersAction)
                return ((R.movemem.ExtractBase)refactoring).createWorker(((R.movemem.ExtractBase.MembersAction)action).members);
            if (action is R.movemem.MoveMemBase.MoveMemAction)
                return ((R.movemem.MoveMemBase)refactoring).createWorker(((R.movemem.MoveMemBase.MoveMemAction)action).members);
            if (action is R.delete.SafeDelete.DeleteAction)
                return new R.delete.DeleteWorker(((R.delete.SafeDelete.DeleteAction)action).info);
            if (action is R.changesign.ChangeSignature.ChangeSignatureAction)
                return new R.changesign.ChangeSignatureWorker(new R.changesign.ChangeSignatureParameters(((R.changesign.ChangeSignature.ChangeSignatureAction)action).operation));
            if (action is R.extractMethod.ExtractMethod.ExtractMethodAction)
            {
                RefactoringInvocationContext c = ((R.extractMethod.ExtractMethod.ExtractMethodAction)action).param;
                return new R.extractMethod.ExtractMethodWorker(new R.extractMethod.ExtractMethodParameters(c.getFile(), c.getSelectionStart(), c.getSelectionEnd()));
            }
            if (action is R.inline.InlineVariable.InlineAction)
            {
                R.inline.InlineVariable.InlineAction inline = (R.inline.InlineVariable.InlineAction)action;
                return new R.inline.InlineVariableWorker(new R.inline.InlineVariableParameters((SciVariable)inline.objects[0], inline.context.getSelectionStart(), inline.context.getSelectionEnd(), inline.context.getFile()));
            }
            if (action is R.introduce.IntroduceVariable.IntroduceVariableAction)
            {
                RefactoringInvocationContext c = ((R.introduce.IntroduceVariable.IntroduceVariableAction)action).context;
                return new R.introduce.IntroduceVariableWorker(new R.introduce.IntroduceVariableParameters(c.getFile(), c.getSelectionStart(), c.getSelectionEnd()));
            }
            if (action is R.introduce.IntroduceAttribute.ActionImpl)
            {
                RefactoringInvocationContext c = ((R.introduce.IntroduceAttribute.ActionImpl)action).context;
                return new R.introduce.IntroduceAttributeWorker(new R.introduce.IntroduceAttributeParameters(c.getFile(), c.getSelectionStart(), c.getSelectionEnd()));
            }
            throw new NotSupportedException(action.GetType().FullName);
        }

        /// <summary>The user's part in the dialog: the value it asks for.</summary>
        static void Set(RefactoringParameters parameters, string value)
        {
            if (value == null)
                return;
            if (parameters is R.rename.RenameParameters)
                ((R.rename.RenameParameters)parameters).setNewName(value);
            else if (parameters is R.move.MoveClassParameters)
                ((R.move.MoveClassParameters)parameters).setDestination(value);
            else if (parameters is R.move.MoveMemberParameters)
                ((R.move.MoveMemberParameters)parameters).setDestination(value);
            else if (parameters is R.changesign.ChangeSignatureParameters)
            {
                // The parameters' names as the grid's name column takes them, in their order.
                string[] names = value.Split(',');
                R.changesign.ChangeSignatureParameters.ParamInfoSet infos = ((R.changesign.ChangeSignatureParameters)parameters).getParametersInfos();
                for (int i = 0; i < names.Length && i < infos.size(); i++)
                    infos.get(i).setName(names[i].Trim());
            }
            else if (parameters is R.movemem.ExtractParameters)
                ((R.movemem.ExtractParameters)parameters).setClassName(value);
            else if (parameters is R.movemem.UpDownParameters)
            {
                // The class picked in the hierarchy: found by its qualified name.
                foreach (Elrevia.SCI.SciProject project in Elrevia.SCI.SciModelAccess.Model.Projects())
                    if (project.FindClass(value) is SciClass)
                        ((R.movemem.UpDownParameters)parameters).setDstClass((SciClass)project.FindClass(value));
            }
            else if (parameters is R.extractMethod.ExtractMethodParameters)
                ((R.extractMethod.ExtractMethodParameters)parameters).setName(value);
            else if (parameters is R.introduce.IntroduceVariableParameters)
                ((R.introduce.IntroduceVariableParameters)parameters).setName(value);
            else if (parameters is R.introduce.IntroduceAttributeParameters)
                ((R.introduce.IntroduceAttributeParameters)parameters).setName(value);
        }
    }
}
