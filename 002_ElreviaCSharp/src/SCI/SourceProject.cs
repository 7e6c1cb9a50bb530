/*
 * Keeps a C# project's source model: a table of SourceFile objects keyed by file name, a namespace
 * tree built lazily from Space snapshots, and the language project's serial number that tree was
 * last built against. Synchronize rebuilds the tree only when that serial number has moved, then
 * reports the collected changes to a SourceModel. Change scopes nest through a counter, and the
 * outermost close commits every file and then synchronizes. Syntax nodes are resolved to symbols
 * and then to model objects by name. Operator names are mapped between resolver spellings and .NET
 * reflection names.
 */
using System;
using System.IO;
using System.Collections;

namespace Elrevia.CSharp.SCI {
	using Elrevia.SCI;
	using Elrevia.CSharp.SCI.RefsUpdaters;

	internal partial class SourceProject : SourceObject, SciProject, Elrevia.SCI.Impl.SciProjectExt {
		/// <summary>
		/// Shared by every project and created on first use through LanguageHelper.
		/// </summary>
		static CSharpLanguageHelper languageHelper;
		CSharpProject langProject;
		/// <summary>
		/// File name to SourceFile. EnsureFileList keeps it in step with LangProject.FileList, and
		/// FileFor adds missing names on demand.
		/// </summary>
		Hashtable files = new Hashtable();
		
		/// <summary>
		/// The langProject.SerialNumber the tree was last built or updated against; OutOfDate
		/// compares the two.
		/// </summary>
		int serialNumber;
		Space rootSpace;
		/// <summary>
		/// Null until EnsureNamespaces or Adopt sets it; Synchronize does nothing while it is null.
		/// </summary>
		SourceNamespace root;
		
		IRefUpdater refsUpdater = null;

		/// <summary>The platform project the model core made this project for (none when the IDE's model made it).</summary>
		public VFS.PlatformProject PlatformProject { get; internal set; }

		/// <summary>The model core's listeners are its own, not SourceModel's Changed event: the changes
		/// SourceModel reports of a project the core made are gathered here until the core's
		/// FireChangeEvent releases them.</summary>
		internal ArrayList pendingChanges = new ArrayList();

		/// <summary>
		/// Wraps everything gathered so far into one Changed change and starts a fresh list, so a
		/// second call with nothing new in between returns null.
		/// </summary>
		SciProjectChange Elrevia.SCI.Impl.SciProjectExt.RealeseProjectChange() {
			if (pendingChanges.Count == 0)
				return null;
			SciProjectChange change = new SourceProjectChange(SciChangeKind.Changed, this, new SourceDelta(pendingChanges));
			pendingChanges = new ArrayList();
			return change;
		}

		void Elrevia.SCI.Impl.SciProjectExt.SynchronizeSource() {
			Synchronize();
		}

		void Elrevia.SCI.Impl.SciProjectExt.OnDelete() {
		}

		/// <summary>
		/// A project is its own owning project.
		/// </summary>
		internal SourceProject(CSharpProject project) : base(null, null, null) {
			langProject = project;
			this.project = this;
		}

		internal static CSharpLanguageHelper LanguageHelper {
			get {
				if (languageHelper == null) {
					languageHelper = new CSharpLanguageHelper();
				}
				return languageHelper; 
			}
		}

		internal IRefUpdater RefsUpdater {
			get {
				if (refsUpdater == null) {
					refsUpdater = new SciRefUpdater();
				}
				return refsUpdater;
			}
		}

		/// <summary>
		/// The setter takes only the language project from the given SourceProject; any other value
		/// fails the cast.
		/// </summary>
		internal override object Data {
			get { return this; }
			set { SourceProject data = (SourceProject) value; langProject = data.LangProject; }
		}
		
		internal CSharpProject LangProject { get { return langProject; } }
		
		/// <summary>
		/// For "Foo.csproj" this is "Foo".
		/// </summary>
		internal override string UniqueName { get { return Name; } }
		
		internal void CommitChanges() {
			foreach (SourceFile file in files.Values) { 
				file.CommitChanges();
			}
		}
		
		/// <summary>
		/// Builds the tree only once; later refreshes go through Synchronize, which needs root to
		/// exist already.
		/// </summary>
		internal void EnsureNamespaces() {
			if (root == null) {
				rootSpace = Space.SpacesFrom(this);
				serialNumber = langProject.SerialNumber;
				root = new SourceRootNamespace(this, rootSpace);
        	}
		}

		/// <summary>
		/// oldList starts with every known name, and each listed name is struck from it, so what is
		/// left has been dropped. Example: known {a, b}, listed {b, c}: c is added, a is removed, b
		/// is kept untouched.
		/// </summary>
		internal void EnsureFileList() {
			ArrayList oldList = new ArrayList(files.Keys);
			ICollection newList = LangProject.FileList;
			foreach (string file in newList) {
				if (!oldList.Contains(file)) {
					AddFile(file);
				}
				oldList.Remove(file);
			}
			RemoveFiles(oldList);
		}

		/// <summary>
		/// Null names are skipped; an existing entry under the same name is replaced.
		/// </summary>
		private void AddFile(string name) {
			if (name == null) {
				return;
			}
			files[name] = new SourceFile(this, name);
		}

		/// <summary>
		/// Returns the existing entry or creates one, so a non-null name always yields a file.
		/// </summary>
		internal SourceFile FileFor(string name) {
			SourceFile res = (SourceFile) files[name];
			if (res == null) {
				AddFile(name);
				res = (SourceFile) files[name];
			}
			return res;
		}
		void RemoveFiles(ArrayList filesToRemove) {
			foreach (string name in filesToRemove) {
				RemoveFile(name);
			}
		}
		/// <summary>
		/// The file is marked before it leaves the table; unknown names are ignored.
		/// </summary>
		void RemoveFile(string name) {
			SourceFile res = (SourceFile) files[name];
			if (res != null) {
				res.MarkRemoved();
				files.Remove(name);
			}
		}
		/// <summary>
		/// Maps a position in LangProject.Files to its name, then to the file through FileFor.
		/// </summary>
		internal SourceFile FileFor(int index) {
			string file = LangProject.Files[index];
			return FileFor(file);
		}
		
		internal string Name {
			get { return Path.GetFileNameWithoutExtension(LangProject.Name); }
		}

		internal override IEnumerable GetChildren() {
			if (root != null) {
				return new SourceNamespace[] {root};
			} else {
				return new SourceNamespace[0];
			}
		}

		/// <summary>
		/// Builds a fresh namespace from the given project's spaces. Any other data gives no
		/// children.
		/// </summary>
		internal override IEnumerable GetChildrenFor(object data) {
			SourceProject project = data as SourceProject;
			if (project != null) {
				return new SourceNamespace[] {
				 	new SourceNamespace(this, null, Space.SpacesFrom(project))
				};
			} else {
				return new SourceNamespace[0];
			}
		}

		/// <summary>
		/// Only the first element becomes the root, and an empty array clears it.
		/// </summary>
		internal override void Adopt(IEnumerable children) {
			SourceNamespace[] array = (SourceNamespace[]) children;
			if (array.Length> 0) {
				root = array[0];
			} else {
				root = null;
			}
		}
		
		/// <summary>
		/// Does nothing while current; afterwards the serial number is recorded, so repeated calls
		/// are no-ops until the language project changes.
		/// </summary>
		internal override void Update(object data, IList updates, bool recursive)
		{
			if (OutOfDate) {
				base.Update(data, updates, recursive);
				serialNumber = langProject.SerialNumber;
			} 
		}
		
		bool Validate(SciContainer container) {
			foreach (SourceObject obj in container.Objects) {
				SciContainer subContainer = obj as SciContainer;
				if (subContainer != null) {
					Validate(subContainer);
				}
			}
			return true;
		}
		
		internal bool OutOfDate {
			get {
				return root == null || serialNumber != LangProject.SerialNumber;
			}
		}

		internal void Synchronize() {
			Synchronize(SourceModel.model);
		}
		/// <summary>
		/// The serial number is stored before the model is told, so a listener that calls
		/// Synchronize again finds the project current. GlobalList-based work follows MakeCurrent
		/// here, as in ReferencedSymbol.
		/// </summary>
		internal void Synchronize(SourceModel model) {
			if (root != null && OutOfDate) {
				LangProject.MakeCurrent();
				// Check if some @References hasn't been resolved
				LangProject.EnsureValidReferences();
				
				IList changes = new ArrayList();
				root.Update(Space.SpacesFrom(this), changes, true);
				serialNumber = langProject.SerialNumber;
				model.ProjectChanged(this, changes);
			}
		}

		// Grouping source changes. Every notification is gathered into one change
		internal IDisposable Changing() { return new ChangeObject(this); }
		internal void BeginChange() { changing++; }
		/// <summary>
		/// Only the call that takes the counter to zero or below commits the files and then
		/// synchronizes, so the tree is updated from the committed text.
		/// </summary>
		internal void EndChange() {
			if (--changing <= 0) {
				CommitChanges();
				Synchronize();
			}
		}
		/// <summary>
		/// Depth of open change scopes.
		/// </summary>
		int changing;

		/// <summary>
		/// Follows right operands of a dot chain to its last name (A.B.C gives C); a dot with no
		/// right operand stops there and yields null. A node already bound to a type answers
		/// directly. Only an unresolved name is searched for, from the compilation unit whose range
		/// covers it, starting in the global scope.
		/// </summary>
		internal Symbol ReferencedSymbol(Node node) {
			if (node == null) {
				return null;
			}
			while (node.kind == Node.Kind.Dot) {
				Node r = ((BinaryOp)node).right;
				if (r == null) {
					break;
				}
				node = r;
			}
			if (node.kind == Node.Kind.Type) {
				return node.type.symbol;
			}

			if (node.kind != Node.Kind.Unresolved) {
				return null;
			}

			LangProject.MakeCurrent();
			foreach (Node cu in GlobalList.Current.compilationUnits.Values) {
				if (cu.startLoc <= node.startLoc && cu.endLoc >= node.endLoc) {
					return ReferencedSymbol(node, cu, GlobalList.Current.scope);
				}
			}
			return null;
		}
		/// <summary>
		/// Descends through nodes whose source range covers refNode, taking each node's own scope
		/// when it has one. An unresolved name is looked up in the current scope. For a.b with
		/// refNode on b, a is resolved first, and b is then searched within the scope of a's type;
		/// an error type or a missing type gives null. Other kinds descend into the first covering
		/// child.
		/// </summary>
		Symbol ReferencedSymbol(Node refNode, Node node, Scope scope) {
			Symbol res = null;
			if (node.startLoc <= refNode.startLoc && node.endLoc >= refNode.endLoc) {
				if (node.scope != null) {
					scope = node.scope;
				}
				switch (node.kind) {
				case Node.Kind.Unresolved: {
					Unresolved u = (Unresolved)node;
					return scope.Find(u.name);
					}
				case Node.Kind.Dot: {
					BinaryOp op = (BinaryOp) node;
					if (refNode.startLoc > op.left.endLoc) {
						CSharpResolver.Resolve(op.left, scope, null/*expected type*/);
						if (op.left.type != null && op.left.type.kind != Type.Kind.Error) {
							scope = op.left.type.scope;
							res = ReferencedSymbol(refNode, op.right, scope);
						}
						return res;
					} else {
						return ReferencedSymbol(refNode, op.left, scope);
					}
					}
				}
				foreach (Node child in node) {
					if (child.startLoc <= refNode.startLoc && child.endLoc >= refNode.endLoc) {
						return ReferencedSymbol(refNode, child, scope);
					}
				}
			}
			return null;
		}
		/// <summary>
		/// Maps the symbol's container chain to model objects first, starting from root for
		/// top-level symbols. It then returns the first child whose name equals the symbol's name,
		/// so among same-named members the first one listed wins.
		/// </summary>
		internal SciObject ReferencedObject(Symbol symbol) {
			if (symbol == null) {
				return null;
			}
			SciContainer container = root;
			if (symbol.container != null) {
				container = ReferencedObject(symbol.container) as SciContainer;
			}
			if (container != null) {
				foreach (SourceObject subObj in container.Objects) {
					string name = null;
					if (subObj is SciNamespace) {
						name = ((SciElement)(subObj as SciNamespace)).Name;
					}
					else if (subObj is SciElement) {
						name = (subObj as SciElement).Name;
					}
					
					if (name != null && name == symbol.name) {
						return subObj;
					}
				}
			}
			return null;
		}
		internal SciObject ReferencedObject(Node node) {
			Symbol symbol = ReferencedSymbol(node);
			if (symbol != null) {
				return ReferencedObject(symbol);
			}
			return null;
		}

		// Convert a name from resolver to an name in .net reflection
		static internal string ExternalNameToInternalName(string name, Symbol classSymbol) {
			switch (name) {
			case "operator --": return "op_Decrement";
			case "operator ++": return "op_Increment";
			case "unary operator -": return "op_UnaryNegation";
			case "unary operator +": return "op_UnaryPlus";
			case "operator !": return "op_LogicalNot";
			case "operator true": return "op_True";
			case "operator false": return "op_False";
			case "unary operator &": return "op_AddressOf";
			case "operator ~": return "op_OnesComplement";
			case "unary operator *": return "op_PointerDereference";
			case "operator explicit": return "op_Explicit";
			case "operator implicit": return "op_Implicit";
			case "operator +": return "op_Addition";
			case "operator -": return "op_Subtraction";
			case "operator *": return "op_Multiply";
			case "operator /": return "op_Division";
			case "operator %": return "op_Modulus";
			case "operator ^": return "op_ExclusiveOr";
			case "operator &": return "op_BitwiseAnd";
			case "operator |": return "op_BitwiseOr";
			case "operator &&": return "op_LogicalAnd";
			case "operator ||": return "op_LogicalOr";
			case "operator =": return "op_Assign";
			case "operator <<": return "op_LeftShift";
			case "operator >>": return "op_RightShift";
			case "operator ==": return "op_Equality";
			case "operator >": return "op_GreaterThan";
			case "operator <": return "op_LessThan";
			case "operator !=": return "op_Inequality";
			case "operator >=": return "op_GreaterThanOrEqual";
			case "operator <=": return "op_LessThanOrEqual";
			case "operator ->": return "op_MemberSelection";
			case "operator >>=": return "op_RightShiftAssignment";
			case "operator *=": return "op_MultiplicationAssignment";
			case "operator -=": return "op_SubtractionAssignment";
			case "operator ^=": return "op_ExclusiveOrAssignment";
			case "operator <<=": return "op_ShiftLeftAssignment";
			case "operator %=": return "op_ModulusAssignment";
			case "operator +=": return "op_AdditionAssignment";
			case "operator &=": return "op_BitwiseAndAssignemnt";
			case "operator |=": return "op_BitwiseOrAssignment";
			case "operator ,": return "op_Comma";
			case "operator /=": return "op_DivisionAssignment";
			}
			if (name == classSymbol.name) {
				return ".ctor";
			}
			if (name.Length > 1 && name[0] == '~') {
				return ".dtor";
			}
			return name;
		}
		/// <summary>
		/// Null or empty names come back as given. The first-character test skips the switch for
		/// names that cannot match any listed key. ".ctor" and "Finalize" become the class name and
		/// "~" plus that name, or null without a class symbol.
		/// </summary>
		static internal string InternalNameToExternalName(string name, Symbol classSymbol) {
			if (name != null && name.Length > 0) {
				if (name[0] == 'o' || name[0] == '.' || name[0] == 'F' || name[0] == 'I') {
					switch (name) {
					case "op_Decrement": return "operator --";
					case "op_Increment": return "operator ++";
					case "op_UnaryNegation": return "unary operator -";
					case "op_UnaryPlus": return "unary operator +";
					case "op_LogicalNot": return "operator !";
					case "op_True": return "operator true";
					case "op_False": return "operator false";
					case "op_AddressOf": return "operator &";
					case "op_OnesComplement": return "operator ~";
					case "op_PointerDereference": return "unary operator *";
					case "op_Explicit": return "operator explicit";
					case "op_Implicit": return "operator implicit";
					case "op_Addition": return "operator +";
					case "op_Subtraction": return "operator -";
					case "op_Multiply": return "operator *";
					case "op_Division": return "operator /";
					case "op_Modulus": return "operator %";
					case "op_ExclusiveOr": return "operator ^";
					case "op_BitwiseAnd": return "operator &";
					case "op_BitwiseOr": return "operator |";
					case "op_LogicalAnd": return "operator &&";
					case "op_LogicalOr": return "operator ||";
					case "op_Assign": return "operator =";
					case "op_LeftShift": return "operator <<";
					case "op_RightShift": return "operator >>";
					case "op_Equality": return "operator ==";
					case "op_GreaterThan": return "operator >";
					case "op_LessThan": return "operator <";
					case "op_Inequality": return "operator !=";
					case "op_GreaterThanOrEqual": return "operator >=";
					case "op_LessThanOrEqual": return "operator <=";
					case "op_MemberSelection": return "operator ->";
					case "op_RightShiftAssignment": return "operator >>=";
					case "op_MultiplicationAssignment": return "operator *=";
					case "op_SubtractionAssignment": return "operator -=";
					case "op_ExclusiveOrAssignment": return "operator ^=";
					case "op_ShiftLeftAssignment": return "operator <<=";
					case "op_ModulusAssignment": return "operator %=";
					case "op_AdditionAssignment": return "operator +=";
					case "op_BitwiseAndAssignemnt": return "operator &=";
					case "op_BitwiseOrAssignment": return "operator |=";
					case "op_Comma": return "operator ,";
					case "op_DivisionAssignment": return "operator /=";
					case ".ctor": return classSymbol != null ? classSymbol.name : null;
					case "Finalize": return classSymbol != null ? "~" + classSymbol.name : null;
					}
				}
			}
			return name;
		}
		/// <summary>
		/// Returns the last dot-separated segment before the first '('. Traced for "N.C.M(int)":
		/// '(' is at 5, the search starts at 4 and finds the dot at 3, giving Substring(4, 1) =
		/// "M". Without a '(' the whole string is used, so "A.B" gives "B". Index errors return
		/// null.
		/// </summary>
		static internal string ExtractClassName(string qualifiedName) {
			if (qualifiedName == null) {
				return null;
			}
			try {
				// massage string to make calculating easier (could be done in a char loop)
				int indexOfOpenParen = qualifiedName.IndexOf('(');
				if (indexOfOpenParen < 0) 
					indexOfOpenParen = qualifiedName.Length;
				indexOfOpenParen--;
				int indexOfDot = qualifiedName.LastIndexOf('.', indexOfOpenParen, indexOfOpenParen);
				return qualifiedName.Substring( indexOfDot+1, indexOfOpenParen-(indexOfDot));
			}
			catch {
				return null; 
			}
		}
		/// <summary>
		/// An exact match returns the element. When the target begins with an element's name plus
		/// '.', the search descends into that element alone and returns its result, even null. For
		/// "A.B.C" it goes through A and then A.B, where A.B.C matches.
		/// </summary>
		SciElement Find(string qualifiedName, SciContainer container) {
			foreach (SciObject obj in container.Objects) {
				SciElement elem = obj as SciElement;
				if (elem != null) {
					string name = elem.QualifiedName;
					if (name.Equals(qualifiedName)) {
						return elem;
					} else if (qualifiedName.StartsWith(name + '.')) {
						SciContainer subContainer = elem as SciContainer;
						if (subContainer != null) {
							return Find(qualifiedName, subContainer);
						} else {
							return null;
						}
					}
				}
			}
			return null;
		}

		/// <summary>
		/// The tree is built first if needed, and the empty name returns the root itself. A null
		/// name cannot reach Length, so the public finders check for null first.
		/// </summary>
		internal SciElement Find(string qualifiedName) {
			EnsureNamespaces();
			if (qualifiedName.Length == 0) {
				return root;
			}
			return Find(qualifiedName, root);
		}
		
		#region SCI interface
		
        string SciProject.Name { get { return Name; } }
		SciProjectKind SciProject.Kind { get { return SciProjectKind.Project; } }
		
		public SciClass FindClass(string qualifiedName) {
			if (qualifiedName == null) {
				return null;
			}
			return Find(qualifiedName) as SciClass;
		}

		/// <summary>
		/// findInDependencies is not used; only this project is searched.
		/// </summary>
		SciClass SciProject.FindClass(string qualifiedName, bool findInDependencies) {
			return FindClass(qualifiedName);
		}

		SciElement SciProject.FindElement(string qualifiedName) {
			return qualifiedName == null ? null : Find(qualifiedName) as SciElement;
		}

		/// <summary>The model's policy is not used by the C# model.</summary>
		void SciProject.SetSciPolicy(SciPolicy policy) {
		}

		SciMember SciProject.FindMember(string qualifiedName) {
			if (qualifiedName == null) {
				return null;
			}
			return Find(qualifiedName) as SciMember;
		}

		SciNamespace SciProject.FindNamespace(string qualifiedName) {
			return Find(qualifiedName) as SciNamespace;
		}

		SciClass SciProject.FindKnownClass(string qualifiedName) {
			return null;
		}

		/// <summary>
		/// Looks only in the file table and never creates an entry, unlike FileFor.
		/// </summary>
		SciFile SciProject.FindFile(string qualifiedName) {
			return files[qualifiedName] as SciFile;
		}

		SciFile SciProject.GetFile(string qualifiedName) {
			return files[qualifiedName] as SciFile;
		}

		string SciProject.Language { get { return "csharp"; } }

		SciLanguageHelper SciProject.GetLanguageHelper() {
			return LanguageHelper;
		}
		
		/// <summary>
		/// Reading the root builds the tree on first access.
		/// </summary>
		SciNamespace SciProject.RootNamespace {
			get {
				EnsureNamespaces();
				return root;
			}
		}
		
		SciBlueprint SciProject.MatchBlueprints(SciMember member) {
			return null;
		}

		SciFactory SciProject.GetFactory() { return new SourceFactory(); }
		SciGenericFactory SciProject.GetGenericFactory() { return new SourceGenericFactory(); }

		/// <summary>
		/// BeginChange runs in the constructor and EndChange runs on Dispose, so a using block
		/// around Changing() forms one change group; nested blocks commit only when the outermost
		/// one closes.
		/// </summary>
		private class ChangeObject : IDisposable {
			SourceProject project;
			
			internal ChangeObject(SourceProject project) {
				this.project = project;
				project.BeginChange();
			}
			
			void IDisposable.Dispose() {
				project.EndChange();
			}
		}
		#endregion
	}
}
