/*
 * Wraps one Delphi project's symbol manager as a SciProject. The project builds a root namespace
 * over its symbol space on demand and tracks the manager's SerialNumber. When that number moves,
 * or a refresh is forced, Synchronize updates the namespace tree and reports the collected changes
 * to SourceModel.ProjectChanged. Source files are cached by case-insensitive name and committed
 * together. Defer lets callers batch edits so that the commit and update happen once, when the
 * outermost scope is disposed. Static helpers translate between operator spellings and op_ method
 * names and derive a class name from a member's qualified name.
 */
using System;
using System.IO;
using System.Collections;
using Elrevia.SCI;

using Elrevia.Studio;
using Elrevia.Studio.Delphi;


namespace Elrevia.Delphi.SCI{
    internal class SourceProject :
        SourceObject,
        SciProject
    {
        private DelphiProjectSymbolManager _lpro;
        
        /// <summary>
        /// SerialNumber seen at the last load or update; a different current value marks the
        /// project out of date.
        /// </summary>
        private int _sequence;
        
        private Space _unitsRoot;
        private SourceNamespace _root;
        
        /// <summary>
        /// Keys compare case-insensitively, so "Unit1.pas" and "UNIT1.PAS" share one SourceFile.
        /// </summary>
        private Hashtable _files = new Hashtable(CaseInsensitiveHashCodeProvider.Default,
            CaseInsensitiveComparer.Default);
        
        /// <summary>
        /// Exposed through Updater; each project gets its own SciRefUpdater instance.
        /// </summary>
        private RefsUpdaters.IRefUpdater _updater = new RefsUpdaters.SciRefUpdater();
        
        /// <summary>
        /// Depth of open Defer scopes. PopDefer commits and updates when the depth falls to zero or
        /// below.
        /// </summary>
        private int _deferring;
        
        /// <summary>
        /// Set by Refresh to force one update even when the serial number has not changed;
        /// Synchronize clears it.
        /// </summary>
        private bool _forceUpdate = false;

        internal SourceProject(DelphiProjectSymbolManager project) : base(null, null, null){
            _lpro = project;
            // _project is inherited; a project is its own owning project.
            _project = this;
        }

        internal RefsUpdaters.IRefUpdater Updater{
            get{
                return _updater;
            }
        }

        internal override object Data{
            get{
                return this;
            }
            // Keeps this instance and takes over the symbol manager of the given SourceProject.
            // The value must be a SourceProject, or the cast throws.
            set{
                SourceProject from = (SourceProject)(value);
                _lpro = from.DelphiProject;
            }
        }

        internal DelphiProjectSymbolManager DelphiProject{
            get{
                return _lpro;
            }
        }

        internal override string UniqueName{
            get{
                return ((SciProject)this).Name;
            }
        }

        /// <summary>
        /// Commits every cached SourceFile; PopDefer and SourceModel.CommitChanges call this before
        /// synchronizing.
        /// </summary>
        internal void Commit(){
            foreach(SourceFile file in _files.Values){
                file.Commit();
            }
        }

        /// <summary>
        /// Runs only once, and later calls keep the existing root. Recording the serial number here
        /// means a freshly loaded project is not out of date until the manager changes or Refresh
        /// is called.
        /// </summary>
        internal void Load(){
            if(_root == null){
              _unitsRoot = Space.Make(this);
              _sequence = _lpro.SerialNumber;
              
              _root = new SourceRootNamespace(this, _unitsRoot);
            }
        }

        internal SourceFile FindFile(string filename){
            // Get-or-create: the result is never null, and later lookups of the same name in any
            // letter case return the same SourceFile.
            SourceFile result = _files[filename] as SourceFile;
            
            if(result == null){
                result = new SourceFile(this, filename);
                _files[filename] = result;
            }
            return result;
        }

        internal SourceFile FindFile(int offset, int length){
            // The symbol manager turns a text offset and length into a location, and that
            // location's file name keys the cache.
            Location location = this.DelphiProject.LocationFromOffset(offset, length);
            
            string filename = location.Filename;

            return FindFile(filename);
        }

        internal string Name{
            get{
                return Path.GetFileNameWithoutExtension(this.DelphiProject.ProjectName);
            }
        }

        string SciProject.Name{
            get{
                return Path.GetFileNameWithoutExtension(this.DelphiProject.ProjectName);
            }
        }

        internal override IEnumerable GetChildren(){
            // Before Load, the project reports no children.
            if(_root != null)
                    return new SourceNamespace[]{
                        _root
                                };
            
            return new SourceNamespace[]{
                                        };
        }

        /// <summary>
        /// Builds a fresh root namespace from the given project's symbol space. Any data that is
        /// not a SourceProject yields no children.
        /// </summary>
        internal override IEnumerable GetChildrenFor(object data){
            SourceProject project = (data as SourceProject);
            
            if(project != null){
                return new SourceNamespace[]{
                        new SourceRootNamespace(this, Space.Make(project))
                                            };
            }
            return new SourceNamespace[]{
                                        };
        }

        internal override void Adopt(IEnumerable children){
            // The cast requires a SourceNamespace array, which is what GetChildren and
            // GetChildrenFor return. The first entry becomes the root, and an empty array clears
            // it.
            SourceNamespace[] namespaces =
                (SourceNamespace[])(children);

            if(namespaces.Length > 0){
                _root = namespaces[0];
            } else 
                _root = null;
        }

        internal override void Update(object data, IList updates, bool recursive){
            // The base update and the new serial number are applied only when the project is out
            // of date.
            if(this.OutOfDate){
                base.Update(data, updates, recursive);
                _sequence = _lpro.SerialNumber;
            }
        }

        private bool AttachSourceNodes(SciContainer container){
            foreach(SourceObject obj in container.Objects){
                SciContainer classContainer = obj as SciContainer;

                if(classContainer != null){
                    AttachSourceNodes(classContainer);
                }
            }
            return true;
        }

        internal bool OutOfDate{
          get{
              // Example: a project loaded at serial 5 whose manager now reports 6 is out of date.
              // An unloaded project is always out of date.
              return _root == null || _forceUpdate ||
                  (_sequence != _lpro.SerialNumber);
          }
        }
        
        internal void Refresh(){
            // Only sets the flag; the update itself happens on the next Synchronize, Update or
            // PopDefer.
            _forceUpdate = true;
        }
        
        internal void Update(){
          // Synchronizes against the static SourceModel.Model instance, which must already exist.
          Synchronize(SourceModel.Model);
        }
        
        internal void Synchronize(SourceModel model){
            // Unloaded projects are skipped, so a project that never built its root raises no
            // change events here.
            if(_root != null && OutOfDate){
                IList changed = new ArrayList();
                
                // Recursive update of the whole namespace tree against a fresh symbol space;
                // changed collects the element changes.
                _root.Update(Space.Make(this), changed, true);
                _sequence = _lpro.SerialNumber;
                
                if(_forceUpdate){
                    _forceUpdate = false;
                }
                // ProjectChanged ignores an empty list, so an update that found no differences
                // raises no event.
                model.ProjectChanged(this, changed);
            }
        }
        
        internal void Add(SciElement element){
          IList changes = new ArrayList();
          // The element's current qualified name is stored as its old name, so GetOldQualifiedName
          // on the resulting delta returns the present name.
          changes.Add(new SourceElementChange(SciChangeKind.ChangeChanged, element, element.QualifiedName));
          SourceModel.Model.ProjectChanged(this, changes);
        }

        ///<summary>
        /// Defer builds of the source model until this is disposed.
        ///</summary>
        internal IDisposable Defer(){
            return new ChangeObject(this);
        }
        
        /// <summary>
        /// Increments the defer depth on construction and decrements it on Dispose. With nested
        /// Defer scopes, only the outermost Dispose brings the depth back to zero.
        /// </summary>
        private class ChangeObject : IDisposable{
            private SourceProject _project;
            
            internal ChangeObject(SourceProject project){
                _project = project;
                project.PushDefer();
            }
            void IDisposable.Dispose(){
                _project.PopDefer();
            }
        }
        
        internal void PushDefer(){
            _deferring++;
        }
        
        internal void PopDefer(){
            // Example: two nested scopes raise the depth to 2. The inner Dispose leaves 1 and does
            // nothing; the outer one reaches 0, commits every file and synchronizes with the
            // model.
            if(--_deferring <= 0){
                this.Commit();
                Update();
            }
        }
        
        internal Symbol GetRootSymbol(Node root){
            if(root == null)
                    return null;
            
            return null;
        }

        public SciClass FindClass(string qualifiedName){
            // _root must already be set, through Load or RootNamespace, before this is called.
            return _root.FindClass(qualifiedName);
        }
        
        static internal string MethodIdentifierToName(string kind, Symbol symbol){
            // Maps an operator spelling to its op_ name; for example, "operator +" becomes
            // "op_Addition".
            switch(kind){
            case "operator --":
                return "op_Decrement";
            case "operator ++":
                return "op_Increment";
            case "unary operator -":
                return "op_UnaryNegation";
            case "unary operator +":
                return "op_UnaryPlus";
            case "operator !":
                return "op_LogicalNot";
            case "operator true":
                return "op_True";
            case "operator false":
                return "op_False";
            case "unary operator &":
                return "op_AddressOf";
            case "operator ~":
                return "op_OnesComplement";
            case "unary operator *":
                return "op_PointerDereference";
            case "operator explicit":
                return "op_Explicit";
            case "operator implicit":
                return "op_Implicit";
            case "operator +":
                return "op_Addition";
            case "operator -":
                return "op_Subtraction";
            case "operator *":
                return "op_Multiply";
            case "operator /":
                return "op_Division";
            case "operator %":
                return "op_Modulus";
            case "operator ^":
                return "op_ExclusiveOr";
            case "operator &":
                return "op_BitwiseAnd";
            case "operator |":
                return "op_BitwiseOr";
            case "operator &&":
                return "op_LogicalAnd";
            case "operator ||":
                return "op_LogicalOr";
            case "operator =":
                return "op_Assign";
            case "operator <<":
                return "op_LeftShift";
            case "operator >>":
                return "op_RightShift";
            case "operator ==":
                return "op_Equality";
            case "operator >":
                return "op_GreaterThan";
            case "operator <":
                return "op_LessThan";
            case "operator !=":
                return "op_Inequality";
            case "operator >=":
                return "op_GreaterThanOrEqual";
            case "operator <=":
                return "op_LessThanOrEqual";
            case "operator ->":
                return "op_MemberSelection";
            case "operator >>=":
                return "op_RightShiftAssignment";
            case "operator *=":
                return "op_MultiplicationAssignment";
            case "operator -=":
                return "op_SubtractionAssignment";
            case "operator ^=":
                return "op_ExclusiveOrAssignment";
            case "operator <<=":
                return "op_ShiftLeftAssignment";
            case "operator %=":
                return "op_ModulusAssignment";
            case "operator +=":
                return "op_AdditionAssignment";
            case "operator &=":
                return "op_BitwiseAndAssignemnt";
            case "operator |=":
                return "op_BitwiseOrAssignment";
            case "operator ,":
                return "op_Comma";
            case "operator /=":
                return "op_DivisionAssignment";
            default:
                // Reached only for spellings not listed above, and symbol must then be non-null. A
                // constructor becomes ".ctor", a destructor becomes ".dtor", and any other kind is
                // returned unchanged.
                if(symbol.Kind == SymKind.SY_CONSTRUCTOR)
                    return ".ctor";
                if(symbol.Kind == SymKind.SY_DESTRUCTOR)
                    return ".dtor";

                break;
            }
            return kind;
        }
        
        static internal string NameToMethodIdentifier(string name, Symbol symbol){
            // Inverse of MethodIdentifierToName. Names that do not start with 'o' or '.' cannot
            // match any case, so the switch is skipped for them. Null and empty names come back
            // unchanged.
            if(name != null && name.Length > 0 && (name[0] == 'o' || name[0] == '.')){
                switch(name){
                case "op_Decrement":
                    return "operator --";
                case "op_Increment":
                    return "operator ++";
                case "op_UnaryNegation":
                    return "unary operator -";
                case "op_UnaryPlus":
                    return "unary operator +";
                case "op_LogicalNot":
                    return "operator !";
                case "op_True":
                    return "operator true";
                case "op_False":
                    return "operator false";
                case "op_AddressOf":
                    return "unary operator &";
                case "op_OnesComplement":
                    return "operator ~";
                case "op_PointerDereference":
                    return "unary operator *";
                case "op_Explicit":
                    return "operator explicit";
                case "op_Implicit":
                    return "operator implicit";
                case "op_Addition":
                    return "operator +";
                case "op_Subtraction":
                    return "operator -";
                case "op_Multiply":
                    return "operator *";
                case "op_Division":
                    return "operator /";
                case "op_Modulus":
                    return "operator %";
                case "op_ExclusiveOr":
                    return "operator ^";
                case "op_BitwiseAnd":
                    return "operator &";
                case "op_BitwiseOr":
                    return "operator |";
                case "op_LogicalAnd":
                    return "operator &&";
                case "op_LogicalOr":
                    return "operator ||";
                case "op_Assign":
                    return "operator =";
                case "op_LeftShift":
                    return "operator <<";
                case "op_RightShift":
                    return "operator >>";
                case "op_Equality":
                    return "operator ==";
                case "op_GreaterThan":
                    return "operator >";
                case "op_LessThan":
                    return "operator <";
                case "op_Inequality":
                    return "operator !=";
                case "op_GreaterThanOrEqual":
                    return "operator >=";
                case "op_LessThanOrEqual":
                    return "operator <=";
                case "op_MemberSelection":
                    return "operator ->";
                case "op_RightShiftAssignment":
                    return "operator >>=";
                case "op_MultiplicationAssignment":
                    return "operator *=";
                case "op_SubtractionAssignment":
                    return "operator -=";
                case "op_ExclusiveOrAssignment":
                    return "operator ^=";
                case "op_ShiftLeftAssignment":
                    return "operator <<=";
                case "op_ModulusAssignment":
                    return "operator %=";
                case "op_AdditionAssignment":
                    return "operator +=";
                case "op_BitwiseAndAssignemnt":
                    return "operator &=";
                case "op_BitwiseOrAssignment":
                    return "operator |=";
                case "op_Comma":
                    return "operator ,";
                case "op_DivisionAssignment":
                    return "operator /=";
                // Constructor and destructor markers take the symbol's own name; with no symbol,
                // the marker itself is returned.
                case ".ctor":
                    if(symbol != null)
                        return symbol.Name;
                    break;
                case ".dtor":
                    if(symbol != null)
                        return symbol.Name;
                    break;
                default:
                    break;
                }
            }
            return name;
        }
        
        static internal string BlueprintNameFromQualifiedName(string qualifiedName){
            int i;

            // Searching backward from the parameter list ignores any dots inside it. Example:
            // "N.C.M(x.y)" has '(' at 5, and the last dot before it is at 3, giving "N.C".
            i = qualifiedName.IndexOf('(');
            if(i < 0)
                i = qualifiedName.Length - 1;
            
            i = qualifiedName.LastIndexOf('.', i);
            // A name with no dot, or with a dot only at position 0, is returned as it is.
            if(i > 0)
                    return qualifiedName.Substring(0, i);
            
            return qualifiedName;
        }
        
        SciClass SciProject.FindKnownClass(string qualifiedName){
          return null;
        }

        SciClass SciProject.FindClass(string qualifiedName, bool findInDependencies){
            SciProject project = this;
            // With findInDependencies set, the lookup goes through FindKnownClass, which returns
            // null in this class.
            return findInDependencies ? project.FindKnownClass(qualifiedName) : project.FindClass(qualifiedName);
        }

        /// <summary>
        /// A class, else a member, else a namespace of that name.
        /// </summary>
        SciElement SciProject.FindElement(string qualifiedName){
            SciProject project = this;
            // The casts give the ?? chain a common type; the first non-null lookup wins.
            return (SciElement)project.FindClass(qualifiedName) ?? (SciElement)project.FindMember(qualifiedName) ?? project.FindNamespace(qualifiedName);
        }

        void SciProject.SetSciPolicy(SciPolicy policy){
            sciPolicy = policy;
        }

        private SciPolicy sciPolicy;
        
        SciMember SciProject.FindMember(string qualifiedName){
            // Example: "N.C.M(x)" looks for class "N.C", then compares each member's qualified
            // name with the full string, exactly and case-sensitively.
            string className = BlueprintNameFromQualifiedName(qualifiedName);
            
            SciClass scl = FindClass(className);

            if(scl != null)
                    foreach(SourceObject obj in scl.Members){
                        // A matching element that is not a SciMember gives null from the as cast,
                        // which ends the search.
                        if(obj is SciElement && (obj as SciElement).QualifiedName == qualifiedName)
                                return obj as SciMember;
                    }
            return null;
        }
        
        SciNamespace SciProject.FindNamespace(string qualifiedName){
            return _root.FindNamespace(qualifiedName);
        }

        SciFile SciProject.FindFile(string qualifiedName){
            // Lookup only, unlike the internal FindFile: an unknown name gives null rather than a
            // new SourceFile.
            return _files[qualifiedName] as SciFile;
        }

        SciFile SciProject.GetFile(string qualifiedName){
            return _files[qualifiedName] as SciFile;
        }

        SciProjectKind SciProject.Kind{
            get{
                return SciProjectKind.DotNetCSharp;
            }
        }

        string SciProject.Language{
            get{
                return "delphi";
            }
        }

        SciLanguageHelper SciProject.GetLanguageHelper(){
            return null;
        }

        SciNamespace SciProject.RootNamespace{
            get{
                // Reading the root namespace loads the project on first access.
                this.Load();
                return _root;
            }
        }

        SciBlueprint SciProject.MatchBlueprints(SciMember member){
            return null;
        }

        SciFactory SciProject.GetFactory(){
            // Resolves through the global model using this project's language, "delphi".
            return SciModelAccess.Model.GetFactory(((SciProject)(this)).Language);
        }

        SciGenericFactory SciProject.GetGenericFactory(){
            return null;
        }
    }
}
