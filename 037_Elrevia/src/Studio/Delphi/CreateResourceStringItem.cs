using System;
using Elrevia.Delphi;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Studio.Refactoring;

namespace Elrevia.Studio.Delphi
{
	/// <summary>
	/// Moves the string literal at the cursor into a resourcestring declared before the routine
	/// that holds it (in the section already there, else a new one), and names it where it stood.
	/// The name is "S" followed by the string's letters and digits, numbered on when the unit
	/// already uses it.
	/// </summary>
	internal class CreateResourceStringItem : BaseRefactoringItem
	{
		private Literal literal;
		private Node routine;

		public CreateResourceStringItem(DelphiFileSymbolManager manager) : base(manager)
		{
		}

		public override void Update()
		{
			literal = null;
			routine = null;
			Node node = Manager.GetNodeAtCursor();
			CompiledNode compiledNode = Manager.CompiledNode;
			if (node is Literal && ((Literal)node).value is string && compiledNode != null)
			{
				Node container = ASTUpdater.FindContainerNodeOfType(compiledNode, node, typeof(MethodNode));
				if (container != null)
				{
					literal = (Literal)node;
					routine = container;
				}
			}
		}

		protected override bool Enabled
		{
			get { return literal != null; }
		}

		protected override string Caption
		{
			get { return GlobalResources.GetString("strCreateResourceString"); }
		}

		/// <summary>The name for the string: "S" and its letters and digits, unused in the unit.</summary>
		internal static string NameFor(string value, AggregateType unitScope)
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder("S");
			foreach (string word in value.Split(' ', '\t'))
			{
				foreach (char c in word)
				{
					if (char.IsLetterOrDigit(c) && c < 128)
						sb.Append(sb.Length > 1 && word.IndexOf(c) > 0 ? c : char.ToUpperInvariant(c));
				}
				if (sb.Length > 24)
					break;
			}
			string name = sb.ToString();
			string candidate = name;
			for (int i = 1; unitScope != null && unitScope.FindSymbol(candidate) != null; i++)
				candidate = name + i;
			return candidate;
		}

		protected override void Invoke()
		{
			CompiledNode compiledNode = Manager.CompiledNode;
			string value = (string)literal.value;
			string name = NameFor(value, compiledNode.Unit != null && compiledNode.Unit.Symbol != null ? compiledNode.Unit.Symbol.SymType as AggregateType : null);
			CodeUpdater codeUpdater = new CodeUpdater(0);
			ASTUpdater astUpdater = new ASTUpdater(codeUpdater, compiledNode, Manager.ProjectManager, new DelphiCodeGeneratorOptions());
			MethodNode method = (MethodNode)routine;
			astUpdater.AddResourceString(method.implNode != null ? method.implNode : method, name, value);
			astUpdater.ReplaceNode(literal, name);
			IOTAFileWriter writer = ElreviaIDE.VirtualFileService.GetWriter(Manager.FileName);
			if (writer == null)
				throw new RefactoringException(String.Format(GlobalResources.GetString("strCantGetWriterForFile"), Manager.FileName));
			try
			{
				codeUpdater.Commit(writer);
			}
			finally
			{
				writer.Close();
			}
		}

		protected override string GetKind()
		{
			return RefactoringKinds.CreateResourceStringKind;
		}

		protected override int HelpContextId
		{
			get { return RefactoringHelpContextIds.CreateResourceStringHelpContextId; }
		}
	}
}
