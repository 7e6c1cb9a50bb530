using System;
using System.IO;
using System.ComponentModel.Design;
using System.Collections;
using System.Windows.Forms;

using Elrevia.Delphi;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Studio.Refactoring;

namespace Elrevia.Studio.Delphi
{
	/// <summary>
	/// 'Change Parameters' Refactoring implementation
	/// </summary>
	internal class ChangeParamsRefactoring : BaseChangeParamsRefactoring
	{
		private DelphiFileSymbolManager manager;


		private Symbol	methodSymbol;
		private string	unitName;
		private string	scopeName;
		private string	symbolName;
        private SymKind symbolKind;
		private IOTAProject symbolProject;

		private string	scopeSignature;
		private string	scopeResultType;
		
		private string origSignature;
		private ParameterItem[] newParams;

		private SourceLineReader lineReader;

		private Symbol currentSym;

		Hashtable searchedScopes;


		// ctor
		public ChangeParamsRefactoring(DelphiFileSymbolManager manager, 
            Symbol sym, ParameterItem[] newParams, string origSignature, bool execNow)
			: base(    execNow)
		{
			// manager
			this.manager = manager;
			
			// symbol to be changed, dialog signatures
			this.methodSymbol = sym;
			this.origSignature = origSignature;
			this.newParams = newParams;

			// generate new signature
			int i;
			// Built with the same helper and look-ahead as origSignature, so the old and new
			// signatures share one format.
			for (i=0; i < newParams.Length; i++)
			{
				RefactoringUtils.AddSymbolToSignature(newParams[i].symbol, 
					i+1 < newParams.Length ? newParams[i+1].symbol : null, 
					newParams[i].defaultValue, 
					ref this.newSignature);
			}

			// determine info about the parameter symbol
            SymType sType = sym.Container.SymType;

			// resolve the unit name
            if (sType is Unit)
			{
				this.unitName = sType.FullName;
				// A method declared directly in a unit has no scope name.
				this.scopeName = null;
			}
			else
			{
				// the scope is fully qualified name if the symbol is not
				// a parameter in global scope, remove unit name from scope
				this.unitName = sType.Unit.FullName;
				this.scopeName = sType.DisplayFullName;
				// Strips the unit prefix and its dot. With unit "A.B" and display name "A.B.TFoo",
				// the scope becomes "TFoo".
				this.scopeName = this.scopeName.Remove(0, this.unitName.Length+1);

				// the scope could be
                // procedure, function, constructor or destructor
                RefactoringUtils.GetMethodSignature(
                    sType as ProcedureType, 
					out this.scopeSignature,
                    out this.scopeResultType); 
			}

			this.symbolName = sym.Name;
			this.symbolKind = sym.Kind;

            SourceUnitType sut = sym.Container.SymType.Unit as SourceUnitType;
			// Without a source unit there is no project to search or to report, so the refactoring
			// stops here.
			if (sut == null)
			{
				// something is not right...
				throw new RefactoringException(
					string.Format(GlobalResources.GetString("strExpectingTofindSource"),
					sym.Container.SymType.FullName));
			}
			else
			{
				this.symbolProject = sut.Project;
			}

			// setup refactoring base
			this.SetupChangeParams(sym.DisplayName, 
				origSignature,
				this.scopeName,
				this.unitName,
				".pas");
		}

		/// <summary>
		/// Public symbols are searched across candidate files of the project group. Any other
		/// symbol is changed only in its own declaring source file.
		/// </summary>
		protected override void DoFindReferences()
		{
			DelphiProjectSymbolManager psm = this.manager.ProjectManager;
            Symbol refactorableSym = RefactoringUtils.FindOriginalSymbol(psm, this.methodSymbol);

            if (BaseRefactoringItem.IsPublicSymbol(refactorableSym) && this.symbolProject != null)
            {
				IOTAModuleServices ms = ElreviaIDE.ModuleServices;
				ProjectGroupRefactoringManager groupRefMgr = 
					(ProjectGroupRefactoringManager) ((IOTAServiceProvider)ms.MainProjectGroup).GetService(
					typeof(ProjectGroupRefactoringManager));

				// Keyed case-insensitively, so a file reached through two projects or spelled in
				// different case is rewritten once.
				Hashtable processedFiles = 
					new Hashtable(StringComparer.CurrentCultureIgnoreCase);
				IOTAProject activeProject = this.symbolProject;

				StatusMessage(GlobalResources.GetString("strFindingCandidateFiles"));
				
				// will open all project units in project group sequentially, until
				// any match is found
				string symName = this.symbolName;
				// Candidate lookup is by plain name, so a generic suffix is dropped: "Foo`1"
				// becomes "Foo".
				if (this.symbolName.IndexOf('`') > -1)
				{
					// remove generics specifier
					symName = this.symbolName.Substring(0, this.symbolName.IndexOf('`'));
				}
				IList files = groupRefMgr.FindCandidateFiles(activeProject, symName);
				foreach (ProjectCandidates pc in files)
				{
					IOTAProject project = pc.project;
					DelphiProjectSymbolManager currentPsm = 
						(DelphiProjectSymbolManager)((IOTAServiceProvider)project).GetService(
						typeof(DelphiProjectSymbolManager));
					
					// Projects that have no Delphi symbol manager are skipped.
					if (currentPsm != null)
					{
						// find references in that project
						foreach (string filename in pc.candidates)
						{
							if (!processedFiles.Contains(filename))
							{
								processedFiles[filename] = true;
								DoChangeParams(currentPsm, filename, refactorableSym);
							}
						}
					}
				}
			}
			else
			{
                SourceUnitType sUnit = refactorableSym.Container.SymType.Unit as SourceUnitType;
				if (sUnit != null)
				{
                    DoChangeParams(psm, sUnit.Filename, refactorableSym);
				}
            }

            // Clears the status line.
            StatusMessage(null);
		}

		void DoChangeParams(DelphiProjectSymbolManager psm, 
            string filename, Symbol sym)
		{
			string name = Path.GetFileName(filename);
			string msg = string.Format(GlobalResources.GetString("strLookingIn"), name);
			StatusMessage(msg);

            CompiledNode root = psm.ParserGoal(filename);
			StatusMessage(msg + "...");

			if (root != null)
			{
				if (this.searchedScopes == null)
				{
					this.searchedScopes = new Hashtable();
				}
				else
				{
					this.searchedScopes.Clear();
				}

				BaseSourceReferencesFinder finder = new BaseSourceReferencesFinder(
                    sym, root, new SourceReferenceFound(this.OnSourceReferenceFound));

				// will be accessible from callback delegate
				this.currentSym = sym;

				// One line reader per file. It is disposed in finally even if FindReferences
				// throws.
				this.lineReader = new SourceLineReader(psm);
                ProcedureType procedureType = sym.SymType as ProcedureType;

                if (procedureType != null &&
                    procedureType.IsOverloaded())
				{
					// handle overloading
                    Symbol parent = sym.Container;
				}

				try
				{
					// perform
					finder.FindReferences();
				}
				finally
				{
					// clean up
					((IDisposable)this.lineReader).Dispose();
					this.currentSym = null;
				}
			}
		}

        /// <summary>
        /// References with no type, or a procedure type in a scope of the same name, get the whole
        /// new signature over their parameter range. Other procedure references are calls, whose
        /// argument list is rebuilt.
        /// </summary>
        void OnSourceReferenceFound(Node scope, Node reference)
        {
			// parse reference information
			string line;
			string unitPath;
			int linenum;
			int start;
			int end;
			uint softRefFlags;
			uint symbolFlags;
			string textSnapshot = "";

			this.lineReader.ReadLine(
				reference.fileMarker, reference.endLoc, 
				out line, out unitPath, out linenum, out start, out end);

			// no leading space please
			int pos = 0;
			// Skips leading blanks so the snapshot starts at the code.
			for (; pos < line.Length; pos++)
			{
                char ch = line[pos];
				if (ch != ' ' && ch != '\t')
				{
					break;
				}
			}
			textSnapshot += line.Substring(pos).Trim();

			// determine soft reference flags
			softRefFlags = 0;
			symbolFlags = 0;

			// determine the text that will be replaced by the refactoring engine
			string referenceString = null;
			int firstParamStart = 0;
			int lastParamEnd = 0;

            MethodNode methodScope;
            ProcedureType procType;
            Statement stmt;

			if (reference.type == null ||    // renaming on the parameter
                (   (reference.type is ProcedureType) && 
                    (Node.NameOf(scope) == this.symbolName))   // renaming the proc
				)
			{
				// local method scope call
				bool isProcCall = false;
                methodScope = scope as MethodNode;
                procType = reference.symbol.SymType as ProcedureType;

				if (procType != null && methodScope != null)
				{
					// method call
					if (methodScope.parms != null && methodScope.parms.Count > 0)
					{
						// The replaced span runs from the start of the first parameter to the end
						// of the last.
						firstParamStart = methodScope.parms[0].startLoc;
					    lastParamEnd = methodScope.parms[methodScope.parms.Count-1].endLoc;
					}
					else if (methodScope.parms != null)
					{
						// strange case - between params is an empty range
						firstParamStart = methodScope.parms.startLoc;
						lastParamEnd = methodScope.parms.endLoc;
						isProcCall = true;
					}
					else
					{
						// procedure call without brackets
						firstParamStart = reference.endLoc;
						lastParamEnd = reference.endLoc;
						isProcCall = true;
					}

					// regenerate signature in correct order
					procType.RemoveAllParams();
					// The procedure type is rewritten in place in the new order, on every matching
					// reference.
					foreach (ParameterItem p in newParams)
					{
						procType.AddParam(p.symbol);
					}
					if (isProcCall)
					{
						string procCallText = RefactoringUtils.GetFullMethodSignature(
							procType, this.manager);
						if (procCallText != null && procCallText.Length > 0)
						{
							// No parentheses existed, so they are added unless the signature is
							// empty.
							referenceString = "(" + procCallText + ")";
						}
						else
						{
							referenceString = procCallText;
						}
					}
					else
					{
						referenceString = RefactoringUtils.GetFullMethodSignature(
							procType, this.manager);
					}
					AddChangeParamsReference(textSnapshot, unitPath, linenum, start,
						firstParamStart, lastParamEnd-firstParamStart,
						(int)softRefFlags, (int)symbolFlags, referenceString);
				}
			}
			else if ( reference.type is ProcedureType )
			{
				// touched by another procedure call
				//
				
				// need to find a parent statement, the statement should be
				// of 'call statement' kind

				// get the proc scope first
				stmt = null;
				// Only the top-level statement list of a method body or program block is scanned.
				// If no statement contains the reference, stmt ends as null.
				if (scope is MethodNode)
				{
					stmt = (scope as MethodNode).body.statements.statementList;
				}
				else if (scope is ProgramNode)
				{
					stmt = (scope as ProgramNode).block.block.statements.statementList;
				}

				// find the statement that contain the reference
				if (stmt != null)
				{
					while (stmt != null)
					{
						if (reference.startLoc >= stmt.startLoc &&
							reference.endLoc <= stmt.endLoc)
						{
							break;
						}
						stmt = stmt.next;
					}
				}
				// Narrows an if statement to the branch holding the reference.
				if (stmt is If)
				{
					// see if it went in if or else branch
					if ((stmt as If).elsePart != null &&
						reference.startLoc >= (stmt as If).elsePart.startLoc)
					{
						stmt = (stmt as If).elsePart;
					}
					else if (reference.startLoc >= (stmt as If).thenPart.startLoc)
					{
						stmt = (stmt as If).thenPart;
					}
				}

				// visit children while in an expression param
				ExpressionInfo info = new ExpressionInfo(reference);
				if (stmt != null && stmt is ExpressionStatement)
				{
                    Node expr = ((ExpressionStatement)stmt).expression;
					// Descends binary operators toward the side holding the reference, stopping at
					// the call node whose callee holds it (a call in another call's arguments is
					// descended into).
					while (expr is BinaryOp	&& (expr.kind != Node.Kind.Call ||
						reference.startLoc > ((BinaryOp)expr).left.endLoc))
					{
						if (reference.startLoc <= ((BinaryOp)expr).left.endLoc)
						{
							expr = ((BinaryOp)expr).left;
						}
						else
						{
							expr = ((BinaryOp)expr).right;
						}
					}
					expr.VisitChildren(new Node.Visitor(info.VisitNode));
				}

				// generate proc call text
				string[] prms = info.parameters;
				// An existing parameter reuses the caller's argument at its original index;
				// otherwise the parameter name is used, or the default when there is no name. For
				// F(x, y) with new order [old 1, old 0, new z], this gives "y, x, z".
				for (int i=0; i < newParams.Length; i++)
				{
					if (newParams[i].origPosition >= 0 &&
						newParams[i].origPosition < prms.Length)
					{
						referenceString += prms[newParams[i].origPosition].ToString();
					}
					else
					{
						referenceString += newParams[i].name != null ? 
							newParams[i].name : 
							newParams[i].staticValue;
					}
					if (i != (newParams.Length - 1))
					{
						referenceString += ", ";
					}
				}

				// replace the entire parameter list
				firstParamStart = info.firstParamStart;
				lastParamEnd = info.lastParamEnd;

				// An empty range means the call had no parentheses, so they are added around a
				// non-empty list.
				if (firstParamStart == lastParamEnd &&
					referenceString != null &&
					referenceString.Length > 0)
				{
					referenceString = "(" + referenceString + ")";
				}
				
				AddChangeParamsReference(textSnapshot, unitPath, linenum, start,
                    firstParamStart, lastParamEnd-firstParamStart,
					(int)softRefFlags, (int)symbolFlags, referenceString);
			}
			
			FindWarnings(unitPath, scope, reference);
		}

		void FindWarnings(string filename, Node scope, Node reference)
		{
		}

		void VisitNode(Node n)
		{
			string dummy = n.ToString();
		}

        #region implementation
		/// <summary>
		/// get the information about the refactoring.
		/// </summary>
        /// <param name="namespaceName">the namespace name</param>
		/// <param name="oldParamSig"></param>
        /// <param name="newParamSig"></param>
        /// <param name="symbolKind">the symbol's kind</param>
        /// <param name="returnSig"></param>
        /// <param name="containingUnit">the containing unit's name</param>
        /// <param name="project">the containing unit's project</param>
        /// <param name="outputName"></param>
        /// <param name="personality"></param>
		protected override void GetSymbolInformation(out string namespaceName, 
            out string oldParamSig, out string newParamSig,
			out string symbolKind, out string returnSig, 
            out string containingUnit, out string project,
			out string outputName, out string personality)
		{
			// this should really check the type that we are in instead of 
			// the project personality.
			if (this.methodSymbol != null)
			{
				// returnSig and outputName are always empty. With no method symbol, every value is
				// empty.
				namespaceName = this.scopeName;
				oldParamSig = this.origSignature;
				newParamSig = this.newSignature;
				symbolKind = this.methodSymbol.Kind.ToString();
				returnSig = "";
				containingUnit = methodSymbol.ContainingUnit != null ? this.methodSymbol.ContainingUnit.Name : "";
				project = ((IOTAModule)this.symbolProject).FileName;
				outputName = "";
				personality = this.symbolProject.Personality;
			}
			else
			{
				namespaceName = oldParamSig = newParamSig = symbolKind = returnSig =
					containingUnit = project = outputName = personality = "";
			}
		}
        #endregion
    }
}
