namespace Elrevia.CSharp
{
	using System;
	using System.IO;
	using System.Text;
	using System.Collections;
	
	using Elrevia.Studio;
	using Elrevia.Studio.Refactoring;
	using Elrevia.Studio.Languages;
	using Elrevia.Studio.ToolsAPI;
	using Elrevia.SCI;
	using System.Globalization;
	//
	// [Do Rename], now that all the references have been found in all the files.
	// the CSharpRenameRefactor class calls the the public references functions to find
	// the references to the symbol.
	//
	// Note: At this point, unaffected parts of the file will already have been parsed b/c
    // the user chose to "do find references".  I'm not sure if we should consider using the 
    // previous symboltables or re-creating the symboltable top down.
	//
	// One concern: in certain cases, private variable renaming within the same file,
	// for example, we will parse and resolve again so that we know 100% the references
	// that we're about to rename are the references for that particular symbol (the
	// compiler has some incomplete qualified name resolution).
	//
	internal class RenameRefactoring : BaseRenameRefactoring
	{
		//
		// Initial seed symbol and it's self identifying characteristics
		//
		private Symbol          symToRename;
		/// <summary>
		/// scopeName and symName record the symbol by name so FindOriginalSymbol can find it again
		/// in a re-parsed project. Symbol objects from the earlier parse are replaced at that
		/// point.
		/// </summary>
		private Scope           symScope;
		private string          scopeName;
        private string          symTypeName;
		private string          symName;
		//
		// extra fields to help with overloaded methods
        //
		private bool            matchSig;
		private string          symbolSignature;
		//
		// A symbol manager reference.
		//
        private CSFileSymbolManager	manager;
		//
		// Should we keep on going or should we be nice and
		// tell the user about it through a rename error.
		//
		private bool            errors;
		//
		// Have we alrady searched this scope?
		//
		private Hashtable searchedScopes;
        //
		// Reference finding instance
        //
        private CSharpReferences references;

		public RenameRefactoring(CSFileSymbolManager manager, Symbol sym, Scope scope, string newName, bool execNow) 
						: base(newName, execNow)
		{
			symToRename      = sym;
			symScope      = scope;
			this.manager = manager;

			searchedScopes = new Hashtable();


			Symbol container = symToRename;
			string namespaceName = "";
			string type = RefactoringUtils.GetSymbolType(symToRename);
			while (container != null) {
				if (container.kind == Symbol.Kind.Namespace) {
					namespaceName = container.name;
				}
				container = container.container;
			}
			Location       loc  = Sources.OffsetToLocation(sym.startLoc);
			string fileTitle = System.IO.Path.GetFileNameWithoutExtension(loc.name);

			symName = symToRename.name;
			symTypeName = (symToRename.type != null) ? symToRename.type.symbol.name : GlobalResources.GetString("strUnknownType");
			if (scope.container != null) {
				if (scope.container.kind == Symbol.Kind.Constructor) {
					ConstructorSymbol ctorSym = (ConstructorSymbol)scope.container;
					// Constructors use their type's full name as the scope, rather than the
					// constructor's own name.
					scopeName = ctorSym.scope.typeContext.FullName;
				} else {
					scopeName = scope.container.fullName;
				}
			}
			else {
				scopeName = string.Empty;
			}
			
			// When the scope is the symbol itself, as with a type seen from its own scope, symName
			// takes the full name. Lookup then returns the scope's container.
			if (scopeName.Equals(symToRename.fullName)) {
				symName = symToRename.fullName;
			}
			
			
			matchSig = (symToRename.kind == Symbol.Kind.Method);
			if (matchSig) {
				symbolSignature = this.getSignature(symToRename.type);
			}
			
		
			base.SetupRename(type, symToRename.name, namespaceName, fileTitle, ".cs");
		}
		
		/// <summary>
		/// Builds a comma-joined list of parameter type full names, then the return type. Example:
		/// (int, string) returning bool gives "System.Int32,System.String,System.Boolean". A method
		/// with no parameters and no return type gives "".
		/// </summary>
		private string getSignature(Type methodType) {
			FormalParam formalParam = ((MethodType) methodType).parms;
			
			string totality = string.Empty;
			bool firstTime = true;
			
			while (formalParam != null) {
				string nameToken = formalParam.type.FullName;

				if (firstTime) {
					firstTime = false;
					totality = nameToken;
				} else {
					totality = totality + "," + nameToken;
				}
				formalParam = formalParam.next;
			}
			
			if (((MethodType)methodType).returnType != null) {
				if (!totality.Equals(string.Empty)) {
					totality += ",";
				}
				totality += ((MethodType)methodType).returnType.FullName;
			}
			return totality;
		}
		//
		// Do Rename: Rename all the references that we found
		// they will be highlighted in the rename form and will
		// be renamed as appropriate.
		//
		protected override bool GetCanRefactor()
		{
			return base.GetCanRefactor() && !errors;
		}
		private void ThrowFailedToFindSym() {
			throw new RefactoringException(String.Format(GlobalResources.GetString("strFailedToFindOriginalSymbol"), symTypeName, symName));
		}
		private void FindOriginalSymbol(out Symbol newSym, out Scope newScope) {
			Symbol result;
			Scope newGlobalScope = manager.Project.GlobalScope.scope;
			
			if (!scopeName.Equals(string.Empty)) {
				// Each dotted part is looked up in the scope the previous part found. Any missing
				// part raises the failed-to-find error.
				string[] newScopeParts = scopeName.Split(new char[] {'.'});
				for (int i = 0, e = newScopeParts.Length; i < e; ++i) {
					result = newGlobalScope.Find(newScopeParts[i], Scope.Access.Any);
					if (result != null) {
						newGlobalScope = result.scope;
					} else {
						ThrowFailedToFindSym();
					}
				}
			}
			
			if (symName.Equals(scopeName)) {
				result = newGlobalScope.container;
			} else {
				result = newGlobalScope.Find(symName, Scope.Access.Any);
			}

			if (matchSig) {
				if (result.kind == Symbol.Kind.Method) {
					MethodSymbol methodSym = (MethodSymbol)result;
					
					// Walks the overload chain until a signature matches exactly. If none matches,
					// methodSym ends null and the error is raised below.
					while (methodSym != null) {
						string theSymbolSignature = this.getSignature(methodSym.type);

						if (String.Compare(theSymbolSignature, this.symbolSignature, false, CultureInfo.InvariantCulture) == 0) {
							break;
						}
						
						methodSym = (MethodSymbol)((ISymbolList)methodSym).Next;
					}
					
					result = methodSym;
					
				} else {
					ThrowFailedToFindSym();
				}
			}
			
			if (result == null) {
				ThrowFailedToFindSym();
			}
			
			newSym = result;
			newScope = newGlobalScope;
		}
		protected override void DoFindRenameReferences() {
			try {
				FindOriginalSymbol(out symToRename, out symScope);
				if (symToRename != null && symScope != null) {
					FindRenameReferences(symToRename, symScope);
				}
			}
			finally {
				base.StatusMessage(null);
			}
		}
		private void FindRenameReferences(Symbol sym, Scope scope) {
			// The same file listed with different casing is searched only once.
			Hashtable filesSearched = new Hashtable(CaseInsensitiveHashCodeProvider.Default, CaseInsensitiveComparer.Default);
			ArrayList fileNames = new ArrayList();
			searchedScopes.Clear();
			errors = false;
			base.StatusMessage(GlobalResources.GetString("strFindingCandidates"));
			IList fileCandidates = manager.Project.CandidateFiles(sym.name);
			if (fileCandidates == null) {
				fileCandidates = new ArrayList();
				fileCandidates.Add(Sources.OffsetToLocation(sym.startLoc).name);
			}
			foreach(string file in fileCandidates) {
				if (!filesSearched.Contains(file)) {
					filesSearched[file] = true;
					fileNames.Add(file);
				}
			}
			references = new CSharpReferences(sym, scope, manager, null, 
											  new SourceReferenceFoundEvent(OnReferenceFound),
			                                  new StatusEvent(StatusMessage));
			references.DoFindReferences(fileNames); 
		}

		private void OnReferenceFound(Node reference, Scope scope, string lineText, string filename, 
		                              int line, int col, int boldStart, int boldEnd) {
			int fileStart = Sources.FileOffset(filename);
			int start = reference.startLoc - fileStart;
			int length = reference.endLoc - reference.startLoc;
			base.AddRenameReference(lineText, filename, line, col, start, length, boldStart, boldEnd);
			ValidateRefactoringItem(reference, scope);
		}

		//
		// The reference size as well as the names are returned by FindNodes based on offsets in the
		// files.  These things will only have .cs as their fileExtension.
		//

		// FindNodes will call this function once for each scope in which the refactoring operation may 
		// change the symbol's meaning.  Any potential collisions with the new name must be reported at
		// this point.
		private void ValidateRefactoringItem(Node reference, Scope scope) {
			// Collisions are checked once per scope, however many references that scope holds.
			if (searchedScopes.Contains(scope)) {
				return;
			}
			searchedScopes.Add(scope, true);
			
			Type scopeContainer = null;
			if (scope.container != null) {
				scopeContainer = scope.container.type;
			}

			if (scopeContainer != null) {
				Symbol nameCollision = scope.Find(newName, Scope.Access.Any);
				if (nameCollision != null) {
					bool equal = true;
					string messageKey;
					// A clash in the same container is an error that blocks the refactoring,
					// unless the clash is the symbol itself. Clashes in other containers are only
					// warnings.
					if (equal = (scopeContainer.symbol == nameCollision.container)) {
						equal = !symToRename.Equals(Symbol.ErrorSymbol);
					}
					if (equal) {
						if (nameCollision == symToRename) {
							return;
						}
						messageKey = "strNameConflictError";
						errors = true;
					} else {
						messageKey = "strNameConflictWarning";
					}
					
					Symbol errorSymbolContainer = nameCollision.container;
					if (errorSymbolContainer == null) {
						if (nameCollision is FieldSymbol) {
							errorSymbolContainer = ((FieldSymbol) nameCollision).containerMethod;
						}
					}
					string containerName = "";
					if (errorSymbolContainer != null) {
						containerName = errorSymbolContainer.fullName;
					}
										
					// Assumes the reference is an Unresolved node, as FindNodes reports for plain
					// names.
					string message = String.Format(GlobalResources.GetString(messageKey), ((Unresolved)reference).name, newName, 
					                   RefactoringUtils.GetSymbolType(nameCollision), containerName);
					string fileName;
					string lineText;
					int line, col, boldStart, boldEnd;
					Location loc = Sources.OffsetToLocation(reference.startLoc);
					references.GetLineInfo(loc.fileIndex, reference.startLoc, reference.endLoc, 
					                       out lineText, out fileName, out line, out col, out boldStart, out boldEnd);
					if (equal) {
						base.AddError(message, fileName, line, col);
					} else {
						base.AddWarning(fileName, message, line, col);
					}
				}
			}
		}
		protected override void GetSymbolInformation(
						out string namespaceName,
						out string oldName,
						out string newName,
						out string symbolKind,
						out string typeName, 
						out string parentClass,
						out string paramSig, 
						out string returnSig, 
						out string project, 
						out string outputName, 
						out string personality) {
			if(symToRename.container != null) {
				namespaceName = symToRename.container.fullName;
			} else {
				namespaceName = "";
			}
			
			oldName = symToRename.name;
			newName = this.newName;
			
			if(symToRename.kind == Symbol.Kind.Type) {
				symbolKind = "SY_TYPE";
			} else if (symToRename.kind == Symbol.Kind.Constructor ||
					   symToRename.kind == Symbol.Kind.Destructor ||
					   symToRename.kind == Symbol.Kind.Method) {
				symbolKind = "SY_METHOD";
			} else if (symToRename.kind == Symbol.Kind.Field) {
				symbolKind = "SY_FIELD";
			} else {
				symbolKind = symToRename.kind.ToString();
			}
			
			if(symToRename.type != null) {
				typeName = symToRename.type.symbol.fullName;
			} else {
				typeName = GlobalResources.GetString("strUnknownType");
			}

			parentClass = symToRename.container != null && symToRename.container.kind == Symbol.Kind.Type ? symToRename.container.fullName : "";
			paramSig = null;
			returnSig = null;
			
			if (symToRename.kind == Symbol.Kind.Constructor ||
					   symToRename.kind == Symbol.Kind.Destructor ||
					   symToRename.kind == Symbol.Kind.Method) {
				MethodType methodType = (MethodType) symToRename.type;

				if (methodType != null) {
					// Constructors and destructors have no return type; returnSig stays null.
					if (methodType.returnType != null) {
						returnSig = methodType.returnType.symbol.fullName;
					}
					paramSig = SymbolsInfo.GetParamString(symToRename);
				}
			}
			
			IOTAProject otaProject = manager.Project.OTAProject;
			project = otaProject.FileName;
			outputName = otaProject.ProjectOptions.TargetName;
			personality = otaProject.Personality;
		}
	}
	
	internal class RenameRefactoringItem : BaseRefactoringItem, IRefactoringItem 
	{
		public RenameRefactoringItem(CSFileSymbolManager manager) : base(manager) {}
		protected override string Caption
		{
			get
			{
				if (CurrentSymbol != null) 
				{
					string fmt = GlobalResources.GetString("strRenameSymbol");
					return String.Format(fmt, RefactoringUtils.GetSymbolType(CurrentSymbol), CurrentSymbol.name);
				}
				return GlobalResources.GetString("strRenameCaption");
			}
		}
		public override Symbol CurrentSymbol
		{
			get 
			{
				return base.CurrentSymbol;
			}
			set 
			{
				// Cannot rename imported symbols.
				if (value != null && value.IsImport) value = null;

				base.CurrentSymbol = value;
			}
		}

		protected override void Invoke()
		{
		    RenameRefactoringForm f = new RenameRefactoringForm(Manager, CurrentSymbol, CurrentScope);
		    f.ShowDialog();
		}
	
		protected override string GetKind()
		{
			return RefactoringKinds.RenameRefactoringKind;
		}

	}
}
