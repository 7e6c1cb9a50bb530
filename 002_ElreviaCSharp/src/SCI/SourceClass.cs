/*
 * Models a C# class, struct, interface or enum declaration from a parsed syntax node as an element
 * that tools can browse, rename and paste into. GetChildrenFor turns the node's child declarations
 * into nested types, delegates, fields, properties, indexers and methods, and drops any object
 * whose unique name already appeared. Adopt stores the list it is given, and the filtered Members,
 * Fields, Methods and Classes views read that list after EnsureChildren. EnsureAncestory rebuilds
 * the base-type lists from the node's type list on every access: UpdateInhritances splits the
 * names into extended and implemented types, and adjustInheritanceList reuses matching old
 * entries. Renaming goes through the project's reference updater and also renames constructors and
 * destructors.
 */
using System;
using System.Collections;
using System.IO;

using Elrevia.SCI;
using Elrevia.Studio.ToolsAPI;


namespace Elrevia.CSharp.SCI{
	internal partial class SourceClass:SourceElementContainer, SciClass{
		/// <summary>A C# class here is declared in one part.</summary>
		bool SciClass.IsSingleParted { get { return true; } }
		/// <summary>
		/// Callers must check IsSingleParted first, because asking for the parts always throws.
		/// </summary>
		System.Collections.Generic.List<SciClassPart> SciClass.Parts { get { throw new System.NotSupportedException("Class is single parted"); } }

		/// <summary>
		/// Holds the children exactly as Adopt received them, or an empty enumerable if Adopt got
		/// null; it is null before Adopt runs.
		/// </summary>
		private IEnumerable members;
		/// <summary>
		/// Created together with implements by EnsureAncestory; for a class or struct it holds at
		/// most one entry, and for an interface it holds every base interface.
		/// </summary>
		private SourceInheritanceList extends;
		private SourceInheritanceList implements;

		internal SourceClass(SourceProject project, SciScope scope, NamedNode node):base(project,scope,node){
		}

		/// <summary>A name that another element of the class's namespace or class holds is taken.</summary>
		public override bool CanSetName(string newName) {
			// Only a scope that is a container with a non-null Objects list is checked for
			// conflicting siblings; in every other case only the base check applies.
			SciContainer container = scope as SciContainer;
			if (container != null && container.Objects != null) {
				foreach (object sibling in container.Objects) {
					// The comparison uses exact string equality and skips this class itself, so
					// setting the current name again passes this test.
					if (sibling != this && sibling is SciElement && ((SciElement)sibling).Name == newName) {
						return false;
					}
				}
			}
			return base.CanSetName(newName);
		}

		/// <summary>
		/// Recurses into nested classes, then members, then base-type entries; each child reports
		/// its own matches to the visitor.
		/// </summary>
		protected override void VisitReferences(SciReferenceVisitor vistior, SciElement referencedElement) {
			// Casting to the interface reaches the explicitly implemented Inheritances, and each
			// enumeration below first runs EnsureChildren or EnsureAncestory.
			SciClass classInstance=this;
			foreach (SciElement scEl in classInstance.Classes) {
				scEl.VisitReferences(vistior,referencedElement);
			}

			foreach (SciMember scMb in classInstance.Members) {
				scMb.VisitReferences(vistior,referencedElement);
			}

			foreach (SciInheritance i in classInstance.Inheritances){
				i.VisitReferences(vistior,referencedElement);
			}
		}

		internal override string Name{
			get{
				return base.Name;
			}
			set{
				// OnBeforeRename runs before the name changes and outside the change scope;
				// OnRenamed runs inside that scope, after the constructors and destructors have
				// been renamed as well.
				project.RefsUpdater.OnBeforeRename(this);
				using(project.Changing()){
					base.Name=value;
					// C# requires constructors and destructors to carry the class name, so they
					// are renamed in the same change.
					RenameConstructorsAndDestructor(value);
					project.RefsUpdater.OnRenamed(this);
				}
			}
		}

		private void RenameConstructorsAndDestructor(string newName) {
			// Makes sure members is populated before the loop walks it.
			EnsureChildren();
			foreach (SciElement scEl in members) {
				switch (scEl.Kind){
					case SciElementKind.Constructor:
					case SciElementKind.Destructor:
						scEl.Name=newName;
						break;
				}
			}
		}



		internal int GetNameEndPosition(){
			// Gives the end of the class name as an offset into the file; for example, a name
			// ending at location 1250 in a file whose BaseLoc is 1000 yields 250.
			return ((NamedNode)Node).name.endLoc - File.BaseLoc;
		}

		internal SourceInheritanceList GetImplements() {
			EnsureAncestory();
			return implements;
		}
		internal SourceInheritanceList GetExtends() {
			EnsureAncestory();
			return extends;
		}

		/// <summary>
		/// Interfaces have no base class; for other kinds the first entry of the extends list is
		/// returned, or null when nothing is extended.
		/// </summary>
		internal SciInheritance GetBaseInheritance() {
			if (Kind==SciElementKind.Interface) return null;
			EnsureAncestory();

			// The loop returns on its first item, which is how it takes the first element of a
			// plain enumerable.
			foreach (SciInheritance node in extends.Inheritences){
				return node;
			}
			return null;
		}

		internal override string UniqueName {
			get {
				// When newName is null and the node has a resolved symbol, the symbol's name is
				// used; otherwise the base logic decides.
				if (newName==null && Node.type!=null && Node.type.symbol!=null){
					return Node.type.symbol.name;
				}
				return base.UniqueName;
			}
		}

		internal override SciElementKind Kind {
			get {
				// Maps the parser's node kind to an element kind; any node kind not listed is
				// reported as Class.
				switch (Node.kind){
					case Node.Kind.Class:
						return SciElementKind.Class;
					case Node.Kind.Struct:
						return SciElementKind.Struct;
					case Node.Kind.Interface:
						return SciElementKind.Interface;
					case Node.Kind.Enum:
						return SciElementKind.Enum;
					case Node.Kind.Delegate:
						return SciElementKind.Delegate;
					default:
						return SciElementKind.Class;
				}
			}
		}


		internal override Symbol GetSymbol() {
			if (Node!=null && Node.type!=null) return Node.type.symbol;
			return null;
		}
		
		internal static string NamespaceOf(NamedNode namedNode){
			// Returns the full name of the symbol's container, or an empty string when any link in
			// the chain is null.
			if (namedNode!=null && namedNode.type!=null && namedNode.type.symbol!=null && namedNode.type.symbol.container!=null) return namedNode.type.symbol.container.fullName;
			return "";
		}

		internal string Namespace {
			get{
				return NamespaceOf(Node as NamedNode);
			}
		}

		/// <summary>
		/// Returns members as stored, without calling EnsureChildren and without hiding deleted
		/// elements.
		/// </summary>
		internal override IEnumerable GetChildren() {
			return members;
		}


		/// <summary>
		/// Walks one declaration's declarator tree. A comma splits into two declarators, an
		/// unresolved node is a name with no initializer, and an assignment carries a name plus an
		/// initializer; other kinds are ignored. Each declarator becomes a SourceField that shares
		/// the same field node.
		/// </summary>
		private void CreateFieldMembers(FieldNode fieldNode,Node declarators,IList result,Hashtable dupTable){
			switch(declarators.kind){
				case Node.Kind.Comma:
					BinaryOp comma=(BinaryOp)declarators;
					// The right side is handled first, so for a comma node with a on the left and
					// b on the right, b is added to the result before a.
					CreateFieldMembers(fieldNode, comma.right, result,dupTable);
					CreateFieldMembers(fieldNode, comma.left, result,dupTable);
					break;
				case Node.Kind.Unresolved:
					SourceField field=new SourceField(project,this,fieldNode,declarators,null,this);
					AddNoDup(result,field,dupTable);
					break;
				case Node.Kind.Assign:
					Node left=declarators;
					Node right=null;
					if (declarators.kind==Node.Kind.Assign){
						BinaryOp assign=(BinaryOp)declarators;
						left=assign.left;
						right=assign.right;
					}
					SourceField field1=new SourceField(project,this,fieldNode,left,right,this);
					AddNoDup(result,field1,dupTable);
					break;
			}
		}

		/// <summary>
		/// An enum's values are constants of the enum's type, in source order; each gets a field
		/// node of its own that spans it.
		/// </summary>
		private void CreateEnumValues(EnumNode enumNode,Node values,IList result,Hashtable dupTable){
			// Commas are split left before right, unlike in CreateFieldMembers, so enum constants
			// keep their listed order.
			if (values.kind==Node.Kind.Comma){
				CreateEnumValues(enumNode,((BinaryOp)values).left,result,dupTable);
				CreateEnumValues(enumNode,((BinaryOp)values).right,result,dupTable);
				return;
			}
			FieldNode valueNode=new FieldNode(enumNode.name,null);
			valueNode.markLoc=values.markLoc; valueNode.startLoc=values.startLoc; valueNode.endLoc=values.endLoc;
			// The value node itself is passed as the declarator, so a value written as A = 1 goes
			// through the Assign case and a bare A goes through the Unresolved case.
			CreateFieldMembers(valueNode,values,result,dupTable);
		}

		/// <summary>
		/// Keeps the first object for each unique name and silently drops any later object whose
		/// UniqueName is already in dupTable; a null object is ignored.
		/// </summary>
		private void AddNoDup(IList list,SourceObject obj,Hashtable dupTable) {
			if (obj==null) return;
			string s=obj.UniqueName;
			if (!dupTable.Contains(s)){
				list.Add(obj);
				// The table serves as a set, with the name stored as both key and value.
				dupTable[s]=s;
			}
		}

		/// <summary>
		/// Returns null when data is not a Node. For enums, the constants come first, followed by
		/// the node's child declarations in the order the node enumerates them.
		/// </summary>
		internal override IEnumerable GetChildrenFor(object data) {
			Node node=data as Node;
			if (node!=null){
				// We use a set of unique names to detemine "dups".
				// We expect to be deleivered nodes for which the "text" sections
				// overlap, but the nodes don't equal. And can't guarantee this
				// Equals is strict - or will be in future versions of Language Assist.
				// Furthermore, we can't risk the fallback Equals testing text,
				// so we build up a HashTable of unique names using the SourceObject
				// UniqueName property.
				Hashtable set=new Hashtable();
				IList result=new ArrayList();

				EnumNode enumNode=node as EnumNode;
				if (enumNode!=null && enumNode.enums!=null) CreateEnumValues(enumNode,enumNode.enums,result,set);
				foreach (Node child in node){
					// Child kinds not listed here produce no object.
					switch(child.kind){
						case Node.Kind.Class:
						case Node.Kind.Struct:
						case Node.Kind.Interface:
						case Node.Kind.Enum:
							// Nested enums also become SourceClass objects, and their Kind reports
							// Enum.
							AddNoDup(result,new SourceClass(project,this,(NamedNode)child),set);
							break;
						case Node.Kind.Delegate:
							AddNoDup(result,new SourceDelegate(project,this,(DelegateNode)child),set);
							break;
						case Node.Kind.Const:
						case Node.Kind.Field:
							FieldNode fieldNode=(FieldNode)child;
							// A const or field declaration can hold several declarators, and each
							// one becomes its own field.
							CreateFieldMembers(fieldNode,fieldNode.name,result,set);
							break;
						case Node.Kind.Property:
						case Node.Kind.Event:
							AddNoDup(result,new SourceCompoundMember(project,this,(PropertyNode)child,this),set);
							break;
						case Node.Kind.Indexer:
							AddNoDup(result,new SourceCompoundMemberIndexer(project,this,(IndexerNode)child,this),set);
							break;
						case Node.Kind.Method:
						case Node.Kind.Ctor:
						case Node.Kind.Dtor:
						case Node.Kind.Operator:
							AddNoDup(result,new SourceMethod(project,this,(MethodNode)child,this),set);
							break;
					}
				}
				return result;
			}else{
				return null;
			}
		}

		internal override void Update(object data, IList updates, bool recursive) {
			// The inheritance lists are refreshed after the base update, using Node as it stands
			// at that point.
			base.Update(data, updates, recursive);
			UpdateInhritances(updates);
		}

		private void UpdateInhritances(IList updates) {
			// Lists that were never built are left alone; EnsureAncestory creates them on first
			// access.
			if (extends==null && implements==null){
				return;
			}

			// The language project is made current first, because the resolution below reads
			// GlobalList.Current.
			project.LangProject.MakeCurrent();

			Node namesNode=null;
			// Only class, struct and interface nodes supply a type list; for any other kind,
			// namesNode stays null.
			switch (Node.kind){
				case Node.Kind.Class:
				case Node.Kind.Struct:
				case Node.Kind.Interface:
					namesNode=((AggregateNode)Node).typeList;
					break;
			}

			ArrayList names=CSharpResolver.NodeListToArrayList(namesNode);

			// An interface's bases are all interfaces, so every name goes to extends and
			// implements is emptied.
			if (Node.kind==Node.Kind.Interface){
				adjustInheritanceList(extends,names,updates);
				adjustInheritanceList(implements,new ArrayList(),updates);
				return;
			}

			if (names.Count>0){
				namesNode=(Node)names[0];
				Scope binder=GlobalList.Current.scope;
				// The node's own scope, when present, is used for resolution instead of the global
				// scope.
				if (Node.scope!=null) binder=Node.scope;
				Type t=CSharpResolver.FindTypeNoErrors(binder, namesNode);

				if (t!=null && t.kind!=Type.Kind.Interface){
					names.RemoveAt(0);
				}else{
					namesNode=null;
				}
			}

			// At this point namesNode is either the single base-class node or null.
			ArrayList extendNodes=CSharpResolver.NodeListToArrayList(namesNode);

			adjustInheritanceList(extends,extendNodes,updates);
			adjustInheritanceList(implements,names,updates);
		}

		internal override void Adopt(IEnumerable children){
			// A null child list is replaced by an empty one, so members is never null after Adopt.
			if (children!=null) members=children; else members=EmptyEnumerable.Instance;
		}

		public IEnumerable Members{
			get{
				EnsureChildren();
				// Each view wraps the raw members in a kind filter, then in a filter that hides
				// deleted elements.
				return new FilterDeletedEnumerable(new MemberEnumerable(members));
			}
		}
		public IEnumerable Fields{
			get{
				EnsureChildren();
				return new FilterDeletedEnumerable(new FieldEnumerable(members));
			}
		}
		public IEnumerable Methods{
			get{
				EnsureChildren();
				return new FilterDeletedEnumerable(new MethodEnumerable(members));
			}
		}
		public IEnumerable Classes{
			get{
				EnsureChildren();
				return new FilterDeletedEnumerable(new ClassEnumerable(members));
			}
		}

		IEnumerable SciClass.Inheritances {
			get {
				EnsureAncestory();
                // Entries from extends come before entries from implements.
                return new ConcatenatedEnumerables(extends.Inheritences,implements.Inheritences);
			}
		}

		SciInheritanceList SciClass.ImplementsList {
			get {
				EnsureAncestory();
				return implements;
			}
		}

		SciInheritanceList SciClass.ExtendsList {
			get {
				EnsureAncestory();
				return extends;
			}
		}

		SciNamespace SciClass.ContainingNamespace {
			get {
				return ContainingNamespace(scope as SciElement);
			}
		}

		string SciClass.Namespace {
			get{
				return Namespace;
			}
		}

		SciClass SciClass.ContainingClass {
			get {
				return ContainingClass(scope as SciElement);
			}
		}

		/// <summary>
		/// Only a direct parent that is a class counts, so a type declared directly in a namespace
		/// gets null.
		/// </summary>
		internal static SciClass ContainingClass(SciElement parent) {
			return parent as SciClass;
		}

		internal static SciNamespace ContainingNamespace(SciElement parent) {
			SciScope scope = parent as SciScope;
			// Walks up the enclosing scopes until it finds a namespace, and returns null if the
			// chain ends first. Each scope passed on the way must be a SourceObject for the cast
			// to succeed.
			while ((scope != null) && !(scope is SciNamespace))
			{
				scope = ((SourceObject)scope).scope;
			}
			return (scope as SciNamespace);
		}

		public override IEnumerable Objects {
			get {
				EnsureAncestory();
				EnsureChildren();

				// Inheritance entries are listed before members; a nested class's CanSetName
				// compares names against this list.
				return new ConcatenatedEnumerables(extends.Inheritences,implements.Inheritences,members);
			}
		}

		/// <summary>
		/// Adjusts the pasted element's name first, then inserts its text into the file at the
		/// chosen offset and returns the element that GetCreatedElement reports.
		/// </summary>
		public override SciObject Paste(SciObject obj, SciObject anchor, bool before) {
			if (!CanPaste(obj,anchor,before)) return null;
			TextElement textObj=(TextElement)obj;
			switch (textObj.Kind){
				case SciElementKind.Class:
				case SciElementKind.Struct:
				case SciElementKind.Interface:
				case SciElementKind.Enum:
				case SciElementKind.Delegate:
				case SciElementKind.Property:
				case SciElementKind.Event:
				case SciElementKind.Method:
				case SciElementKind.Field:
				case SciElementKind.Namespace:
					// Named kinds receive the name GetSafeTypeName derives against this class; if
					// the element refuses that name, nothing is pasted.
					string newName=SourceUtil.GetSafeTypeName(textObj.Name,this);
					if (!textObj.CanSetName(newName)) return null;
					textObj.Name=newName;
					goto case SciElementKind.Indexer;
				case SciElementKind.Constructor:
				case SciElementKind.Destructor:
					// Constructors and destructors take this class's name, whatever they were
					// called before.
					textObj.Name=this.Name;
					goto case SciElementKind.Indexer;
				// Indexer text is used without renaming; the other cases reach this point through
				// goto.
				case SciElementKind.Indexer:
					int offset=GetPasteOffset(anchor, before);
					string text=textObj.Text;
					if (textObj is TextMember){
						// Member text is converted for this container's kind, and a null result
						// cancels the paste.
						text = TextConverter.convert((TextMember) textObj, Kind);
						if (text == null) return null;
					}
					if (!text.EndsWith("\n")) text+="\n";
					// Capture has to be enabled before PasteText so that the element created by
					// the insertion can be fetched afterwards.
					enableGettingCreatedElement();
					File.PasteText(offset,text);
					SciElement element=GetCreatedElement();
					return element;
				default:
					return null;
			}
		}
		protected override int GetDefaultPasteOffset() {
			// For example, an element ending at offset 500 takes pasted text at 499, inside its
			// own span.
			return ((SciObject)this).Positions.EndOffset-1;
		}
		public override bool CanPaste(SciObject obj, SciObject anchor, bool before) {
			if (Node==null) return false;
			if (obj==null) return false;
			TextElement textObj=obj as TextElement;
			if(textObj==null) return false;
			// The validator decides which element kinds this kind of type may contain.
			if (!CSharpPasteValidator.IsValidMember(Kind,textObj.Kind)) return false;

			// A type that already has any constructor refuses another one, whatever its
			// parameters; indexers follow the same one-only rule below.
			if (textObj.Kind==SciElementKind.Constructor){
				foreach (SciMember member in Members){
					if (member.Kind==SciElementKind.Constructor) return false;
				}
			}
			
			if (textObj.Kind==SciElementKind.Indexer){
				foreach (SciMember member in Members){
					if (member.Kind==SciElementKind.Indexer) return false;
				}
			}

			// An anchor, when given, must be a member whose containing class is this one.
			if (anchor!=null){
				SciMember member=anchor as SciMember;
				if (member==null) return false;
				if (member.ContainingClass!=this) return false;
			}

			return true;
		}
		IEnumerable SciScope.DeclaredElements {
			get {
				EnsureChildren();
				return members;
			}
		}

		bool SciScope.IsDeleted {
			get {
				return deleted;
			}
		}
		void SciScope.VisitReferences(SciReferenceVisitor visitor) {
		}
		void SciScope.VisitReferences(SciReferenceVisitor vistior, SciElement referencedElement) {
			VisitReferences(vistior,referencedElement);
		}
		void SciScope.VisitExpressions(SciExpressionVisitor visitor) {
		}
		void SciScope.VisitExpressions(SciExpressionVisitor visitor, int expressionKind) {
		}
		void SciScope.VisitStatements(SciStatementVisitor visitor) {
		}
		void SciScope.VisitStatements(SciStatementVisitor visitor, int statementKind) {
		}


		/// <summary>
		/// Classes are never movable here, so MoveTo always returns null.
		/// </summary>
		public bool CanMoveTo(SciContainer targetContainer, SciObject anchor, bool before) {
			return false;
		}

		SciElement SciElement.MoveTo(SciContainer targetContainer, SciObject anchor, bool before) {
			if (!CanMoveTo(targetContainer,anchor,before)) return null;
			return null;
		}

		private void EnsureAncestory() {
			// Both lists are created together when either is missing, and after that they are
			// recomputed from the node on every call.
			if (extends==null || implements==null){
				extends=new SourceInheritanceList(this, false);
				implements=new SourceInheritanceList(this, true);
			}
			UpdateInhritances(null);
		}

		/// <summary>
		/// Rebuilds a list in the order of nodeList while keeping old entries where possible. A
		/// fresh SourceInheritance is built for each node, and if an old entry can associate with
		/// it, that old entry takes its data and is kept instead. Old entries left unmatched are
		/// marked deleted.
		/// </summary>
		private void adjustInheritanceList(SourceInheritanceList owner,ArrayList nodeList,IList updates) {	
			ArrayList newList=new ArrayList();
			ArrayList list=owner.List;

			foreach(Node node in nodeList){
				SourceInheritance si= new SourceInheritance(project, scope, node, owner);
				int indexOf=list.IndexOf(si);

				SourceInheritance best=null;

				// When several old entries match, the last one in the list wins.
				foreach (SourceInheritance that in list){
					if (si.CanAssociate(that)){
						best=that;
					}
				}

				if (best==null){
					newList.Add(si);
				}else{
					best.AssociateWith(si);
					newList.Add(best);
					// Removing the matched entry stops it from matching a later node.
					list.Remove(best);
				}
			}

			// Whatever remains had no counterpart among the new nodes.
			foreach (SourceInheritance si in list){
				si.MarkDeleted();
			}

			owner.List=newList;
		}

		public override SciObject Copy(){
			return new TextClass(this);
		}
		
		public override bool CanCut(){
			// Cutting is allowed exactly when deleting is.
			return CanDelete();
		}
	}
}
