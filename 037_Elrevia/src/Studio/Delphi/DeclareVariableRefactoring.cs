/*
 * Plans and applies the declaration of a new local variable in a method scope, with an optional
 * initial assignment. The constructor records the original symbol's name and scope for the XML
 * record, and it can run the refactoring at once. Setup treats a same-named symbol in the method's
 * own scope as an error that blocks the change; one found in an enclosing type only raises a
 * warning. The work step edits through ASTUpdater and commits through a writer from the virtual
 * file service. Subclasses change that edit by overriding DoUpdaterWork, the kind and the help id.
 */
using System;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Studio.Refactoring;
using Elrevia.Delphi;
using System.Xml;

namespace Elrevia.Studio.Delphi
{
	internal class DeclareVariableRefactoring : BaseRefactoring
	{
		protected CompiledNode compiledNode;
		private ScopedNode scope;
		private DelphiFileSymbolManager manager;
		protected Elrevia.Delphi.Symbol sym;
		protected string typeName;
		protected string varName;
		private string initialValue;
		private string  originalSymName;		// symbol declaring the new var (used for refactoring undo)
		private string  originalSymScope;
		/// <summary>
		/// Set by FindSymbolInScope when it reports an error; it gates the preview lines, the write
		/// and GetCanRefactor.
		/// </summary>
		private bool containsErrors = false;
		/// <summary>
		/// Built on the first call to GetRefactoringNode and cached afterwards.
		/// </summary>
		private XmlElement refactoringNode;

		/// <summary>
		/// sym and sym.Container are dereferenced here, so a null symbol throws before
		/// DoSetupRefactoring's own null check can run.
		/// </summary>
		public DeclareVariableRefactoring(DelphiFileSymbolManager manager, Elrevia.Delphi.Symbol sym, CompiledNode compiledNode, ScopedNode scope, string typeName, string varName, string initialValue, bool doRefactoring, bool showProgress)
			: base(showProgress)
		{
			this.manager = manager;
			this.sym = sym;
			this.compiledNode = compiledNode;
			this.scope = scope;
			originalSymName = sym.Name;
			originalSymScope = sym.Container.FullName;
			this.typeName = typeName;
			this.varName = varName;
			this.initialValue = initialValue;
			if(doRefactoring)
			{
				DoRefactoring();
			}
		}

		protected override void DoSetupRefactoring()
		{
			if(sym == null)
			{
				throw new Elrevia.Studio.Refactoring.RefactoringException(GlobalResources.GetString("strFailedToRefindOriginalSymbol"));
			}
			if(scope == null)
			{
				throw new Elrevia.Studio.Refactoring.RefactoringException(GlobalResources.GetString("strFailedToFindScopeForTheSymbol"));
			}
			// Declaration lines are added to the preview only when no error is found; a
			// clash found in the method's own scope also sets containsErrors, which blocks the
			// change.
			FindErrors();
			if(!containsErrors)
			{
				// Both preview lines are placed at the start location of the method scope.
				Location loc = manager.ProjectManager.LocationFromOffset(scope.fileMarker, scope.startLoc);
				string msg = String.Format(GlobalResources.GetString("strAddDeclaration"), varName);
				AddFileToUndoList(loc.Filename);
				AddFileLine(loc.Filename, loc.Line, loc.Column, msg);
				if(initialValue != null)
				{
					msg = String.Format(GlobalResources.GetString("strInitializeZeroToOne"), varName, initialValue);
					AddFileLine(loc.Filename, loc.Line, loc.Column, msg);
				}
			}
		}

		/// <summary>
		/// Names the enclosing type when the scope has one; otherwise it uses the variable name
		/// alone.
		/// </summary>
		private string GetRefactoringName()
		{
			if(scope != null)
			{
				AggregateType container = (AggregateType)scope.type;
				if(container != null)
				{
					return String.Format(GlobalResources.GetString("strCreateVariableNameIn"), varName, container.FullName);
				}
			}
			return String.Format(GlobalResources.GetString("strCreateVariableName"), varName);
		}

		/// <summary>
		/// A symbol equal to this.sym is the unresolved symbol itself and is not a clash. When the
		/// found symbol has a node, its source line is read for display. Without a node, err stays
		/// null and both counts stay 0.
		/// </summary>
		private bool FindSymbolInScope(bool addErrors, Elrevia.Delphi.AggregateType at)
		{
			Symbol sym = at.FindSymbolIgnoreAccess(varName);
			if((sym != null) && (sym != this.sym))
			{
				string line;
				string err = null;
				int errlen = 0;
				int erronline = 0;
				Node n = (Node)sym.Data;
				if(n != null)
				{
					using(SourceLineReader reader = new SourceLineReader(manager.ProjectManager))
					{
						reader.ReadLine(n.fileMarker, n.startLoc, out line, out err, out errlen, out erronline);
					}
				}
				EnsureRootNode(GetRefactoringName());
				string text = String.Format(GlobalResources.GetString("strSymbolAlreadyExistsInScope"), varName, at.FullName);
				if(addErrors)
				{
					AddError(text, err, errlen, erronline);
					containsErrors = true;
					StatusMessage(GlobalResources.GetString("strFixErrorsThenRefresh"));
				}
				else
				{
					AddWarning(err, text, errlen, erronline);
				}
				return true;
			}
			return false;
		}

		/// <summary>
		/// For example, declaring X in TFoo.Bar first checks Bar's own scope; a hit there is an
		/// error and stops the search. Otherwise it climbs through TFoo and outward, where a hit is
		/// only a warning.
		/// </summary>
		private bool FindErrors()
		{
			containsErrors = false;
			AggregateType at = (AggregateType)(scope.type);
			if(FindSymbolInScope(true, at))					// errors - inside a function
			{
				return true;
			}
			at = at.Container;
			bool res = false;
			while(at != null)
			{																						// warnings - declare locals at a higher level
				res = res || FindSymbolInScope(false, at);
				at = at.Container;
			}
			return res;
		}

		protected virtual void DoUpdaterWork(ASTUpdater astUpdater)
		{
																														// declare the variable
			astUpdater.AddVar(scope, varName, typeName);	
	
			if(initialValue != null)
			{																										// initialize it
				string newStatement = varName + " := " + initialValue + ";";

																														// insert into bottom of function's 'begin' block
				astUpdater.InsertStatement((MethodNode)scope, newStatement);
			}
		}											

		protected override void DoRefactoringWork()
		{
			SetupRefactoring();
			DoWaitForThread();
			// Setup runs again here, so a clash that appeared since the preview still stops the
			// write.
			if(containsErrors)
			{
				return;
			}
			IOTAFileWriter writer = null;
			try
			{
				CodeUpdater codeUpdater = new CodeUpdater(0);
				ASTUpdater astUpdater = new ASTUpdater(codeUpdater, compiledNode,
					manager.ProjectManager, new Elrevia.Delphi.DelphiCodeGeneratorOptions());
				DoUpdaterWork(astUpdater);
				writer = ElreviaIDE.VirtualFileService.GetWriter(manager.FileName);
				if(writer == null)
				{
					throw new Elrevia.Studio.Refactoring.RefactoringException(String.Format(GlobalResources.GetString("strCantGetWriterForFile"), manager.FileName));
				}
				codeUpdater.Commit(writer);
			}
			finally
			{
				compiledNode = null;
				scope = null;
				sym = null;
				if(writer != null)
				{
					writer.Close();
				}
			}
		}

		protected override bool GetCanRefactor()
		{
			// An error found during setup disables the refactoring even when the base allows it.
			return base.GetCanRefactor() && !containsErrors;
		}

		protected virtual string GetRefactoringKind()
		{
			return RefactoringKinds.CreateVariableKind;
		}

		protected virtual int HelpContextId
		{
			get { return RefactoringHelpContextIds.CreateVariableHelpContextId; }
		}

		protected override XmlElement GetRefactoringNode()
		{
			if(refactoringNode == null)
			{
				string xmlTemplate = 
	"<Refactorings>" +
		"\t<Refactoring Kind=\"" + GetRefactoringKind() + "\">" +
		"\t\t<Symbol" +
		"\t\t\tName=\"{0}\"" + 
		"\t\t\tScope=\"{1}\"" +
		"\t\t\tVariableName=\"{2}\"" +
		"\t\t\tInitialValue=\"{3}\"" +
		"\t\t\tVariableTypeName=\"{4}\">" +
		"\t\t</Symbol>" +
		"\t</Refactoring>" +
		"</Refactorings>";

				// XmlConvert.EncodeName escapes characters that are not legal in XML names, so
				// names with symbols or spaces still give well-formed XML.
				string xml = String.Format(xmlTemplate, 
					XmlConvert.EncodeName(originalSymName),
					XmlConvert.EncodeName(originalSymScope),
          XmlConvert.EncodeName(varName),
					XmlConvert.EncodeName(initialValue),
					XmlConvert.EncodeName(typeName));

				XmlDocument doc = new XmlDocument();
				doc.LoadXml(xml);
				// Returns the Refactoring element, the first child of the Refactorings root.
				refactoringNode = (XmlElement)doc.DocumentElement.ChildNodes[0];
			}
			return refactoringNode;
		}
	}
}
