using System;
using System.Collections;
using System.IO;
using Elrevia.Delphi;
using Elrevia.Studio.Refactoring;
using Elrevia.Studio.ToolsAPI;

namespace Elrevia.Studio.Delphi
{
	/// <summary>
	/// Moves the statements from first to last of a routine into a new routine of the same
	/// container, and calls it where they stood. The locals and parameters of the routine that
	/// the statements name become var parameters of the new one, so every change they make is
	/// seen after the call. In a class the new method is declared private in the class's
	/// declaration; its body goes before the routine it was taken from.
	/// </summary>
	internal class ExtractMethodRefactoring : BaseRefactoring
	{
		private DelphiFileSymbolManager manager;
		private MethodNode methodNode;
		private Statement first;
		private Statement last;
		private string methodName;
		private DelphiCodeGeneratorOptions options;
		private ArrayList parameters;

		public ExtractMethodRefactoring(DelphiFileSymbolManager manager, MethodNode methodNode, Statement first, Statement last, string name, DelphiCodeGeneratorOptions options)
			: base(false)
		{
			this.manager = manager;
			this.methodNode = methodNode;
			this.first = first;
			this.last = last;
			this.methodName = name;
			this.options = options;
			this.parameters = FindParameters();
		}

		public string MethodName
		{
			get { return methodName; }
			set { methodName = value; }
		}

		/// <summary>The class whose method the statements come from; null in a plain routine.</summary>
		private ObjectType ContainerType
		{
			get
			{
				Symbol routine = methodNode != null ? methodNode.symbol : null;
				return routine != null && routine.Container != null ? routine.Container.SymType as ObjectType : null;
			}
		}

		/// <summary>The routine's locals and parameters that the statements name, in their first order.</summary>
		private ArrayList FindParameters()
		{
			ArrayList found = new ArrayList();
			if (methodNode == null || methodNode.symbol == null)
				return found;
			Symbol routine = methodNode.symbol;
			for (Statement s = first; s != null; s = s.next)
			{
				s.ForEach(delegate(Node n) {
					Symbol sym = n.symbol;
					if (n is Unresolved && sym != null && sym.Container == routine && !found.Contains(sym))
					{
						switch (sym.Kind)
						{
							case SymKind.SY_VAR:
							case SymKind.SY_PAR:
							case SymKind.SY_VARPAR:
							case SymKind.SY_CONSTPAR:
							case SymKind.SY_OUTPAR:
								found.Add(sym);
								break;
						}
					}
				});
				if (s == last)
					break;
			}
			return found;
		}

		private string ParameterList()
		{
			if (parameters.Count == 0)
				return string.Empty;
			string[] parts = new string[parameters.Count];
			for (int i = 0; i < parameters.Count; i++)
			{
				Symbol sym = (Symbol)parameters[i];
				parts[i] = "var " + sym.Name + ": " + (sym.SymType != null ? sym.SymType.DisplayName : "TObject");
			}
			return "(" + string.Join("; ", parts) + ")";
		}

		private string CallText()
		{
			if (parameters.Count == 0)
				return methodName;
			string[] names = new string[parameters.Count];
			for (int i = 0; i < parameters.Count; i++)
				names[i] = ((Symbol)parameters[i]).Name;
			return methodName + "(" + string.Join(", ", names) + ")";
		}

		/// <summary>The new routine's heading and body, as it is written into the unit.</summary>
		public string PrintMethod()
		{
			StringWriter sw = new StringWriter();
			string container = ContainerType != null ? ContainerType.Symbol.Name + "." : string.Empty;
			sw.WriteLine("procedure " + container + methodName + ParameterList() + ";");
			ASTPrinter printer = new ASTPrinter(options, manager.ProjectManager);
			printer.SetWriter(sw, 0);
			printer.PrintBegin();
			printer.Indent = 1;
			for (Statement s = first; s != null; s = s.next)
			{
				printer.PrintStatement(s);
				if (s == last)
					break;
			}
			printer.Indent = 0;
			printer.PrintEnd();
			return sw.ToString();
		}

		protected override void DoSetupRefactoring()
		{
			if (first == null || last == null)
				throw new RefactoringException(GlobalResources.GetString("strFailedToRefindOriginalSymbol"));
		}

		protected override void DoRefactoringWork()
		{
			CompiledNode compiledNode = manager.CompiledNode;
			CodeUpdater codeUpdater = new CodeUpdater(0);
			ASTUpdater astUpdater = new ASTUpdater(codeUpdater, compiledNode, manager.ProjectManager, options);
			string methodText = PrintMethod();

			// the statements become the call
			astUpdater.ReplaceNode(first, CallText());
			for (Statement s = first.next; s != null && first != last; s = s.next)
			{
				astUpdater.DeleteNode(s);
				if (s == last)
					break;
			}

			// a method is declared in its class
			ObjectType container = ContainerType;
			if (container != null && container.Symbol.Data is Node)
			{
				AggregateNode classNode = (AggregateNode)ASTUpdater.FindContainerNodeOfType(compiledNode, (Node)container.Symbol.Data, typeof(AggregateNode));
				if (classNode == null)
					throw new RefactoringException(GlobalResources.GetString("strFailedToFindTheOriginalClass"));
				astUpdater.InsertTypeMember(options.IndentString + options.IndentString + "procedure " + methodName + ParameterList() + ";", classNode, Visibility.Private, Node.Kind.Method);
			}

			// the body goes before the routine it came from
			MethodNode impl = methodNode.implNode != null ? methodNode.implNode : methodNode;
			astUpdater.ReplaceTypeMember(methodText + Environment.NewLine, impl.startLoc);

			IOTAFileWriter writer = ElreviaIDE.VirtualFileService.GetWriter(manager.FileName);
			if (writer == null)
				throw new RefactoringException(String.Format(GlobalResources.GetString("strCantGetWriterForFile"), manager.FileName));
			try
			{
				codeUpdater.Commit(writer);
			}
			finally
			{
				writer.Close();
			}
		}
	}
}
