using System;
using System.Collections;
using System.Text;
using Elrevia.SCI;
using Elrevia.Studio.Delphi;

namespace Elrevia.Delphi.SCI {
	/// <summary>
	/// base class of <c>SciObject</c>s that are represented by a text
	/// </summary>
	internal class TextObject : SciObject {
		/// <summary>
		/// Text stays null unless a constructor or SetText gives it. Project stays null for objects
		/// built from a language only.
		/// </summary>
		private string text;
		private string language;
		private SciProject project;
		private SourceUserData userData;

		/// <summary>
		/// constructor of copied objects
		/// </summary>
		protected TextObject(TextObject obj) {
			// Text, language and project are shared with the source object. User data is not
			// copied, so the copy creates its own on first access.
			this.text = obj.text;
			this.language = obj.language;
			this.project = obj.project;
		}

		/// <summary>
		/// create the class
		/// </summary>
		/// <param name="language">the language of the object</param>
		protected TextObject(string language) {
			this.language = language;
		}

		/// <summary>
		/// create the class
		/// </summary>
		/// <param name="project">the project of the object</param>
		protected TextObject(SciProject project) {
			this.language = language;
			this.project = project;
		}

		/// <summary>
		/// create the class
		/// </summary>
		/// <param name="language">the language of the object</param>
		/// <param name="text">the text of the object</param>
		internal TextObject(string language, string text) {
			this.text = text;
			this.language = language;
		}

		/// <summary>
		/// create the class
		/// </summary>
		/// <param name="project">the project of the object</param>
		/// <param name="text">the text of the object</param>
		internal TextObject(SciProject project, string text) {
			this.text = text;
			this.language = language;
			this.project = project;
		}

		/// <summary>
		/// sets the text of the object
		/// </summary>
		/// <param name="text">the new text</param>
		protected void SetText(string text) {
			this.text = text;
		}
		
		#region Elrevia.SCI.SciObject members

		/// <summary>
		/// Yields a plain TextObject; each subclass overrides this to keep its own type and fields.
		/// </summary>
		public virtual SciObject Copy() {
			return new TextObject(this);
		}

		/// <summary>
		/// the language of the object
		/// </summary>
		public string Language {
			get {
				return language;
			}
		}

		/// <summary>
		/// the project of the object
		/// </summary>
		public SciProject Project {
			get {
				return project;
			}
		}

		/// <summary>
		/// the project of the object
		/// </summary>
		public SciProject SciProject {
			get {
				return project;
			}
		}

		/// <summary>
		/// the containing file of the object
		/// </summary>
		public SciFile ContainingFile {
			get {
				// ContainingScope is always null here, so this is always null too.
				SciScope scope = ContainingScope;
				if (scope == null)
					return null;
				return scope.ContainingFile;
			}
		}

		/// <summary>
		/// the containing scope of the object
		/// </summary>
		public SciScope ContainingScope {
			get {
				// Because this is null, QualifiedName equals Name and the containing class and
				// namespace lookups find nothing.
				return null;
			}
		}

		/// <summary>
		/// the positions (lines and columns in the ContaineingFile) the object spans
		/// </summary>
		public SciTextPositions Positions {
			get {
				SciTextPositions positions = new SciTextPositions();
				// -1 marks that the object has no place in a file. Comparing end offsets therefore
				// treats all text objects as equal.
				positions.StartOffset = positions.EndOffset = -1;
				return positions;
			}
		}

		/// <summary>
		/// the text of the object
		/// </summary>
		public string Text {
			get {
				return GetText();
			}
		}

		/// <summary>
		/// the text of the object. used by the Text property
		/// </summary>
		public virtual string GetText() {
			return text;
		}

		/// <summary>
		/// if the object can be changed
		/// </summary>
		public bool ReadOnly {
			get {
				return true;
			}
		}

		/// <summary>
		/// user defined data (can contain any data and it is completly ignored by SciModel)
		/// </summary>
		public SciUserData UserData {
			get {
				// Created lazily once and kept, so later calls return the same instance.
				if (userData == null) {
					userData = new SourceUserData();
				}
				return userData;
			}
		}

		/// <summary>
		/// cuts the object (move it into the clipboard afterwards it may no longer exist) (not supported)
		/// </summary>
		public SciObject Cut() {
			return null;
		}

		///<summary>
		/// returns whether an object can be cutted
		/// using the Cut function
		///</summary>
		public bool CanCut() {
			return false;
		}

		/// <summary>
		/// deletes the object (not supported)
		/// </summary>
		public void Delete() {
		}

		/// <summary>
		/// if the object can be deleted (not supported)
		/// </summary>
		public bool CanDelete() {
			return false;
		}

		/// <summary>
		/// replaces an object with another object (object does not exist anymore afterwards) (not supported)
		/// </summary>
		public SciObject Replace(SciObject newObject) {
			return null;
		}

		/// <summary>
		/// if this object can be replaced by another object (not supported)
		/// </summary>
		public bool CanReplace(SciObject newObject) {
			return false;
		}

		#endregion Elrevia.SCI.SciObject members
	}

	/// <summary>
	/// base class of SciElements that are represented by a text
	/// </summary>
	internal class TextElement: TextObject, SciElement {
		private SciElementKind  kind;
		private Visibility      visibility;

		/// <summary>
		/// The text is always prefix + name + postfix. A null postfix means the name is not part of
		/// the text, and CanSetName then refuses every rename.
		/// </summary>
		protected string prefix;
		protected string name;
		protected string postfix;

		/// <summary>
		/// constructor of copied objects
		/// </summary>
		protected TextElement(TextElement element):
			base(element) {
			// Only the members are copied; the text itself already came over in the base copy
			// constructor.
			setMembers(element.kind, element.visibility, element.prefix, element.name, element.postfix);
		}

		/// <summary>
		/// creates an element representation that has the same text as another element
		/// </summary>
		/// <param name="element">the element</param>
		internal TextElement(SourceElement element):
			base(element.Project) {
			Visibility vis = Visibility.Public;
			string textData = element.Text;
			string textName = null, textReminder = null;
			NamedNode node = element.Node as NamedNode;
			if (node != null) {
				Node ident = node.name;
				if (ident != null) {
					// Offsets are relative to the node start. For a node at 100 with its name at
					// 110..115, the prefix is chars 0..9, the name 10..14 and the postfix starts
					// at 15. Without a name node the whole text is prefix and the postfix stays
					// null.
					int startIndex = ident.startLoc - node.startLoc;
					int endIndex = ident.endLoc - node.startLoc;
					textReminder = textData.Substring(endIndex);
					textName = textData.Substring(startIndex, endIndex - startIndex);
					textData = textData.Substring(0, startIndex);
				}
				// Taken from the node; it stays Public when the element has no NamedNode.
				vis = NodeHelper.GetVisibility(node);
			}
			setMembers(element.Kind, vis, textData, textName, textReminder);
			update();
		}

		/// <summary>
		/// creates a text element with the given data.
		/// </summary>
		/// <param name="language">the language</param>
		/// <param name="kind">the kind</param>
		/// <param name="vis">the visibility</param>
		/// <param name="prefix">text before the name</param>
		/// <param name="name">the name</param>
		/// <param name="postfix"> text after the name</param>
		internal TextElement(string language, SciElementKind kind, Visibility vis, string prefix, string name, string postfix) : base(language) {
			setMembers(kind, vis, prefix, name, postfix);
			update();
		}

		private void setMembers(SciElementKind kind, Visibility vis, string prefix, string name, string postfix) {
			this.kind = kind;
			this.visibility = vis;
			this.prefix = prefix;
			this.name = name;
			this.postfix = postfix;
		}

		// sets the text of the object (it is prefix + name + postfix)
		private void update() {
			// With no postfix the text is just the prefix and the name is left out.
			SetText(postfix != null ? prefix + name + postfix : prefix);
		}

		/// <summary>
		/// gets the visibility
		/// </summary>
		/// <returns>the visibility, Visbility.Public by default</returns>
		internal Visibility GetVisibility() {
			return visibility;
		}

		public override SciObject Copy() {
			return new TextElement(this);
		}

		/// <summary>
		/// sets the name of the element (text needed for code insertion will be updated)
		/// </summary>
		protected virtual void setName(string name) {
			this.name = name;
			update();
		}

		#region Elrevia.SCI.SciCommand members

		/// <summary> adds the tex needed for code insertion into the
		/// specified container 
		/// <returns>true if it was successful</returns>
		/// </summary>
		public virtual bool AddCodeTo(SourceClass pasteContainer) {
			// The name is made unique within the target before anything changes. A null or empty
			// name, or a missing postfix, returns false with nothing modified.
			string uniqueName = SourceUtil.GetSafeTypeName(Name, pasteContainer);
			if (!CanSetName(uniqueName)) {
				return false;
			}

			TextClass tClass = this as TextClass;
			TextField tField = this as TextField;
			TextMethod tMethod = this as TextMethod;

			// the paste target class must NOT be modified after setting its 
			// name and after setting the name into this object, because 
			// it is used as anchor when updating the source code
			// so access to the variable should be prevented
			Visibility vis = GetVisibility();
			// The rename comes before the insert, so both the declaration and the implementation
			// use the unique name.
			Name = uniqueName;

			// One parsing session covers both the declaration and the implementation insert.
			using (IDisposable aspHandle = pasteContainer.Project.BeginSourceParsing()) {
				// For SourceClassSpecial the AST node to insert into is held in Data instead of
				// Node.
				Node classNode = ((pasteContainer is SourceClassSpecial) ? (Node)pasteContainer.Data : pasteContainer.Node);
				ASTUpdater updater = pasteContainer.GetASTUpdater(pasteContainer.Node);
				// The leading CRLF puts the member on its own line after the anchor.
				string text = "\r\n" + GetText();
				// The two flags tell the updater whether the member is a field or a nested class.
				updater.InsertTypeMember(text, classNode as AggregateNode, vis, tField != null, tClass != null);
				if (tClass != null) {
					// Nested class bodies are qualified with the long name of the new nested
					// class.
					text = tClass.GetImplementation(SourceClass.getLongClassName(pasteContainer, uniqueName));
				} else if (tMethod != null) {
					// Interfaces have no implementation part, so method bodies are inserted only
					// for other target kinds.
					text
					=  (pasteContainer.Kind != SciElementKind.TypeInterface)
					? tMethod.GetImplementation(SourceClass.getLongClassName(pasteContainer, null))
					: null;
				} else {
					text = null;
				}
				if (text != null) {
					updater.InsertTypeImplementation(text);
				}
			}

			return true;
		}

		/// <summary>
		/// Called after AddCodeTo; the default does nothing. Compound members add their accessors
		/// here.
		/// </summary>
		public virtual void OnAfterAddCodeTo(SourceClass pasteContainer) {
		}

		#endregion Elrevia.SCI.SciCommand members

		#region Elrevia.SCI.SciElement members

		/// <summary>
		/// the fully qualified name
		/// </summary>
		public string QualifiedName {
			get {
				SciElement container = ContainingScope as SciElement;
				if (container == null) {
					return name;
				}
				return container.QualifiedName + '.' + name;
			}
		}

		/// <summary>
		/// the kind of element
		/// </summary>
		public SciElementKind Kind {
			get {
				return kind;
			}
		}

		/// <summary>
		/// the name of the element
		/// </summary>
		public string Name {
			get {
				return name;
			}
			set {
				if (CanSetName(value)) {
					setName(value);
				}
			}
		}

		/// <summary>
		/// the tag list for the current element (not supported)
		/// </summary>
		public SciTagList TagList {
			get {
				return null;
			}
		}

		/// <summary>
		/// the tag properties for the current element (not supported)
		/// </summary>
		public SciProperties SciProperties {
			get {
				return null;
			}
		}

		/// <summary>
		/// the declaration text of the element (not supported)
		/// </summary>
		public string DeclarationText {
			get {
				return null;
			}
		}

		/// <summary>
		/// weather the element is currently defined/declared/involved in current transaction
		/// </summary>
		public bool Deleted {
			get {
				return false;
			}
		}

		/// <summary>
		/// changing on each write operation (not yet supported)
		/// </summary>
		public long TimeStamp {
			get {
				return 0;
			}
		}

		public bool IsPersistent {
			get {
				return true;
			}
		}

		/// <summary>
		/// visits all references to this element (not supported)
		/// </summary>
		public void VisitReferences(SciReferenceVisitor visitor) {
		}

		/// <summary>
		/// visits references to this element from element (not supported)
		/// </summary>
		public void VisitReferences(SciReferenceVisitor visitor, SciElement element) {
		}

		/// <summary>
		/// visits references to this element (not supported)
		/// </summary>
		/// <param name="visitor">visitor</param>
		/// <param name="inDelarationsOnly">if true visits the element's declarations only</param>
		public void VisitReferences(SciReferenceVisitor visitor, bool inDelarationsOnly) {
		}

		/// <summary>
		/// if the name of the element can be changed
		/// </summary>
		public bool CanSetName(string name) {
			// Renaming needs a non-empty name and a postfix, since the name must sit inside the
			// text.
			return postfix != null && name != null && name.Length != 0;
		}

		/// <summary>
		/// if the element can be moved to a certain position (not supported yet)
		/// </summary>
		public bool CanMoveTo(SciContainer container, SciObject anchor, bool before) {
			return false;
		}

		/// <summary>
		/// moves the notify to a new position (not supported yet)
		/// </summary>
		public SciElement MoveTo(SciContainer container, SciObject anchor, bool before) {
			return null;
		}

		#endregion Elrevia.SCI.SciElement members
	}

	/// <summary>
	/// a class that is represented by a text
	/// </summary>
	internal class TextClass : TextElement, SciClass {
		/// <summary>
		/// Stays null when no methods were collected; GetImplementation then returns null.
		/// </summary>
		private MethodImplementation[] methods;

		/// <summary>
		/// constructor of copied objects
		/// </summary>
		protected TextClass(TextClass element): base(element) {
			if (element.methods != null) {
				int num = element.methods.Length;
				methods = new MethodImplementation[num];
				for (int i = 0; i < num; i++) {
					// Each entry is copied one by one, because GetImplementation changes the class
					// name of each entry and would otherwise alter the original too.
					methods[i] = new MethodImplementation(element.methods[i]);
				}
			}
		}

		/// <summary>
		/// creates a class representation that has the same text as another class
		/// </summary>
		/// <param name="element">the class</param>
		internal TextClass(SourceClass element):
			base(element) {
			ArrayList mlist = new ArrayList();
			// Level 0 is the class's own methods; each nested class adds 1.
			collectMethods(mlist, element, 0);
			if (0 < mlist.Count) {
				methods = (MethodImplementation[]) mlist.ToArray(typeof(MethodImplementation));
			}
		}

		/// <summary>
		/// creates a class representation for the kind.
		/// </summary>
		/// <param name="language">the language</param>
		/// <param name="kind">the kind</param>
		/// <param name="prefix">text before the name</param>
		/// <param name="name">the name</param>
		/// <param name="postfix">text after the name</param>
		internal TextClass(string language, SciElementKind kind, string prefix, string name, string postfix):
			base(language, kind, Visibility.Public, prefix, name, postfix) {
		}

		/// <summary>
		/// gets the implementation code of all methods that are in the
		/// internal list of the class.
		/// </summary> 
		/// <param name="className">the name of the class</param>
		/// <returns>the code</returns>
		internal string GetImplementation(string className) {
			// null is legal
			if (methods == null) {
				return null;
			}
			// use the own name if no class name is given
			if (className == null) {
				className = Name;
			}
			StringBuilder buffer = new StringBuilder();
			foreach (MethodImplementation meth in methods) {
				// The class name is set on each stored entry before output. Each method is
				// preceded by CRLF.
				meth.setClassName(className);
				buffer.Append("\r\n").Append(meth);
			}
			return buffer.ToString();
		}

		public override SciObject Copy() {
			return new TextClass(this);
		}

		// collects the methods of the SciClass hierachy as MethodImplementation
		private static void collectMethods(ArrayList list, SciClass parent, int level) {
			if (parent != null) {
				foreach (object obj in parent.Methods) {
					MethodImplementation meth = MethodImplementation.Create(obj as SourceMethod, level);
					// Entries for which Create gives null are skipped.
					if (meth != null) {
						list.Add(meth);
					}
				}
				foreach (object obj in parent.Classes) {
					collectMethods(list, obj as SciClass, level + 1);
				}
			}
		}

		#region Elrevia.SCI.SciContainer members

		/// <summary>
		/// the objects that the container contains (not supported yet)
		/// </summary>
		public IEnumerable Objects {
			get {
				return EmptyEnumerable.Create();
			}
		}

		/// <summary>
		/// adds an object in a specified place (not supported yet).
		/// </summary>
		/// <param name="obj">he object that is to be added</param>
		/// <param name="anchor">the reference object where will be positioned the newly added object.</param>
		/// <param name="before">true if the newly added object must be positioned before the reference</param>
		/// <returns>the added object, null if failed or something went wrong.</returns>
		public SciObject Paste(SciObject obj, SciObject anchor, bool before) {
			return null;
		}

		/// <summary>
		/// returns whether an object can be pasted
		/// using the Paste function
		/// </summary>
		/// <param name="obj">he object to be added</param>
		/// <param name="anchor">the object where will be positioned the newly added object.</param>
		/// <param name="before">wheter the new object must be positioned before the reference</param>
		/// <returns>true if the SciElement%kind can be pasted</returns>
		public bool CanPaste(SciObject obj, SciObject anchor, bool before) {
			return false;
		}

		#endregion

		#region Elrevia.SCI.SciScope members

		/// <summary>
		/// the elements that are declared directly in the scope (not supported yet)
		/// </summary>
		public IEnumerable DeclaredElements {
			get {
				return EmptyEnumerable.Create();
			}
		}

		/// <summary>
		/// is the scope removed from parent
		/// </summary>
		public bool IsDeleted {
			get {
				return false;
			}
		}

		/// <summary>
		/// visits all expressions in this scope (not supported yet)
		/// </summary>
		/// <param name="visitor">visitor</param>
		public void VisitExpressions(SciExpressionVisitor visitor) {
		}

		/// <summary>
		/// visits all expressions of a given kind in this scope (not supported yet)
		/// </summary>
		/// <param name="visitor">visitor</param>
		/// <param name="kind">expression kind (bitwise OR of SciExpressionKind values, -1 means all)</param>
		public void VisitExpressions(SciExpressionVisitor visitor, int kind) {
		}

		/// <summary>
		/// visit all statements in the scope (not supported yet)
		/// </summary>
		/// <param name="visitor">visitor</param>
		public void VisitStatements(SciStatementVisitor visitor) {
		}

		/// <summary>
		/// visit statements of given kind in the scope (not supported yet)
		/// </summary>
		/// <param name="visitor">visitor</param>
		/// <param name="kind">statement kind (bitwise OR of SCI_STK_* values, -1 means all)</param>
		public void VisitStatements(SciStatementVisitor visitor, int kind) {
		}

		#endregion

		#region Elrevia.SCI.SciElement members

		/// <summary>
		/// the containing namespace of this element
		/// </summary>
		public SciNamespace ContainingNamespace {
			get {
				for (SciScope scope = ContainingScope; scope != null; scope = scope.ContainingScope) {
					if (scope is SciNamespace) {
						return (SciNamespace) scope;
					}
				}
				return null;
			}
		}

		/// <summary>
		/// the containing class of the element
		/// </summary>
		public SciClass ContainingClass {
			get {
				for (SciScope scope =  ContainingScope; scope != null; scope =  scope.ContainingScope) {
					if (scope is SciClass) {
						return (SciClass) scope;
					}
				}
				return null;
			}
		}

		// A Pascal class is declared in one piece.
		public bool IsSingleParted {
			get {
				return true;
			}
		}

		public System.Collections.Generic.List<SciClassPart> Parts {
			get {
				throw new NotSupportedException("Class is single parted");
			}
		}

		/// <summary>
		/// the members defined in the class (methods and fields)
		/// </summary>
		public IEnumerable Members {
			get {
				return EmptyEnumerable.Create();
			}
		}

		/// <summary>
		/// the fields defined in the class
		/// </summary>
		public IEnumerable Fields {
			get {
				return EmptyEnumerable.Create();
			}
		}

		/// <summary>
		/// the methods defined in the class
		/// </summary>
		public IEnumerable Methods {
			get {
				return EmptyEnumerable.Create();
			}
		}

		/// <summary>
		/// the nested classes defined in the class
		/// </summary>
		public IEnumerable Classes {
			get {
				return EmptyEnumerable.Create();
			}
		}

		/// <summary>
		/// the inheritances of the element (not supported)
		/// </summary>
		public IEnumerable Inheritances {
			get {
				return EmptyEnumerable.Create();
			}
		}

		/// <summary>
		/// the list of classes/interfaces the class implements (not supported)
		/// Kind must be Class, Interface or Enum
		/// </summary>
		public SciInheritanceList ImplementsList {
			get {
				return null;
			}
		}

		/// <summary>
		/// the list of classes/interfaces the class extends (not supported)
		/// Kind must be Class or Enum
		/// </summary>
		public SciInheritanceList ExtendsList {
			get {
				return null;
			}
		}

		/// <summary>
		/// the namespace of the class (for Java, C#)
		/// </summary>
		public string Namespace {
			get {
				SciNamespace ns = ContainingNamespace;
				if (ns == null)
					return null;
				return ns.QualifiedName;
			}
		}

		#endregion Elrevia.SCI.SciElement members
	}

	/// <summary>
	/// a class member that is represented by a text
	/// </summary>
	internal class TextMember: TextElement, SciMember {
		internal SciElementKind containerKind;

		/// <summary>
		/// constructor of copied objects
		/// </summary>
		protected TextMember(TextMember element):
			base(element) {
			this.containerKind = element.containerKind;
		}

		/// <summary>
		/// creates a class member representation based on an element
		/// </summary>
		/// <param name="element">the element</param>
		internal TextMember(SourceMember element):
			base(element) {
			SciMember member = element;
			SciClass scope = member.ContainingClass;
			// Members with no containing class are treated as class members.
			this.containerKind = (scope == null) ? SciElementKind.TypeClass : scope.Kind;
		}

		/// <summary>
		/// see TextElement.TextElement
		/// </summary>
		internal TextMember(string language, SciElementKind kind, Visibility vis, string prefix, string name, string postfix):
			base(language, kind, vis, prefix, name, postfix) {
			this.containerKind = SciElementKind.TypeClass;
		}

		public override SciObject Copy() {
			return new TextMember(this);
		}

		public override string GetText() {
			// Two tabs indent the member inside a class body. Text also goes through this, so the
			// inserted declaration is indented.
			return "\t\t" + base.GetText();
		}

		#region Elrevia.SCI.SciMember members

		/// <summary>
		/// the signature of the member (for functions - name + parameter types, for classes and variables - name only)
		/// </summary>
		public virtual string Signature {
			get {
				return Name;
			}
		}

		/// <summary>
		/// the containing class of the element (null if the element is top-level)
		/// </summary>
		public SciClass ContainingClass {
			get {
				return null;
			}
		}

		/// <summary>
		/// the definition of the member (method or field implementation, may be null)
		/// </summary>
		public SciMemberDefinition Definition {
			get {
				return null;
			}
		}

		#endregion Elrevia.SCI.SciMember members
	}

	/// <summary>
	/// a class member of more complex kind (property, event) that is represented by a text
	/// </summary>
	internal class TextCompoundMember: TextMember, SciCompoundMember {
		protected string typeText;
		protected string readIdent;
		protected string writeIdent;
		protected TextMember readAccessor;
		protected TextMember writeAccessor;
		/// <summary>
		/// True when the accessors were generated here. Members taken from source set these to
		/// false, so their accessor names stay as they are on rename.
		/// </summary>
		private bool readIdentProp = true, writeIdentProp = true;

		/// <summary>
		/// constructor of copied objects
		/// </summary>
		protected TextCompoundMember(TextMember element):
			base(element) {
			TextCompoundMember composed = element as TextCompoundMember;
			if (composed != null) {
				typeText = composed.typeText;
				readIdent = composed.readIdent;
				writeIdent = composed.writeIdent;
				readIdentProp = composed.readIdentProp;
				writeIdentProp = composed.writeIdentProp;
			}
		}

		/// <summary>
		/// creates a composed object representation that has the same text as another composed object
		/// </summary>
		/// <param name="element">the composed object</param>
		internal TextCompoundMember(SourceCompoundMember element): base((SourceMember) element) {
			readIdentProp = writeIdentProp = false;
		}

		/// <summary>
		/// creates a more complex composed member representer
		/// </summary>
		/// <param name="language">the language</param>
		/// <param name="kind">the kind</param>
		/// <param name="prefix">text before the name</param>
		/// <param name="name">the name</param>
		/// <param name="typeText">the type of the accessors</param>
		internal TextCompoundMember(string language, SciElementKind kind, string prefix, string name, string typeText):
			base(language, kind, Visibility.Public, prefix, name, getPostfix(typeText, name)) {
			// For name Size and type Integer the postfix is " : Integer read get_Size write
			// set_Size;" and the accessors are get_Size and set_Size.
			this.typeText = typeText;
			readIdent = getAccessorName(name, true);
			writeIdent = getAccessorName(name, false);
			readAccessor = newAccessor(readIdent, typeText, true);
			writeAccessor = newAccessor(writeIdent, typeText, false);
		}

		/// <summary>
		/// The accessors are renamed to the current identifiers, which a property rename may have
		/// changed since they were created.
		/// </summary>
		public override void OnAfterAddCodeTo(SourceClass pasteContainer) {
			if (readIdentProp) {
				if (readAccessor != null) {
					readAccessor.Name = readIdent;
				}
				if (writeAccessor != null) {
					writeAccessor.Name = writeIdent;
				}
			}
			// The accessors are added only after the property itself, inside one parsing session.
			using (pasteContainer.Project.BeginSourceParsing()) {
				// add the accessors after(!) inserting this member!
				if (readAccessor != null) {
					readAccessor.AddCodeTo(pasteContainer);
				}
				if (writeAccessor != null) {
					writeAccessor.AddCodeTo(pasteContainer);
				}
			}
		}

		// creates a representation of a read or write accessor method (a TextMethod, not applicable to events)
		// name - the name
		// typeText - the type of the accessor
		// isread - where to create read (true) or write (false) accessor
		// return - the new accessor
		private static TextMember newAccessor(string name, string typeText, bool isread) {
			SourceFactoryDelphi factory = SourceModel.Model.GetFactory("delphi") as SourceFactoryDelphi;
			if (factory == null) {
				return null;
			}
			string body = null;
			if (!isread) {
				// A setter gets the single parameter "value : T"; a getter returns typeText.
				body = "value : " + typeText;
			}
			SciMethod method = factory.CreateMethod(name, !isread, Visibility.Private, body, typeText);
			return method as TextMember;
		}

		// returns the post-postfix text of the composed object
		// - typeText - the type of the accessors
		// - readIdent - the identifier of the read accessor
		// - writeIdent - the identifier of the write accessor
		// - return - the postfix
		private static string getPostfix(string typeText, string readIdent, string writeIdent) {
			// A null identifier leaves out its read or write clause.
			return
				" : " + typeText +
				((readIdent != null) ? " read " + readIdent : "") +
				((writeIdent != null) ? " write " + writeIdent : "") +
				";";
		}

		// returns the name of a write or read accessor
		// - name - the base name
		// - isread -if the read (true) or write (false) accessor name should be returned
		// - return - the full accessor name
		private static string getAccessorName(string name, bool isread) {
			if (isread) {
				return "get_" + name;
			}
			return "set_" + name;
		}

		// returns the field postfix by computing the read and write accessor identifiers 
		// typeText - the type of the accessors
		// name - the base name
		// return - the post-postfix text of the field
		private static string getPostfix(string typeText, string name) {
			return getPostfix(typeText, getAccessorName(name, true), getAccessorName(name, false));
		}

		/// <summary>
		/// sets the name of the element
		/// </summary>
		protected override void setName(string name) {
			if (writeIdentProp) {
				if ((readIdent != null) && readIdentProp) {
					// This is basicaly not possible in Elrevia Java (read and write access does not have
					// to be consistent.
					readIdent = getAccessorName(name, true);
				}
				if ((writeIdent != null) && readIdentProp) {
					// This is basicaly not possible in Elrevia Java (read and write access does not have
					// to be consistent.
					writeIdent = getAccessorName(name, false);
				}
				// The postfix is rebuilt before base.setName, so the updated text carries the new
				// accessor names.
				postfix = getPostfix(typeText, readIdent, writeIdent);
			}
			base.setName(name);
		}

		#region Elrevia.SCI.SciObject members

		/// <summary>
		/// copies the object
		/// </summary>
		public override SciObject Copy() {
			return new TextCompoundMember(this);
		}

		#endregion Elrevia.SCI.SciObject members

		#region Elrevia.SCI.StVariable members

		/// <summary>
		/// if the type of the variable can be changed (not supported yet)
		/// </summary>
		public bool CanSetType(SciType value) {
			return false;
		}

		/// <summary>
		/// the type of the variable (not supported yet)
		/// </summary>
		public SciType Type {
			get {
				return null;
			}
			set {
			}
		}

		#endregion Elrevia.SCI.StVariable members

		#region Elrevia.SCI.StCompoundMember members

		/// <summary>
		/// the event accessors.
		/// </summary>
		public IEnumerable Accessors {
			get {
				return null;
			}
		}

		#endregion Elrevia.SCI.StCompoundMember members
		
		#region Elrevia.SCI.SciContainer members

		/// <summary>
		/// methods commented elsewhere
		/// </summary>
		public bool CanPaste(SciObject obj, SciObject anchor, bool before) {
			return false;
		}

		/// <summary>
		/// as above
		/// </summary>
		public SciObject Paste(SciObject obj, SciObject anchor, bool before) {
			return null;
		}

		/// <summary>
		/// as above
		/// </summary>
		public IEnumerable Objects {
			get {
				return null;
			}
		}

		#endregion
	}
	
	/// <summary>
	/// a field that is represented by a text
	/// </summary>
	internal class TextField : TextMember, SciField {
		/// <summary>
		/// constructor of copied objects
		/// </summary>
		protected TextField(TextField element) : base(element) {
		}

		/// <summary>
		/// creates a field representation based on an element
		/// </summary>
		/// <param name="element">the element</param>
		internal TextField(SourceField element): base(element) {
		}

		/// <summary>
		/// see TextElement.TextElement()
		/// </summary>
		internal TextField(string language, SciElementKind kind, string prefix, string name, string postfix):
			base(language, kind, Visibility.Private, prefix, name, postfix) {}

		public override SciObject Copy() {
			return new TextField(this);
		}

		#region Elrevia.SCI.SciVariable members

		/// <summary>
		/// if the type of the field can be changed
		/// </summary>
		public bool CanSetType(SciType type) {
			return false;
		}

		/// <summary>
		/// the type of the field
		/// </summary>
		public SciType Type {
			get {
				return null;
			}
			set {
			}
		}

		#endregion Elrevia.SCI.SciVariable members

		#region Elrevia.SCI.SciField members

		/// <summary>
		/// if the initial value of the field can be changed (makes sense only for class and global fields) (not supported yet)
		/// </summary>
		public bool CanSetInitialValue(SciExpression expression) {
			return false;
		}

		/// <summary>
		/// initial value of the field (not supported yet)
		/// </summary>
		public SciExpression InitialValue {
			get {
				return null;
			}
			set {
			}
		}

		#endregion Elrevia.SCI.SciField members
	}
 
	/// <summary>
	/// a method that is represented by a text
	/// </summary>
	internal class TextMethod : TextMember, SciMethod {
		/// <summary>
		/// the method implementation
		/// </summary>
		private MethodImplementation impl;

		/// <summary>
		/// constructor of copied objects
		/// </summary>
		protected TextMethod(TextMethod element) : base(element) {
			// A new implementation object is made because setClassName and setMethodName change
			// it.
			this.impl = new MethodImplementation(element.impl);
		}

		/// <summary>
		/// creates a method representation based on an element
		/// </summary>
		/// <param name="element">the element</param>
		internal TextMethod(SourceMethod element) : base(element) {
			this.impl = MethodImplementation.Create(element, 0);
		}

		/// <summary>
		/// see MethodImplementation
		/// </summary>
		internal TextMethod(string language, SciElementKind kind, string prefix, string name, string postfix, string body) : base(language, kind, Visibility.Public, prefix, name, postfix) {
			this.impl = new MethodImplementation(prefix, "", name, postfix, body);
		}

		/// <summary>
		/// see MethodImplementation
		/// </summary>
		internal TextMethod(string language, SciElementKind kind, Visibility visibility, string prefix, string name, string postfix, string body) : base(language, kind, visibility, prefix, name, postfix) {
			this.impl = new MethodImplementation(prefix, "", name, postfix, body);
		}

		/// <summary>
		/// gets the complete implementation code of the method
		/// </summary>
		/// <param name="className">the name of the class </param>
		/// <returns>the method code</returns>
		internal string GetImplementation(string className) {
			// null is legal
			if (impl == null) {
				return null;
			}
			// convert null into an empty string
			if (className == null) {
				// With no class name the implementation uses an empty string; the result always
				// starts with CRLF.
				className = "";
			}
			impl.setClassName(className);
			return "\r\n" + impl;
		}

		public override SciObject Copy() {
			return new TextMethod(this);
		}

		/// <summary>
		/// sets the name of the method and of its implementation
		/// </summary>
		/// <param name="name">the new name</param>
		protected override void setName(string name) {
			// The base rename runs first, so the declaration text and the implementation name
			// change together.
			base.setName(name);
			if (impl != null) {
				impl.setMethodName(name);
			}
		}

		#region Elrevia.SCI.SciFunction members

		/// <summary>
		/// if the return type of the function can be set
		/// </summary>
		public bool CanSetReturnType(SciType value) {
			return false;
		}

		/// <summary>
		/// return type of the function (e.g. void for a C++ procedure, string for a C++ function)
		/// </summary>
		public SciType ReturnType {
			get {
				return null;
			}
			set {
			}
		}

		/// <summary>
		/// parameters of the function (not supported yet)
		/// </summary>
		public SciParameterList ParameterList {
			get {
				return null;
			}
		}

		#endregion

		#region Elrevia.SCI.SciRoutine members

		///<summary>
		/// returns whether this Routine%(function or event) is 
		/// in correct state to be compiled.
		///</summary>
		public bool StateCorrect {
			get {
				return false;
			}
		}

		/// <summary>
		/// code block of the function (null for external functions) (not supported yet)
		/// </summary>
		public SciCodeBlock Body {
			get {
				return null;
			}
			set {
			}
		}

		/// <summary>
		/// if the body of the method can be changed
		/// </summary>
		public bool CanSetBody(SciCodeBlock block) {
			return false;
		}

		#endregion Elrevia.SCI.SciRoutine members
	}

	/// <summary>
	/// a namespace that is represented by a text
	/// </summary>
	internal class TextNamespace: TextElement, SciNamespace {
		/// <summary>
		/// constructor of copied objects
		/// </summary>
		protected TextNamespace(TextNamespace element): base(element) {
		}

		/// <summary>
		/// creates a namespace representation based on an element
		/// </summary>
		/// <param name="element">the element</param>
		internal TextNamespace(SciNamespace element): this(element.Language, element.Kind, element.Name) {
		}

		/// <summary>
		/// see TextElement.TextElement
		/// </summary>
		internal TextNamespace(string language, SciElementKind kind, string name): base(language, kind, Visibility.Public, "", name, "") {
		}

		public override SciObject Copy() {
			return new TextNamespace(this);
		}

		#region Elrevia.SCI.SciContainer members

		/// <summary>
		/// the objects that the container contains (not supported yet)
		/// </summary>
		public IEnumerable Objects {
			get {
				return  EmptyEnumerable.Create();
			}
		}

		/// <summary>
		/// adds an object in a specified place (not supported yet).
		/// </summary>
		/// <param name="obj">he object that is to be added</param>
		/// <param name="anchor">the reference object where will be positioned the newly added object.</param>
		/// <param name="before">true if the newly added object must be positioned before the reference</param>
		/// <returns>the added object, null if failed or something went wrong.</returns>
		public SciObject Paste(SciObject obj, SciObject anchor, bool before) {
			return null;
		}

		/// <summary>
		/// returns whether an object can be pasted
		/// using the Paste function
		/// </summary>
		/// <param name="obj">he object to be added</param>
		/// <param name="anchor">the object where will be positioned the newly added object.</param>
		/// <param name="before">wheter the new object must be positioned before the reference</param>
		/// <returns>true if the SciElement%kind can be pasted</returns>
		public bool CanPaste(SciObject obj, SciObject anchor, bool before) {
			return false;
		}

		#endregion

		#region Elrevia.SCI.SciNamepace members

		/// <summary>
		/// the classes defined in the namespace (not supported yet)
		/// </summary>
		public IEnumerable Classes {
			get {
				return  EmptyEnumerable.Create();
			}
		}

		/// <summary>
		/// the namespaces defined in the namespace (not supported yet)
		/// </summary>
		public IEnumerable Namespaces {
			get {
				return  EmptyEnumerable.Create();
			}
		}

		/// <summary>
		/// parent namespace or null (not supported yet)
		/// </summary>
		public SciNamespace ParentNamespace() {
			return null;
		}

		#endregion Elrevia.SCI.SciNamepace members
	}
}
