/*
 * Provides the C# refactoring menu items. BaseRefactoringItem holds the symbol and scope that
 * Update fetches from the file symbol manager. Its explicit IRefactoringItem members forward to
 * protected virtuals that subclasses override. The two find-references items build a
 * CSharpReferenceFinder captioned by symbol kind and name, then give it a file list. For the local
 * search that list is only the current file; for the project search it is the project's candidate
 * files for the name, or the current file when there are none. RefactoringUtils maps symbol kinds
 * to localized labels.
 */
using System;
using System.Windows.Forms;
using System.Collections;

using Elrevia.Studio.ToolsAPI;
using Elrevia.Studio.Refactoring;

namespace Elrevia.CSharp
{
    /// <summary>
    /// Base for menu items. Invoke in the subclasses reads CurrentSymbol.name, so it relies on
    /// Update having set a symbol, which Enabled reports.
    /// </summary>
    internal abstract class BaseRefactoringItem : IRefactoringItem 
    {
        private CSFileSymbolManager manager;
        private Symbol currentSymbol;
        private Scope currentScope;

        public BaseRefactoringItem(CSFileSymbolManager manager)
        {
            this.manager = manager;
        }

        public virtual Symbol CurrentSymbol
        {
            get
            {
                return currentSymbol;
            }
            set
            {
                currentSymbol = value;
            }
        }

        public virtual Scope CurrentScope
        {
            get
            {
                return currentScope;
            }
            set
            {
                currentScope = value;
            }
        }

        protected CSFileSymbolManager Manager
        {
            get
            {
                return manager;
            }
        }

        /// <summary>
        /// Update assigns through the virtual properties rather than the fields, so a subclass
        /// setter can still filter or reject the symbol it receives.
        /// </summary>
        public virtual void Update()
        {
            Symbol sym;
            Scope scope;
            manager.GetCurrentSymbolAndScope(out sym, out scope);
            CurrentSymbol = sym;
            CurrentScope = scope;
        }

        /// <summary>
        /// The caption defaults to null; subclasses return a formatted or generic localized string.
        /// </summary>
        string IRefactoringItem.Caption
        {
            get
            {
                return Caption;
            }
        }

        protected virtual string Caption
        {
            get
            {
                return null;
            }
        }

        bool IRefactoringItem.Enabled
        {
            get
            {
                return Enabled;
            }
        }
        /// <summary>
        /// An item is enabled exactly when Update found a symbol; a null symbol disables it.
        /// </summary>
        protected virtual bool Enabled
        {
            get
            {
                return CurrentSymbol != null;
            }
        }

        void IRefactoringItem.Invoke()
        {
            Invoke();    
        }
        protected abstract void Invoke();

        /// <summary>
        /// No help context and no keyboard shortcut are offered for any of these items.
        /// </summary>
        int IRefactoringItem.HelpContextId
        {
            get { return 0; }
        }

        string IRefactoringItem.Shortcut
        {
            get { return null; }
        }

        string IRefactoringItem.Kind
        {
            get
            {
                return this.GetKind();
            }
        }

        protected abstract string GetKind();
    }

    internal class FindLocalReferencesRefactoringItem : BaseRefactoringItem, IRefactoringItem
    {
        public FindLocalReferencesRefactoringItem(CSFileSymbolManager manager) : base(manager) {}
        protected override string Caption
        {
            get
            {
                // With a symbol, the format string is filled with its kind label and name; without
                // one, the generic caption is used.
                if (CurrentSymbol != null) 
                {
                    string fmt = GlobalResources.GetString("strFindReferencesSymbolLocal");
                    return String.Format(fmt, RefactoringUtils.GetSymbolType(CurrentSymbol), CurrentSymbol.name);
                }
                return GlobalResources.GetString("strFindReferencesLocal");
            }
        }
        
        protected override string GetKind()
        {
            return RefactoringKinds.FindLocalReferencesKind;
        }
        protected override void Invoke()
        {
            // The search is limited to the file being edited by passing a one-element list.
            string fileName = Manager.GetCurrentFileName();
            IList fileNames = new ArrayList();
            fileNames.Add(fileName);

            string caption = RefactoringUtils.GetSymbolType(CurrentSymbol) + " " + CurrentSymbol.name;
            CSharpReferenceFinder refFinder = new CSharpReferenceFinder(Manager, CurrentSymbol, CurrentScope, caption);
            refFinder.FindReferencedItem(fileNames);
        }
    }

    internal class FindReferencesRefactoringItem : BaseRefactoringItem, IRefactoringItem 
    {
        public FindReferencesRefactoringItem(CSFileSymbolManager manager) : base(manager) {}
		protected override string Caption
		{
			get
			{
				if (CurrentSymbol != null) 
				{
					string fmt = GlobalResources.GetString("strFindReferencesSymbol");
					return String.Format(fmt, RefactoringUtils.GetSymbolType(CurrentSymbol), CurrentSymbol.name);
				}
				return GlobalResources.GetString("strFindReferences");
			}
		}

		protected override void Invoke()
		{
		    // The finder is built before the file list because its caption only needs the symbol.
		    string caption = RefactoringUtils.GetSymbolType(CurrentSymbol) + " " + CurrentSymbol.name;
		    CSharpReferenceFinder refFinder = new CSharpReferenceFinder(Manager, CurrentSymbol, CurrentScope, caption);
		    // CandidateFiles may return null. In that case the search falls back to the current
		    // file alone, so it never runs with a null list.
		    IList fileNames = Manager.Project.CandidateFiles(CurrentSymbol.name);
		    if(fileNames == null) 
		    {
		        string fileName = Manager.GetCurrentFileName();
		        fileNames = new ArrayList();
		        fileNames.Add(fileName);
		    }
		    refFinder.FindReferencedItem(fileNames);
		}
	
		protected override string GetKind()
		{
			return RefactoringKinds.FindReferencesKind;
		}

	}

	// Utility class that can be used by most refactoring item

	internal abstract class RefactoringUtils
	{
		/// <summary>
		/// Several kinds share a label. Constructor, Destructor and Operator all give strMethod,
		/// Field and Local give strVar, and a null symbol or any unlisted kind gives strUnknown.
		/// </summary>
		internal static string GetSymbolType(Symbol symbol)
		{
			if ( symbol == null ) return GlobalResources.GetString("strUnknown");
			switch(symbol.kind) 
			{
				case Symbol.Kind.Label:
					return GlobalResources.GetString("strLabel");
				case Symbol.Kind.Method:
				case Symbol.Kind.Constructor:
				case Symbol.Kind.Destructor:
				case Symbol.Kind.Operator:
					return GlobalResources.GetString("strMethod");
				case Symbol.Kind.Namespace:
				case Symbol.Kind.CompilationUnit:
				case Symbol.Kind.NamespaceElement:
					return GlobalResources.GetString("strNamespace");
				case Symbol.Kind.Property:
				case Symbol.Kind.Indexer:
					return GlobalResources.GetString("strProperty");
				case Symbol.Kind.Event:
					return GlobalResources.GetString("strEvent");
				case Symbol.Kind.Alias:
				case Symbol.Kind.Type:
				case Symbol.Kind.TypeElement:
					return GlobalResources.GetString("strType");
				case Symbol.Kind.Field:
				case Symbol.Kind.Local:
					return GlobalResources.GetString("strVar");
				case Symbol.Kind.Param:
					return GlobalResources.GetString("strPar");
				case Symbol.Kind.Unknown:
				default:
					return GlobalResources.GetString("strUnknown");
			}
		}

	}

}
