/*
 * Base for refactoring commands tied to a DelphiFileSymbolManager. Update asks the manager for the
 * symbol at the cursor and stores it, and the default Enabled is true only while a current symbol
 * exists. Each IRefactoringItem member is implemented explicitly and forwards to a protected
 * member, so subclasses change behaviour by overriding Caption, Shortcut, HelpContextId or Enabled
 * and must supply GetKind and Invoke. Two static helpers classify a symbol as public and give a
 * localized label for its kind.
 */
using System.Text;
using Elrevia.Studio.Refactoring;
using Elrevia.Delphi;

namespace Elrevia.Studio.Delphi
{
    internal abstract class BaseRefactoringItem : IRefactoringItem
    {
        private DelphiFileSymbolManager manager;
        private Symbol currentSymbol;

        public BaseRefactoringItem(DelphiFileSymbolManager manager)
        {
            this.manager = manager;
        }

        public virtual Symbol CurrentSymbol
        {
            get
            {
                // A cached symbol whose Name has become null is dropped here, so it reads as no
                // symbol and Enabled turns false until the next Update.
                if ((currentSymbol != null) && (currentSymbol.Name == null))
                    currentSymbol = null;

                return currentSymbol;
            }
            set
            {
                currentSymbol = value;
            }
        }

        public virtual void Update()
        {
            // Goes through the virtual property setter so an override in a subclass also sees the
            // new symbol.
            this.CurrentSymbol = manager.GetSymbolAtCursor();
        }

        #region cleanup methods
        protected DelphiFileSymbolManager Manager
        {
            get
            {
                return manager;
            }
        }

        protected abstract string GetKind();
        /// <summary>
        /// Explicit interface members keep these names off the class's public surface; callers
        /// outside the hierarchy reach them only through IRefactoringItem.
        /// </summary>
        string IRefactoringItem.Caption { get { return Caption; } }
        string IRefactoringItem.Kind { get { return GetKind(); } }
        int IRefactoringItem.HelpContextId { get { return HelpContextId; } }
        protected abstract void Invoke();

        protected virtual int HelpContextId
        {
            get { return 0; }
        }

        protected virtual string Caption
        {
            get { return null; }
        }

        protected virtual string Shortcut
        {
            get { return null; }
        }

        string IRefactoringItem.Shortcut
        {
            get { return Shortcut; }
        }

        /// <summary>
        /// Default rule: enabled only when Update found a symbol with a name at the cursor.
        /// </summary>
        protected virtual bool Enabled
        {
            get { return CurrentSymbol != null; }
        }

        bool IRefactoringItem.Enabled
        {
            get { return Enabled; }
        }

        void IRefactoringItem.Invoke()
        {
            Invoke();
        }

        // Check 'sym' to see if it is a public type or var. If so public will be true.
        public static bool IsPublicSymbol(Symbol sym)
        {
            // The four parameter kinds are never public. For a member whose container's type is an
            // ObjectType, any visibility other than SV_STRICT or SV_PRIVATE counts as public. Any
            // other symbol is public only if it has SF_INTERFACED or SF_COPY, or is a MethodSymbol
            // with a BaseMethodSymbol.
            switch (sym.Kind)
            {
                case SymKind.SY_PAR:
                case SymKind.SY_VARPAR:
                case SymKind.SY_CONSTPAR:
                case SymKind.SY_OUTPAR:
                    {
                        return false;
                    }

                default:
                    {
                        if (sym.Container != null && sym.Container.SymType is ObjectType)
                        {
                            return (sym.Visibility != SymbolVisibility.SV_STRICT && sym.Visibility != SymbolVisibility.SV_PRIVATE);
                        }
                        else
                        {
                            return ((sym.ContainsFlag(SymFlags.SF_INTERFACED)) ||
                                    (sym.ContainsFlag(SymFlags.SF_COPY)) ||
                                    ((sym is MethodSymbol) && ((MethodSymbol)sym).BaseMethodSymbol != null));
                        }
                    }
            }
        }

        public static string GetSymbolType(Symbol symbol)
        {
            // Maps symbol kinds to localized labels, grouping related kinds under one label, for
            // example all four parameter kinds under "strPar".
            switch (symbol.Kind)
            {
                case SymKind.SY_CONSTRUCTOR:
                    { return GlobalResources.GetString("strConstructor"); }

                case SymKind.SY_DESTRUCTOR:
                    { return GlobalResources.GetString("strDestructor"); }

                case SymKind.SY_PROC:
                case SymKind.SY_FORWPROC:
                case SymKind.SY_STANDARDPROC:
                case SymKind.SY_METHOD:
                    { return GlobalResources.GetString("strMethod"); }

                case SymKind.SY_CONST:
                    { return GlobalResources.GetString("strConstant"); }

                case SymKind.SY_FIELD:
                    { return GlobalResources.GetString("strField"); }

                case SymKind.SY_LABEL:
                    { return GlobalResources.GetString("strLabel"); }

                case SymKind.SY_NAMESPACE:
                    { return GlobalResources.GetString("strNamespace"); }

                case SymKind.SY_PROPERTY:
                    { return GlobalResources.GetString("strProperty"); }

                case SymKind.SY_RESSTRING:
                    { return GlobalResources.GetString("strResourceString"); }

                case SymKind.SY_THREADVAR:
                    { return GlobalResources.GetString("strThreadVar"); }

                case SymKind.SY_PARAMTYPE:
                case SymKind.SY_TYPEPAR:
                case SymKind.SY_TYPE:
                    { return GlobalResources.GetString("strType"); }

                case SymKind.SY_RESPTR:
                case SymKind.SY_ONVAR:
                case SymKind.SY_VAR:
                    { return GlobalResources.GetString("strVar"); }

                case SymKind.SY_PAR:
                case SymKind.SY_VARPAR:
                case SymKind.SY_CONSTPAR:
                case SymKind.SY_OUTPAR:
                    { return GlobalResources.GetString("strPar"); }

                // Self is labelled with the full name of its type rather than a kind word, or ""
                // when it has no type.
                case SymKind.SY_SELF:
                    {
                        if (symbol.SymType == null)
                            return "";
                        else
                            return symbol.SymType.FullName;
                    }
            }
            // Any kind not listed above gets an empty label.
            return "";
        }

        #endregion
    }
}
