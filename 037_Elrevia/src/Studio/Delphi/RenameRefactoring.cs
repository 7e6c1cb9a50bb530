using System;
using System.Collections;
using System.IO;

using Elrevia.Delphi;
using Elrevia.Studio.Refactoring;
using Elrevia.Studio.ToolsAPI;

namespace Elrevia.Studio.Delphi
{
    /// <summary>
    /// Renames a symbol in every file that refers to it, reporting name conflicts in each scope as
    /// warnings or errors.
    /// </summary>
    class RenameRefactoring : BaseRenameRefactoring
    {
        private DelphiFileSymbolManager manager;

        private string symTypeName;
        private Symbol symbol;
        private string unitName;
        private string scopeName;
        private string symbolName;
        private SymKind symbolKind;
        private int symbolOffset;

        private IOTAProject symbolProject;

        private string symbolSignature;
        private string symbolResultType;
        private string scopeSignature;
        private string scopeResultType;

        private SourceLineReader lineReader;
        private Symbol currentSym;
        private Hashtable searchedScopes;
        private bool noErrors;

        public RenameRefactoring(DelphiFileSymbolManager manager, Symbol sym, string newName, bool execNow)
            : base(newName, execNow)
        {
            this.manager = manager;
            this.symbol = sym;
   
            // Find the node, and thus, the known start location of the symbols Node.
            Node node = symbol.GetSymbolsNode();
            // A symbol with no node gets offset -1, so TheSymbol never looks it up again.
            this.symbolOffset = (node != null) ? node.startLoc : -1;

            // Make sure that the symbol found actually has a node.
            if (manager.GetSymbolAtPos(this.symbolOffset) != sym)
                this.symbolOffset = -1;

            // These checks come after GetSymbolsNode and GetSymbolAtPos have already used sym and
            // manager.
            if (symbol == null)
                throw new ArgumentNullException("sym");
            if (sym.Container == null)
                throw new ArgumentNullException("sym.Container");
            if (sym.Container.SymType == null)
                throw new ArgumentNullException("sym.Container.SymType");
            if (manager == null)
                throw new ArgumentNullException("manager");

            SymType owningUnitObject = sym.Container.SymType;

            if (owningUnitObject is Unit)
            {
                unitName = owningUnitObject.FullName;
                scopeName = null;
            } else {
                unitName = owningUnitObject.Unit.FullName;
                scopeName = owningUnitObject.FullName;
                // Need to remove module portion of this name.
                scopeName = scopeName.Remove(0, unitName.Length + 1);

                RefactoringUtils.GetMethodSignature(owningUnitObject as ProcedureType,
                    out scopeSignature, out scopeResultType);
            }
            
            // This is the symbol we are renaming.            
            this.symbolName = sym.Name;
            switch (symbol.Kind) {
                case SymKind.SY_CONSTRUCTOR:
                case SymKind.SY_DESTRUCTOR:
                    // Use the symbol's Node to get the name. A MethodSymbol's name
                    // does not include the Name portion.
                    Node symNode = symbol.GetSymbolsNode();
                    this.symbolName = Node.NameOf(symNode);
                    break;
            }
            
            this.symbolKind = sym.Kind;
            this.symTypeName = BaseRefactoringItem.GetSymbolType(sym);

            if (sym.Kind == SymKind.SY_METHOD)
            {
                RefactoringUtils.GetMethodSignature(sym.SymType as ProcedureType,
                    out symbolSignature, out symbolResultType);
            }

            // Make sure this isn't an imported symbol. This can be determined by
            // looking at the owning unit of the symbol we need to work with. If
            // it is not the "owning" unit, then it's an imported symbol. In that
            // case we need to find the original and refactor that instead.

            ImportedSymbol isym = sym as ImportedSymbol;
            // Naming and signatures above were taken from the symbol as given; only the symbol
            // used for the search is swapped for its original.
            if (isym != null && isym.OriginalSymbol != null)
                this.symbol = isym.OriginalSymbol;

            SourceUnitType source = symbol.Container.SymType.Unit as SourceUnitType;
            if (source == null)
            {
                throw new RefactoringException(
                    string.Format(GlobalResources.GetString("strExpectingTofindSource"), sym.Container.SymType.FullName));
            }

            this.symbolProject = source.Project;
            
            SetupRename(symTypeName, symbolName,
                        (scopeName != null) ? scopeName : unitName,
                        unitName, ".pas");
        }

        /// <summary>
        /// Looks the symbol up again at its saved location. If nothing is
        /// found there, the saved symbol is used.
        /// </summary>
        private Symbol TheSymbol
        {
            get {
                // Reparsing can replace symbol objects, so the current one at the saved offset is
                // preferred to the stored reference.
                if (this.symbolOffset > 0) {
                    Symbol theSym = manager.GetSymbolAtPos(symbolOffset);
                    if (theSym != null)
                        this.symbol = theSym;
                }
                
                return this.symbol;
            }
        }

        protected override void DoFindRenameReferences()
        {
            FindRenameReferences(RefactoringUtils.FindOriginalSymbol(manager.ProjectManager, TheSymbol));
        }

        protected DelphiProjectSymbolManager Manager
        {
            get { return manager.ProjectManager; }
        }

        private void FindRenameReferences(Symbol sym)
        {
            // Reset once per search, so an error found in any file blocks the rename.
            noErrors = true;

            // A public symbol may be used from other projects in the group, so every candidate
            // file of every project is searched, each file only once.
            if (BaseRefactoringItem.IsPublicSymbol(sym) && (symbolProject != null))
            {
                // This is something that is potentially exposed publicly, which means
                // we need to find all owning projects and run the refactoring in each
                // owning project using the candidate files found there.
                IOTAModuleServices modules = ElreviaIDE.ModuleServices;
                ProjectGroupRefactoringManager manager = (ProjectGroupRefactoringManager)
                    modules.MainProjectGroup.GetService(typeof(ProjectGroupRefactoringManager));

                Hashtable files = new Hashtable(StringComparer.CurrentCultureIgnoreCase);
                IOTAProject source = symbolProject;
                base.StatusMessage(GlobalResources.GetString("strFindingCandidateFiles"));

                // Based upon the name we want we may need to strip out any invalid characters.
                string oldName = this.symbolName;
                // A name like "TList`1" is reduced to "TList" so it matches the text in source
                // files.
                int curly = this.symbolName.IndexOf('`');
                if (curly > -1)
                    oldName = oldName.Substring(0, curly);

                IList candidatesForRename = manager.FindCandidateFiles(source, oldName);
                foreach (ProjectCandidates pc in candidatesForRename) {
                    IOTAProject candidateProject = pc.project;
                    DelphiProjectSymbolManager psm = (DelphiProjectSymbolManager)
                        candidateProject.GetService(typeof(DelphiProjectSymbolManager));
                    if (psm != null) {
                        foreach (string filename in pc.candidates) {
                            if (files.Contains(filename))
                                continue;
                            files[filename] = true;
                            DoFindRenames(psm, filename, sym);
                        }
                    }
                }
            } else {
                SourceUnitType unit = sym.Container.SymType.Unit as SourceUnitType;
                if (unit != null) {
                    DoFindRenames(Manager, unit.Filename, sym);
                }
            }

            // Clear status
            base.StatusMessage(null);
        }

        private void DoFindRenames(DelphiProjectSymbolManager psm, string filename, Symbol sym)
        {
            string file = Path.GetFileName(filename);
            string status = String.Format(GlobalResources.GetString("strLookingIn"), file);
            base.StatusMessage(status);

            CompiledNode unitNode = psm.ParserGoal(filename);
            
            base.StatusMessage(String.Format("{0}...", status));
            if (unitNode != null) {
                // Scopes are only remembered within one file; each file checks its scopes afresh.
                if (this.searchedScopes == null) {
                    this.searchedScopes = new Hashtable();
                } else {
                    this.searchedScopes.Clear();
                }
                BaseSourceReferencesFinder finder = new BaseSourceReferencesFinder(
                    sym, unitNode, new SourceReferenceFound(this.OnSourceReferenceFound));
                this.currentSym = sym;
                this.lineReader = new SourceLineReader(psm);
                try {
                    finder.FindReferences();
                } finally {
                    ((IDisposable)this.lineReader).Dispose();
                    this.currentSym = null;
                }
            }
        }

        private void OnSourceReferenceFound(Node scope, Node reference)
        {
            string line;
            string filename;
            int lineNum, colNum, lineStart;

            this.lineReader.ReadLine(reference.fileMarker, reference.startLoc,
                out line, out filename, out lineNum, out colNum, out lineStart);
            int startRange = -1;
            int endRange = -1;

            if (line != null) {
                // The range is made relative to the line, then moved left by the leading
                // whitespace removed from the displayed text.
                startRange = reference.startLoc - lineStart;
                endRange = reference.endLoc - lineStart;
                int start;
                for (start = 0; start < line.Length; start++) {
                    char c = line[start];
                    if ((c != ' ') && (c != '\t'))
                        break;
                }
                line = line.Substring(start).Trim();
                startRange -= start;
                endRange -= start;
            }

            int refLength = reference.endLoc - reference.startLoc;
            // For a generic reference only the name before the type arguments is replaced.
            if (reference.GenericParms != null) 
                refLength = reference.GenericParms.startLoc - reference.startLoc;
            // Fire off event that we've located a cross referenced location.
            base.AddRenameReference(line, filename, lineNum, colNum,
                reference.startLoc, refLength, startRange, endRange);

            // Inspect scope/reference for Warnings.
            this.FindWarnings(filename, scope, reference);
        }

        protected override bool GetCanRefactor() {
            return base.GetCanRefactor() && noErrors;
        }

        private void FindWarnings(string filename, Node scope, Node reference)
        {
            // First, make sure we haven't checked this scope before.
            if (this.searchedScopes.Contains(scope))
                return;
            // Each scope is checked for conflicts only once per file, however many references it
            // holds.
            searchedScopes.Add(scope, true);

            
            AggregateType scopeType = scope.type as AggregateType;            
            if (scopeType != null && !reference.ExplicitlyScoped) {
                // This is an unscoped reference. See if we're attempting to
                // replace the named item at this scope with a name that already
                // exists in that scope.
                Symbol newNameSym = scopeType.FindSymbolIgnoreAccess(this.newName);
                if (newNameSym != null &&
                    !newNameSym.ContainsFlag(SymFlags.SF_COPY) &&
                    !newNameSym.ContainsFlag(SymFlags.SF_ERROR)) {
                    // OK. We're trying to replace an unscoped use of the item to rename
                    // with a name that already exists with no qualification, that's really bad.

                    string message;

                    // A conflict in the symbol's own container is an error that blocks the rename;
                    // elsewhere it is only a warning.
                    bool isError = scopeType.Symbol == this.currentSym.Container;
                    if (isError) {
                        // This is a name conflicts with local member error.
                        isError = !(this.currentSym is ErrorSymbol);
                    }
                    if (isError) {
                        // Ok, they really are the same symbols we're talking about.
                        // This happens when a value shadows a parent member.
                        // (Example: interface method named "length" contains a parameter
                        // named "length" - This is a real error.)
                        if (newNameSym == this.currentSym) {
                            return;
                        }
                        
                        message = "strNameConflictError";
                        noErrors = false;

                    } else
                        message = "strNameConflictWarning";
                        
                    string warning = String.Format(
                        GlobalResources.GetString(message),
                        BaseRefactoringItem.GetSymbolType(newNameSym),
                        scopeType.FullName);

                    // Locate the newNameSym's position.
                    Node symNode = newNameSym.Data as Node;
                    // Without a declaration node the conflict is reported at the scope's position.
                    if (symNode == null)
                        symNode = scope;

                    // Get the line information so we can report the details.
                    int lineNum, colNum;
                    string line;
                    this.lineReader.ReadLine(symNode.fileMarker, symNode.startLoc, out line,
                        out filename, out lineNum, out colNum);
                    if (line != null) {
                        line = line.Replace('\t', ' ');
                        line = line.Trim();
                    }

                    // Add the warning.
                    if (isError)
                        base.AddError(warning, filename, lineNum, colNum);
                    else
                        base.AddWarning(filename, warning, lineNum, colNum);
                }
            }
        }

        protected override void GetSymbolInformation(out string namespaceName, out string oldName, out string newName, out string symbolKind, out string typeName, out string parentClass, out string paramSig, out string returnSig, out string project, out string outputName, out string personality)
        {
            namespaceName = this.unitName;
            oldName = this.symbolName;
            newName = this.newName;
            symbolKind = this.symbolKind.ToString();
            typeName = this.symTypeName;
			parentClass = "";
			
			// Builds the nesting of enclosing classes outermost first, e.g. "TOuter.TInner".
			for (Symbol sym = TheSymbol.Container; (sym != null) && (sym.SymType is ObjectType); sym = sym.Container)
			{
				parentClass = sym.Name + ((parentClass != "") ? "." : "") + parentClass;
			}
			
            paramSig = this.symbolSignature;
            returnSig = this.symbolResultType;

            if (symbolProject != null)
            {
                project = symbolProject.FileName;
                outputName = symbolProject.ProjectOptions.TargetName;
                personality = symbolProject.Personality;
            } else {
                project = null;
                outputName = null;
                personality = null;
            }
        }
    }
}
