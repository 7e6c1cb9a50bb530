/*
 * Models one type declaration of the EnvDTE code model (class, struct, interface, enum, delegate
 * or module) as a SciClass, and exposes it through both the native Sci interfaces and the
 * com.tormera.openapi.sci ones; the openapi members mostly forward to the native ones through
 * AsScope, AsContainer and GetElementSite. Child objects are not cached: SciContainer.Objects
 * looks up each code member's qualified name in the project on every call, and the Members,
 * Fields, Methods and Classes views filter that result. Edits go to the code model inside
 * EditSuppression.BeginEdit/Resume brackets or through a language type resolver. These edits are
 * paste through the add overloads, remove, rename, delete and move. Each edit then reports to the
 * element site and its RefsUpdater. A nested ImplicitConstructor stands in for a parameterless
 * constructor and gives read-only, mostly empty answers.
 */
namespace Elrevia.SCI.VS
{
	using EnvDTE;

	using System;
	using System.Collections;

	public partial class ClsClass : ClsElement, SciClass, SciScope, SciContainer, SciElement, SciObject, com.tormera.openapi.sci.SciClass, com.tormera.openapi.sci.SciScope, com.tormera.openapi.sci.SciContainer, com.tormera.openapi.sci.SciElement, com.tormera.openapi.sci.SciObject
	{
		/// <summary>
		/// Kind reported by Kind. AssociateWith sets it from the bound code element. The
		/// ArrivalKind setter sets it only for the seven type-like kinds it accepts.
		/// </summary>
		protected SciElementKind arrivalKind;

		/// <summary>
		/// Binds to an existing code element through the base constructor and resets the lazily
		/// built lists. The check below throws, naming the kind, for any element the code model
		/// does not report as a type.
		/// </summary>
		internal ClsClass (IDependencyProject clsElementSite, CodeElement codeElement) : base (clsElementSite, codeElement)
		{
			inheritanceList = null;
			implementsList = null;
			userName        = null;
			list            = new ArrayList ();

			if (!((ClsObject)this).GetCodeElement ().IsCodeType)
				throw new Exception ("ClsClass can't be created for " + CodeKind ().ToString ());

			// Throws for a code type kind that has no SciElementKind mapping, such as anything
			// other than class, delegate, enum, interface, struct or module.
			ToSciElementKind (CodeKind ());
		}

		/// <summary>
		/// Builds an element from a kind alone, without passing a code element to the base. A kind
		/// the ArrivalKind setter does not accept leaves arrivalKind at its default value.
		/// </summary>
		internal ClsClass (SciElementKind kind)
		{
			ArrivalKind = kind;
		}

		/// <summary>
		/// The parameterless form always starts as a Class.
		/// </summary>
		protected ClsClass () : this (SciElementKind.Class)
		{
		}

		/// <summary> assotiate clsClass wuth model element
		///
		/// </summary>
		/// <param name="clsElementSite"></param>
		/// <param name="codeElement"></param>
		override internal ClsObject AssociateWith (IDependencyProject clsElementSite, CodeElement codeElement)
		{
			// The base binds the new code element first, so CodeKind reads the new element when
			// the kind is refreshed.
			base.AssociateWith (clsElementSite, codeElement);
			arrivalKind = ToSciElementKind (CodeKind ());

			return this;
		}

		protected internal override void UpdateQualifiedName ()
		{
			// After the base recomputes the qualified name, each inheritance entry of this type
			// gets a new time stamp and so is seen as changed.
			base.UpdateQualifiedName ();

			foreach (ClsInheritance inheritance in  GetElementSite ().Inheritances)
				inheritance.IncrementTimeStamp ();
		}

		/// <summary>
		/// vbnet version
		/// </summary>
		/// <param name="clsElement"></param>
		private void removeMemberVB (ClsElement clsElement)
		{
			// The locator is built from this element before any text changes. It is used after the
			// edit to re-find the last code element and reset the qualified name.
			ClsElement.ElementLocator locator = new ClsElement.ElementLocator (this);

			CodeElement removableElement = ((ClsObject)clsElement).GetCodeElement ();

			// The member's doc comment is replaced by an empty <doc/> inside the same edit
			// suppression, before its text is removed.
			EditSuppression.BeginEdit (removableElement.ProjectItem);
			ClsUtil.SetDocComment (removableElement, "<doc/>", "vbnet");

			try {
				// When this container is an enum, only the first line of the member is removed.
				// That line is measured in its normalized, comment-stripped declaration. For "A =
				// 1\n" the newline is at index 5, so five characters from the start point are
				// replaced with nothing. Any other container loses the whole span from start point
				// to end point.
				if (base.SavePreviousQualifiedName ().Kind == SciElementKind.Enum)
				{
					TextPoint start              = removableElement.GetStartPoint (vsCMPart.vsCMPartWhole);
					TextPoint end                = removableElement.GetEndPoint (vsCMPart.vsCMPartWhole);
					string textDeclaration       = start.CreateEditPoint ().GetText (end);
					string declaration           = VbCodeText.StripComments (SourceCodeHelper.NormalizeNewlines (textDeclaration));

					int firstLinePos = declaration.IndexOf ('\n');
					// A declaration with no line break is one line, so its full length is removed.
					if (firstLinePos < 0)
						firstLinePos = declaration.Length;

					start.CreateEditPoint ().ReplaceText (firstLinePos, string.Empty, 0);
				}
				else
					removableElement.StartPoint.CreateEditPoint ().ReplaceText (removableElement.EndPoint, string.Empty, 0);
			} finally {
				// Resume runs even when an edit throws, so suppression does not stay on.
				EditSuppression.Resume ();
			}

			if (((ClsObject)this).AsObject ().Language.Equals ("vbnet"))
				locator.doSetLastCodeElementAndResetQualifiedName();
		}

		/// <summary>
		/// remove cls element from class
		/// </summary>
		/// <param name="clsElement"></param>
		internal override void RemoveMemeber (ClsElement clsElement)
		{
			// An element with IsArrival set has no code to remove, so the call does nothing.
			if (IsArrival)
				return; //do nothing

			// VB members take their own path, which removes text directly instead of calling
			// RemoveMember.
			if (((ClsObject)this).AsObject ().Language.Equals ("vbnet"))
			{
				removeMemberVB (clsElement);
				return;
			}

			CodeElement elem = ((ClsObject)clsElement).GetCodeElement ();

			// A nested type inside a class or struct is removed by name. An ArgumentException
			// triggers one retry without a leading "@": "@class" becomes "class". A name without
			// "@" ends the call with the exception swallowed. An exception from the retry leaves
			// the method after Resume has run.
			if ((((ClsObject)this).GetCodeElement ().Kind == vsCMElement.vsCMElementClass) || (((ClsObject)this).GetCodeElement ().Kind == vsCMElement.vsCMElementStruct))
			{
				if ((elem.Kind == vsCMElement.vsCMElementClass) || (elem.Kind == vsCMElement.vsCMElementDelegate) || (elem.Kind == vsCMElement.vsCMElementStruct) || (elem.Kind == vsCMElement.vsCMElementEnum) || (elem.Kind == vsCMElement.vsCMElementInterface))
				{
					var name = elem.Name;
					EditSuppression.BeginEdit (CodeType ().ProjectItem);

					try {
						CodeType ().RemoveMember (name);
					} catch (ArgumentException) {
						if (name.StartsWith ("@"))
						{
							name = name.Substring ("@".Length);
							CodeType ().RemoveMember (name);
						}
					} finally {
						EditSuppression.Resume ();
					}

					return;
				}
			}

			// Every other member, and every member of an interface, enum or delegate container, is
			// removed by passing its code element itself.
			EditSuppression.BeginEdit (CodeType ().ProjectItem);

			try {
				CodeType ().RemoveMember (elem);
			} finally {
				EditSuppression.Resume ();
			}
		}
		//------------------------------------------- Rename ---------------------

		protected override void doSetName (string value)
		{
			// For VB, each nested element is first indexed by its qualified name with this type's
			// qualified name cut off. After the rename the same suffix finds the old model object
			// again. With "N.A" (length 3), "N.A.M" is stored under ".M". After renaming to
			// "N.Bc", the new prefix length is 4, so "N.Bc.M" again yields ".M".
			if (((ClsObject)this).AsObject ().Language.Equals ("vbnet"))
			{
				ClsElement.ElementLocator locator = new ClsElement.ElementLocator (this);

				Hashtable table = null;

				bool areFieldsCreated = false;

				areFieldsCreated = true;
				table            = new Hashtable ();

				int qualifiedNameLength = ((SciElement)GetElementSite ()).QualifiedName.Length;

				// Hashtable.Add throws if two nested elements give the same suffix.
				foreach (SciElement elem in base.GetCodeElement ())
					table.Add (elem.QualifiedName.Substring (qualifiedNameLength), elem);


				// The language's type resolver performs the rename in code. The model objects are
				// rebound afterwards.
				LanguageFactory.CreateTypeResolver (((ClsObject)this).AsObject ().Language).SetName (CodeType (), value);

				locator.doSetLastCodeElementAndResetQualifiedName();

				if (areFieldsCreated)
				{
					// Walks the renamed type and all its nested types depth-first with an explicit
					// stack. Each code member is paired with its old model object by suffix and
					// rebound through adjustFor.
					Stack stack = new Stack ();
					stack.Push (CodeType ());

					// The prefix length is taken from the renamed code element, so suffixes match
					// even when the new name is longer or shorter than the old one.
					int qnLen = ClsProject.GetQualifiedName (((ClsObject)this).GetCodeElement ()).Length;

					while (stack.Count != 0)
					{
						foreach (CodeElement elem in  ((EnvDTE.CodeType)stack.Pop ()).Members)
						{
							var removalName = ClsProject.GetQualifiedName (elem).Substring (qnLen);
							var clsElem     = (ClsObject)table [removalName];
							clsElem.adjustFor (elem);

							if (elem.IsCodeType)
								stack.Push (elem);
						}
					}
				}
			}
			else
				base.doSetName (value);
		}

		// ------------------------------- Delete ------------------------------
		internal override void Delete ()
		{
			// The public path notifies RefsUpdater before deleting. MoveTo calls doDelete(false)
			// instead, because it has already sent OnBeforeRename.
			doDelete (true);
		}

		/// <summary>
		/// Order: references are told first, while the element is still intact. Then the
		/// inheritances and every child element are marked deleted. Last, the base deletes this
		/// element.
		/// </summary>
		private void doDelete (bool needToFixRefs)
		{
			if (needToFixRefs)
				((ClsObject)this).GetElementSite ().RefsUpdater.OnBeforeDelete (this);

			foreach (ClsInheritance ih in  GetElementSite ().Inheritances)
				ih.MarkDeleted ();

			foreach (ClsElement elem in  base.GetCodeElement ())
				elem.MarkDeleted ();

			base.Delete ();
		}

		internal override void MarkDeleted ()
		{
			// Runs only once. A second call on a deleted element does nothing.
			if (!IsDeleted)
			{
				string qName            = getCashedQualifiedName ();
				// The text before the last dot of the cached qualified name is taken as the parent
				// namespace: "A.B.C" gives "A.B". A name with no dot skips the namespace step.
				int    lastDotIndex     = qName.LastIndexOf ('.');

				if (lastDotIndex >= 0)
				{
					string namespaceQName      = qName.Substring (0, lastDotIndex);
					ClsNamespace parentNamespace     = ((ClsProject)((ClsObject)this).GetElementSite ()).GetOrCreateNamespace (namespaceQName);

					if (parentNamespace != null)
						parentNamespace.TryToSwitchInArivalState ();
				}

				base.MarkDeleted ();
			}
		}

		// ----------------------------------------------------------------
		internal override ClsElement getContainer ()
		{
			// The parent as a ClsElement, or null when the parent is of another type.
			return (ParentSciObject as ClsElement);
		}

		internal SciClass GetElementSite ()
		{
			// Returns this typed as SciClass. This lets the code call its own explicit interface
			// members, such as Inheritances or Members.
			return this;
		}

		// ------------------------------- SciElement -----------------------
		protected internal SciElementKind ArrivalKind
		{
			get {
				return arrivalKind;
			}

			set {
				// Any value outside the seven listed kinds is ignored and keeps the previous kind.
				switch (value)
				{
					case SciElementKind.Class    :
					case SciElementKind.Struct   :
					case SciElementKind.Interface:
					case SciElementKind.Enum     :
					case SciElementKind.Delegate :
					case SciElementKind.Namespace:
					case SciElementKind.Module   :
						arrivalKind = value;

						break;
				}
			}
		}

		//-------------------- fields ------------------
		private ClsInheritanceList inheritanceList = null;
		/// <summary>
		/// Both inheritance lists are built lazily by ExtendsList and ImplementsList. Setting
		/// either one to null makes the next read build a new list.
		/// </summary>
		private ClsInheritanceList implementsList  = null;
		/// <summary>
		/// Name before the latest SetName, or null before any rename. RenameFileIfMatches compares
		/// it with the file name.
		/// </summary>
		private string             userName        = null;

		internal string AsObject ()
		{
			return userName;
		}

		/// <summary>
		/// Adds each direct child to this element's list, and also to scivector when that is not
		/// null. It then recurses, so scivector gets every descendant in pre-order and each nested
		/// class fills its own list. Each list is then sorted by start offset so it lines up with
		/// SyncMembersFromCode's code members, which are sorted by start point.
		/// </summary>
		internal void CollectDescendants (ArrayList scivector)
		{
			foreach (SciElement elem in ((SciContainer)GetElementSite ()).Objects)
			{
				if (scivector != null)
					scivector.Add (elem);

				list.Add (elem);

				if (elem is ClsClass)
					((ClsClass)elem).CollectDescendants (scivector);
			}

			list.Sort (new StartOffsetComparer ());
		}

		/// <summary>
		/// Pairs the i-th entry of list with the i-th code member, both in source order, and
		/// rebinds each through fixModel. This relies on the rename having kept the number and
		/// order of members. CollectDescendants must fill list before each call, because the list
		/// is cleared at the end.
		/// </summary>
		internal void SyncMembersFromCode (EnvDTE.CodeType codeType)
		{
			ArrayList codeMembers = new ArrayList ();

			foreach (CodeElement elem in  codeType.Members)
				codeMembers.Add (elem);

			codeMembers.Sort (new StartPointComparer ());

			IEnumerator codeEnumerator = codeMembers.GetEnumerator ();
			codeEnumerator.Reset ();
			// Reset then MoveNext puts the enumerator on the first member before the loop. The
			// MoveNext at the end of each pass moves it to the next one.
			codeEnumerator.MoveNext ();

			foreach (SciElement elem in list)
			{
				fixModel (elem, (CodeElement)codeEnumerator.Current);
				codeEnumerator.MoveNext ();
			}

			// This element is rebound to codeType only after all its children are rebound.
			adjustFor ((CodeElement)codeType);

			list.Clear ();
		}

		private ArrayList list            = new ArrayList ();

		/// <summary>
		/// Dispatches on the code kind. Nested types recurse through SyncMembersFromCode and then
		/// rebind themselves. Delegates and methods rebind and refresh their parameters. Variables,
		/// properties and events are only rebound. Any other kind throws. A model object whose
		/// class does not fit the code kind makes its cast throw InvalidCastException.
		/// </summary>
		private void fixModel (SciElement elem, CodeElement codeElement)
		{
			switch (codeElement.Kind)
			{
				case vsCMElement.vsCMElementClass     :
				case vsCMElement.vsCMElementInterface :
				case vsCMElement.vsCMElementEnum      :
				case vsCMElement.vsCMElementStruct    :
					ClsClass     clsClass = (ClsClass)elem;
					clsClass.SyncMembersFromCode ((EnvDTE.CodeType)codeElement);
					clsClass.adjustFor (codeElement);

					break;
				case vsCMElement.vsCMElementDelegate  :
					ClsDelegate clsDelegate = (ClsDelegate)elem;
					clsDelegate.adjustFor (codeElement);
					((ClsDelegateParameterList)((SciDelegate)clsDelegate).ParameterList).RefreshParameters ();
					break;
				case vsCMElement.vsCMElementFunction  :
					ClsMethod clsMethod = (ClsMethod)elem;
					clsMethod.adjustFor (codeElement);
					clsMethod.GetCodeElement ().RefreshParameters ();

					break;
				case vsCMElement.vsCMElementVariable  :
				case vsCMElement.vsCMElementProperty  :
				case vsCMElement.vsCMElementEvent     :
					((ClsElement)elem).adjustFor (codeElement);

					break;
				default                               :
					throw new Exception ("unexpected element kind " + codeElement.Kind);
			}
		}

		protected override void SetName (string value)
		{
			((ClsObject)this).SavePreviousQualifiedName ();

			// The old short name is kept for the file rename near the end.
			userName = base.SavePreviousQualifiedName ().Name;

			string qn0                                        = base.SavePreviousQualifiedName ().QualifiedName;
			((ClsObject)this).GetElementSite ().RefsUpdater.OnBeforeRename (this, false);

			ArrayList decList = null;

			// The descendant-aware path runs only for csharp types that have at least one nested
			// class. All other cases use the base rename.
			if ((GetElementSite ().Classes.GetEnumerator ().MoveNext () != false) && "csharp".Equals (((ClsObject)this).AsObject ().Language))
			{
				// Start point and kind are recorded first. After the rename the code element is
				// looked up again at that point, so it is found by position instead of by its old
				// name.
				TextPoint   tpInPoint  = CodeType ().StartPoint;
				vsCMElement clsmeTrans = CodeType ().Kind;

				decList = new ArrayList ();

				// Fills decList with all nested elements and each class's list with its direct
				// children, which SyncMembersFromCode needs.
				CollectDescendants (decList);

				LanguageFactory.CreateTypeResolver (((ClsObject)this).AsObject ().Language).SetName (CodeType (), value);

				CodeElement cel = tpInPoint.get_CodeElement (clsmeTrans);

				string qn1      = ClsProject.GetQualifiedName (cel);

				SyncMembersFromCode ((EnvDTE.CodeType)cel);

				// decList - Children all
				decList.Insert (0, this);

				// The renamed type is placed first, so its qualified name is refreshed before
				// those of its descendants.
				foreach (ClsObject subObj in decList)
				{
					subObj.RefreshQualifiedName ();
				}

				((ClsObject)this).GetElementSite ().FixElementRename (this, ((ClsObject)this).GetPreviousQualifiedName ());
			}
			else
			{
				base.SetName (value);
			}

			// rename possible methods
			foreach (SciMethod method in  GetElementSite ().Methods)
			{
				// Constructors and destructors carry the type name, so each one is reported to the
				// element site as changed.
				if ((((SciElement)method).Kind == SciElementKind.Constructor) || (((SciElement)method).Kind == SciElementKind.Destructor))
					((ClsObject)this).GetElementSite ().FixElementChange (method);
			}

			// Renames the containing file only when its base name matched the old type name.
			RenameFileIfMatches (userName, value);

			((ClsObject)this).GetElementSite ().RefsUpdater.OnRenamed (this);

			// The saved previous qualified name is renewed for this class and each nested class
			// gathered in decList. On the plain path it is renewed only for this element.
			if (decList != null)
			{
				foreach (ClsObject obj in  decList)
				{
					if (obj is ClsClass)
						((ClsObject)obj).SavePreviousQualifiedName ();
				}

				decList.Clear ();
			}
			else
				((ClsObject)this).SavePreviousQualifiedName ();
		}

		/// <summary>
		/// Descends through the namespace declarations of the containing file whose [start, end)
		/// offset range holds this element's start offset. It returns the first enclosing one that
		/// lists no nested declarations. If the offset is 50, a declaration [0,100) has nested
		/// [10,40), so the search descends, finds nothing enclosing 50, and returns null. Null also
		/// comes back when no top-level declaration encloses the element.
		/// </summary>
		private SciNamespaceDeclaration FindNamespaceDeclaration ()
		{
			int popedCounter = ((ClsObject)this).AsObject ().Positions.StartOffset;

			IEnumerable declaredElements = ( (SciContainer)((ClsObject)this).AsObject ().ContainingFile ).Objects;

			bool lookInDeclaration = true;

			while (lookInDeclaration)
			{
				lookInDeclaration = false;

				foreach (SciObject elem in  declaredElements)
				{
					SciNamespaceDeclaration declaration = elem as SciNamespaceDeclaration;

					if (declaration == null)
						continue;

					int startOffset = ( (SciObject)declaration ).Positions.StartOffset;
					int endOffset   = ( (SciObject)declaration ).Positions.EndOffset;

					if (startOffset <= popedCounter && popedCounter < endOffset)
					{
						IEnumerable nssEnumer = declaration.NamespaceDeclarationList;

						bool hasNextCall = nssEnumer.GetEnumerator ().MoveNext ();

						if (hasNextCall == false)
							return declaration;

						declaredElements  = nssEnumer;
						lookInDeclaration = true;

						break;
					}
				}
			}

			return null;
		}
		/// <summary>
		/// Walks up through enclosing classes until a namespace parent is found, and returns null
		/// when a parent is missing.
		/// </summary>
		SciNamespace SciClass.ContainingNamespace
		{
			get {
				SciElement se = (SciElement) ParentSciObject;

				if (se == null)
					return null;

				if (se is SciNamespace)
					return (SciNamespace) se;

				return ((SciClass) se).ContainingNamespace;
			}
		}
		/// <summary>
		/// Null for a type whose parent is a namespace.
		/// </summary>
		SciClass SciClass.ContainingClass
		{
			get {
				SciClass scc = ParentSciObject as SciClass;

				return scc;
			}
		}
		/// <summary>
		/// Each read filters SciContainer.Objects again and returns a new list, so the result is a
		/// snapshot.
		/// </summary>
		IEnumerable SciClass.Members
		{
			get {
				ArrayList resultList = new ArrayList ();

				foreach (SciElement elem in  ((SciContainer)GetElementSite ()).Objects)
				{
					if (elem is SciMember)
						resultList.Add (elem);
				}

				return resultList;
			}
		}
		IEnumerable SciClass.Fields
		{
			get {
				ArrayList resultList = new ArrayList ();

				foreach (SciElement elem in  ((SciContainer)GetElementSite ()).Objects)
				{
					if (elem is SciField)
						resultList.Add (elem);
				}

				return resultList;
			}
		}
		IEnumerable SciClass.Methods
		{
			get {
				ArrayList resultList = new ArrayList ();

				foreach (SciElement elem in  ((SciContainer)GetElementSite ()).Objects)
					if (elem is SciMethod)
						resultList.Add (elem);

				return resultList;
			}
		}
		IEnumerable SciClass.Classes
		{
			get {
				ArrayList resultList = new ArrayList ();

				foreach (SciElement elem in  ((SciContainer)GetElementSite ()).Objects)
					if (elem is SciClass)
						resultList.Add (elem);

				return resultList;
			}
		}
		/// <summary>
		/// Extends entries always come first. Implements entries are added only for classes and
		/// structs, the only kinds for which ImplementsList is not null.
		/// </summary>
		IEnumerable SciClass.Inheritances
		{
			get {
				ArrayList decl = new ArrayList ();

				foreach (SciInheritance inh in  GetElementSite ().ExtendsList.Inheritences)
					decl.Add (inh);

				if ((Kind == SciElementKind.Class) || (Kind == SciElementKind.Struct))
				{
					foreach (SciInheritance inh in  GetElementSite ().ImplementsList.Inheritences)
						decl.Add (inh);
				}

				return decl;
			}
		}
		/// <summary>
		/// Built lazily, with the true flag, only for classes and structs. For every other kind
		/// each read returns null and nothing is cached.
		/// </summary>
		SciInheritanceList SciClass.ImplementsList
		{
			get {
				if (implementsList == null)
				{
					switch (((SciElement)GetElementSite ()).Kind)
					{
						case SciElementKind.Class    :
						case SciElementKind.Struct   :
							implementsList = new ClsInheritanceList (this, true);

							return implementsList;

						default                          :
							return null;
					}
				}
				else
					return implementsList;
			}
		}
		/// <summary>
		/// Built lazily, with the false flag, for every kind.
		/// </summary>
		SciInheritanceList SciClass.ExtendsList
		{
			get {
				if (inheritanceList == null)
				{
					inheritanceList = new ClsInheritanceList (this, false);

					return inheritanceList;
				}
				else
					return inheritanceList;
			}
		}

		/// <summary>
		/// Drops the cached implements list so the next ImplementsList read builds a new one.
		/// </summary>
		internal void SavePreviousQualifiedName ()
		{
			implementsList = null;
		}

		/// <summary>
		/// Drops the cached extends list so the next ExtendsList read builds a new one.
		/// </summary>
		internal void GetCodeElement ()
		{
			inheritanceList = null;
		}

		string SciClass.Namespace
		{
			get {
				// Qualified name of the nearest enclosing namespace, found through
				// ContainingNamespace, which walks up nested classes.
				return ((SciElement)GetElementSite ().ContainingNamespace).QualifiedName;
			}
		}

		IEnumerable SciScope.DeclaredElements
		{
			get {
				return AsContainer ().Objects;
			}
		}
		bool SciScope.IsDeleted
		{
			get {
				// Deleted state is read from the base object rather than from a field of this
				// class.
				return base.SavePreviousQualifiedName ().Deleted;
			}
		}
		void SciScope.VisitReferences (SciReferenceVisitor visitor)
		{
			base.SavePreviousQualifiedName ().VisitReferences (visitor);
		}

		void SciScope.VisitReferences (SciReferenceVisitor visitor, SciElement referencedElement)
		{
			base.SavePreviousQualifiedName ().VisitReferences (visitor, referencedElement);
		}
		internal override void visitReferences (SciReferenceVisitor visitor, bool inDeclarationsOnly)
		{
			// A null visitor visits nothing.
			if (visitor == null)
				return;

			// Inheritances go straight to the visitor. Each member and nested class then recurses
			// with the same inDeclarationsOnly flag.
			foreach (SciInheritance inh in  GetElementSite ().Inheritances)
				visitor (inh);


			foreach (SciMember mem in  GetElementSite ().Members)
				((ClsElement)mem).visitReferences (visitor, inDeclarationsOnly);


			foreach (SciClass cls in  GetElementSite ().Classes)
				((ClsElement)cls).visitReferences (visitor, inDeclarationsOnly);
			// fields are also members
		}

		/// <summary>
		/// A type's statements and expressions are not visited. These four native visit methods do
		/// nothing.
		/// </summary>
		void SciScope.VisitExpressions (SciExpressionVisitor visitor)
		{
		}

		void SciScope.VisitExpressions (SciExpressionVisitor visitor, int expressionKind)
		{
		}

		void SciScope.VisitStatements (SciStatementVisitor visitor)
		{
		}

		void SciScope.VisitStatements (SciStatementVisitor visitor, int statementKind)
		{
		}

		internal virtual SciMethod CreateImplicitConstructor ()
		{
			return new ImplicitConstructor (this);
		}

		/// <summary>
		/// True only for a ClsMethod bound to a non-shared constructor with a non-null, empty
		/// parameter list. A static constructor, or one with a single parameter, gives false.
		/// </summary>
		internal bool IsImplicitConstructorCandidate (SciMethod element)
		{
			if (!(element is ClsMethod))
				return false;

			CodeFunction cf = ( (ClsMethod)element ).GetElementSite ();

			if (cf == null)
				return false;

			if (!vsCMFunction.vsCMFunctionConstructor.Equals ((cf.FunctionKind)) || cf.IsShared)
				return false;

			CodeElements elemList = cf.Parameters;

			if (elemList == null)
				return false;

			return elemList.Count == 0;
		}

		/// <summary>
		/// Maps each code member to its project model object by qualified name. Members without a
		/// qualified name or without a model object are skipped, so the result keeps the code
		/// model's member order.
		/// </summary>
		IEnumerable SciContainer.Objects
		{
			get {
				ArrayList resultList = new ArrayList ();

				foreach (CodeElement elem in Members)
				{
					string qualifiedName = ClsProject.GetQualifiedName (elem);

					if (qualifiedName != null)
					{
						SciObject obj = ((ClsProject)((ClsObject)this).GetElementSite ()).FindElement (qualifiedName);

						if (obj != null)
							resultList.Add (obj);
					}
				}

				return resultList;
			}
		}

		SciObject SciContainer.Paste (SciObject obj, SciObject anchor, bool before)
		{
			// A refused paste returns null. Its reason is in whyLastCanReturnsFalse.
			if (!CanPaste (obj, anchor, before))
				return null;

			ClsElement element;

			// Snippets and class adapters write code themselves and are then looked up in their
			// file. Model objects go through the matching add overload and are then tracked by
			// their own file. An unsupported type returns null.
			if (obj is MemberSnippet)
				element = add ((MemberSnippet)obj);
			else if (obj is VsClassAdapter)
				element = add ((VsClassAdapter)obj);
			else
			{
				if (obj is ClsClass)
					element = add ((ClsClass)obj);
				else if (obj is ClsCompoundMember)
					element = add ((ClsCompoundMember)obj);
				else if (obj is ClsField)
					element = add ((ClsField)obj);
				else if (obj is ClsMethod)
					element = add ((ClsMethod)obj);
				else if (obj is ClsVBNetEvent)
					element = add ((ClsVBNetEvent)obj);
				else
					return null;

				if (element == null)
					return null;

				((ClsFile)((ClsObject)element).AsObject ().ContainingFile).TrackElement (element);
			}

			if (element != null)
			{
				((ClsObject)this).GetElementSite ().FixElementAdd (element);

				foreach (ClsElement child in element.GetCodeElement ())
					((ClsObject)this).GetElementSite ().FixElementAdd (child);

				return element;
			}

			return null;
		}

		/// <summary>
		/// Each false result records its reason in whyLastCanReturnsFalse. An adapter needs only
		/// the same language and a missing declaration override. Other objects must pass the base
		/// check and then the rules for this type's kind.
		/// </summary>
		public override bool CanPaste (SciObject obj, SciObject anchor, bool before)
		{
			if (IsArrival)
			{
				whyLastCanReturnsFalse = "IsArrival == true";
				return false;
			}

			if (obj is SciElementAdapter)
			{
				if (!((SciObject)obj).Language.Equals (((ClsObject)this).AsObject ().Language))
				{
					whyLastCanReturnsFalse = "Pasted SciObject is GenericMember with illegal Language";
					return false;
				}

				SciElementAdapter adapter = (SciElementAdapter)obj;

				if (!adapter.IsDeclarationOverrideMissing)
				{
					whyLastCanReturnsFalse = adapter.GetDeclarationOverride ();
					return false;
				}

				return true;
			}

			if (!base.CanPaste (obj, anchor, before))
				return false;

			// Classes, structs and modules fall through to the general rules below. Delegates
			// accept nothing. Enums accept only fields. Any other kind throws.
			switch (CodeKind ())
			{
				case vsCMElement.vsCMElementClass     :
				case vsCMElement.vsCMElementStruct    :
				case vsCMElement.vsCMElementModule    :
					break;
				case vsCMElement.vsCMElementDelegate  :
					whyLastCanReturnsFalse = "Try to paste SciObject as Delegate member";
					return false;
				case vsCMElement.vsCMElementEnum      :
					if (obj is ClsField)
						return true;

					whyLastCanReturnsFalse = "Try to paste SciObject (not field) as Enum member";
					return false;
				case vsCMElement.vsCMElementInterface :
					// VB interfaces skip the interface-only rules and use the general ones. C#
					// interfaces accept methods, compound members, VB events, and fields whose
					// kind is Event.
					if (((ClsObject)this).AsObject ().Language.Equals ("vbnet"))
						break;

					if (obj is ClsMethod || obj is ClsCompoundMember || obj is ClsVBNetEvent)
						return true;

					if (obj is ClsField && ((ClsElement)obj).Kind == SciElementKind.Event)
						return true;

					whyLastCanReturnsFalse = "Try to paste SciObject (not ClsMethod or ClsCompoundMember) as Interface member";
					return false;
				default                               :
					throw new Exception ("Incorrect the code kind for SciClass :" + CodeKind ().ToString ());
			}

			// Structs reject every destructor. Other kinds reject a second one, such as a
			// destructor pasted into a class that already has one.
			if (CodeKind () == vsCMElement.vsCMElementStruct)
			{
				if (obj is ClsMethod && ((SciElement)obj).Kind == SciElementKind.Destructor)
				{
					whyLastCanReturnsFalse = "Imposible have a destructor in the struct";
					return false;
				}
			}
			else if (obj is ClsMethod && ((ClsMethod)obj).Kind == SciElementKind.Destructor)
			{
				foreach (SciMethod method in GetElementSite ().Methods)
				{
					if (((SciElement)method).Kind == SciElementKind.Destructor)
					{
						whyLastCanReturnsFalse = "Imposible have two destructors";
						return false;
					}
				}
			}

			// After the kind rules, only these model types are accepted.
			if (obj is ClsClass || obj is ClsMethod || obj is ClsField || obj is ClsCompoundMember || obj is ClsVBNetEvent)
				return true;

			whyLastCanReturnsFalse = "The pasted SciObject is not ClsClass, ClsMethod, ClsField or ClsCompoundMember";
			return false;
		}

		public override bool CanSetName (string name)
		{
			// In VB, brackets are removed before the comparison, so "[Foo]" counts as the current
			// name "foo". In both languages a name equal to the current one, ignoring case, is
			// refused.
			if (((ClsObject)this).AsObject ().Language.Equals ("vbnet") && EqualsIgnoreCase (((SciElement)GetElementSite ()).Name, name.Replace ("[", "").Replace ("]", "")))
				return false;

			if (EqualsIgnoreCase (((SciElement)GetElementSite ()).Name, name))
				return false;

			// The name must also pass the type-name check against the parent container and the
			// names of this type's own members.
			if (!ClsUtil.IsSafeTypeName (name, (SciContainer)ParentSciObject, (IEnumerable)ClsUtil.GetMemberNameList (CodeType ())))
				return false;

			return base.CanSetName (name);
		}

		private bool EqualsIgnoreCase (string first, string second)
		{
			// Compares upper-cased forms, so "abc" and "ABC" count as equal.
			return first.ToUpper ().Equals (second.ToUpper ());
		}

		public override SciProperties SciProperties
		{
			get {
				// A new properties object is built on every read.
				return new ClsClassProperties (this);
			}
		}

		public override SciElementKind Kind
		{
			get {
				// Kind always comes from arrivalKind, not from the bound code element.
				return ArrivalKind;
			}
		}

		bool SciElement.CanMoveTo (SciContainer targetContainer, SciObject anchor, bool before)
		{
			// The answer comes from asking the target whether it would accept a copy of this
			// element. A null target, or an element that cannot be cut, gives false.
			if (targetContainer == null)
				return false;

			if (!((ClsObject)this).AsObject ().CanCut ())
				return false;

			SciObject copy = ((ClsObject)this).AsObject ().Copy ();

			return targetContainer.CanPaste (copy, anchor, before);
		}

		SciElement SciElement.MoveTo (SciContainer targetContainer, SciObject anchor, bool before)
		{
			// Moving is copy, delete, paste. First both containers are marked changed and
			// references are told of a rename, all before the copy is taken.
			if (!base.SavePreviousQualifiedName ().CanMoveTo (targetContainer, anchor, before))
				return null;

			((ClsObject)this).GetElementSite ().FixElementChange ((SciElement)targetContainer);
			((ClsObject)this).GetElementSite ().FixElementChange ((SciElement)ParentSciObject);
			((ClsObject)this).GetElementSite ().RefsUpdater.OnBeforeRename (this, false);

			SciObject copy = ((ClsObject)this).AsObject ().Copy ();

			// References were already told, so the delete skips a second notification. The element
			// is then marked deleted before the copy is pasted.
			doDelete (false);
			MarkDeleted ();

			SciObject pasted = targetContainer.Paste (copy, anchor, before);

			// Only a pasted class triggers OnRenamed. The pasted element, or null, is returned.
			if (pasted is SciClass)
				((ClsObject)this).GetElementSite ().RefsUpdater.OnRenamed ((SciClass)pasted);

			return pasted as SciElement;
		}

		SciObject SciObject.Copy ()
		{
			// The adapter returned here is what Paste recognises and sends to add(VsClassAdapter).
			return new VsClassAdapter (this);
		}

		SciScope SciObject.ContainingScope
		{
			get {
				// Prefers an enclosing class, then the innermost namespace declaration from
				// FindNamespaceDeclaration, then the containing file.
				SciScope scope = ParentSciObject as SciClass;

				if (scope == null)
				{
					scope = FindNamespaceDeclaration ();

					if (scope == null)
						scope = ((ClsObject)this).AsObject ().ContainingFile;
				}

				return scope;
			}
		}

		/// <summary>
		/// Attaches the new class to this site and writes a declaration of its kind into this type.
		/// The name goes through getSafeMemberName. The model object is then bound to the code
		/// element that was created. Module and Namespace kinds return null without writing code.
		/// </summary>
		protected virtual ClsElement add (ClsClass clsClass)
		{
			((ClsObject)clsClass).SetElementSite (((ClsObject)this).GetElementSite ());

			string      name;
			CodeElement codeElement;

			switch (clsClass.ArrivalKind)
			{
				case SciElementKind.Class    :
					name        = getSafeMemberName (clsClass.DefaultName);
					codeElement = LanguageFactory.CreateTypeResolver (((ClsObject)this).AsObject ().Language).AddClass (CodeType (), name);
					break;
				case SciElementKind.Delegate :
					ClsDelegate clsDelegate = (ClsDelegate)clsClass;
					name        = getSafeMemberName (clsDelegate.AsObject ());
					codeElement = LanguageFactory.CreateTypeResolver (((ClsObject)this).AsObject ().Language).AddDelegate (CodeType (), name, clsDelegate.GetPreviousQualifiedName ());
					break;
				case SciElementKind.Enum     :
					name        = getSafeMemberName (clsClass.DefaultName);
					codeElement = LanguageFactory.CreateTypeResolver (((ClsObject)this).AsObject ().Language).AddEnum (CodeType (), name);
					break;
				case SciElementKind.Interface:
					name        = getSafeMemberName (clsClass.DefaultName);
					codeElement = LanguageFactory.CreateTypeResolver (((ClsObject)this).AsObject ().Language).AddInterface (CodeType (), name);
					break;
				case SciElementKind.Struct   :
					name        = getSafeMemberName (clsClass.DefaultName);
					codeElement = LanguageFactory.CreateTypeResolver (((ClsObject)this).AsObject ().Language).AddStruct (CodeType (), name);
					break;
				default                          :
					return null;
			}

			clsClass.AssociateWith (((ClsObject)this).GetElementSite (), codeElement);

			return clsClass;
		}

		/// <summary>
		/// VB events are always added as events under a name from getSafeMemberName, whatever this
		/// type's kind.
		/// </summary>
		protected virtual ClsElement add (ClsVBNetEvent clsVBNetEvent)
		{
			((ClsObject)clsVBNetEvent).SetElementSite (((ClsObject)this).GetElementSite ());

			CodeElement codeElement = null;
			string      name        = getSafeMemberName (clsVBNetEvent.AsObject ());

			codeElement = LanguageFactory.CreateTypeResolver (((ClsObject)this).AsObject ().Language).AddEvent (CodeType (), name);

			clsVBNetEvent.AssociateWith (((ClsObject)this).GetElementSite (), codeElement);

			return clsVBNetEvent;
		}

		protected virtual ClsElement add (ClsField clsField)
		{
			((ClsObject)clsField).SetElementSite (((ClsObject)this).GetElementSite ());

			CodeElement codeElement = null;

			// Event-kind fields become events and are allowed only in classes, interfaces and
			// structs; any other kind throws. All other fields become variables.
			if (((ClsElement)clsField).SavePreviousQualifiedName ().Kind == SciElementKind.Event)
			{
				string eventName = getSafeMemberName (clsField.GetElementSite ());

				switch (CodeKind ())
				{
					case vsCMElement.vsCMElementClass     :
					case vsCMElement.vsCMElementInterface :
					case vsCMElement.vsCMElementStruct    :
						break;
					default                               :
						throw new Exception ("Incorrect the code kind for SciClass :" + CodeKind ().ToString ());
				}

				codeElement = LanguageFactory.CreateTypeResolver (((ClsObject)this).AsObject ().Language).AddEvent (CodeType (), eventName);
			}
			else
			{
				string variableName = getSafeMemberName (clsField.GetElementSite ());

				codeElement = LanguageFactory.CreateTypeResolver (((ClsObject)this).AsObject ().Language).AddVariable (CodeType (), variableName);
			}

			clsField.AssociateWith (((ClsObject)this).GetElementSite (), codeElement);

			return clsField;
		}

		protected virtual ClsElement add (ClsCompoundMember clsCompoundMember)
		{
			((ClsObject)clsCompoundMember).SetElementSite (((ClsObject)this).GetElementSite ());

			// The default name depends on the member's kind and then goes through
			// getSafeMemberName.
			string defaultName = GetCompoundMemberDefaultName (clsCompoundMember);
			string name        = getSafeMemberName (defaultName);

			CodeElement codeElement;

			// Indexers go to classes and structs, or to interfaces through their own resolver
			// call. Events become property-style events. Properties go to classes, structs,
			// modules or interfaces. Any other container kind throws.
			if (((ClsElement)clsCompoundMember).SavePreviousQualifiedName ().Kind == SciElementKind.Indexer)
			{
				switch (CodeKind ())
				{
					case vsCMElement.vsCMElementClass     :
					case vsCMElement.vsCMElementStruct    :
						codeElement = LanguageFactory.CreateTypeResolver (((ClsObject)this).AsObject ().Language).AddIndexer (CodeType (), name);
						break;
					case vsCMElement.vsCMElementInterface :
						codeElement = LanguageFactory.CreateTypeResolver (((ClsObject)this).AsObject ().Language).AddIndexerToInterface ((CodeInterface)CodeType (), name);
						break;
					default                               :
						throw new Exception ("Incorrect the code kind for SciClass :" + CodeKind ().ToString ());
				}
			}
			else if (((ClsElement)clsCompoundMember).SavePreviousQualifiedName ().Kind == SciElementKind.Event)
			{
				codeElement = LanguageFactory.CreateTypeResolver (((ClsObject)this).AsObject ().Language).AddEventAsProperty (CodeType (), name);
			}
			else
			{
				switch (CodeKind ())
				{
					case vsCMElement.vsCMElementClass     :
					case vsCMElement.vsCMElementStruct    :
					case vsCMElement.vsCMElementModule    :
						codeElement = LanguageFactory.CreateTypeResolver (((ClsObject)this).AsObject ().Language).AddProperty (CodeType (), name);
						break;
					case vsCMElement.vsCMElementInterface :
						CodeInterface codeInterface = (CodeInterface)CodeType ();
						codeElement = LanguageFactory.CreateTypeResolver (((ClsObject)this).AsObject ().Language).AddPropertyTonterface (codeInterface, name);
						break;
					default                               :
						throw new Exception ("Incorrect the code kind for SciClass :" + CodeKind ().ToString ());
				}
			}

			clsCompoundMember.AssociateWith (((ClsObject)this).GetElementSite (), codeElement);

			return clsCompoundMember;
		}

		/// <summary>
		/// Indexers are always named "this", which getSafeMemberName returns unchanged. Events and
		/// properties use a pending name from NameCash when one is set, otherwise "Event1" or
		/// "Property1". Any other kind throws.
		/// </summary>
		private string GetCompoundMemberDefaultName (ClsCompoundMember member)
		{
			switch (((ClsElement)member).SavePreviousQualifiedName ().Kind)
			{
				case SciElementKind.Indexer :
					return "this";
				case SciElementKind.Event   :
					if (Elrevia.SCI.Ext.NameCash.ExpectedEventName != null)
						return Elrevia.SCI.Ext.NameCash.ExpectedEventName;

					return "Event1";
				case SciElementKind.Property:
					if (Elrevia.SCI.Ext.NameCash.ExpectedPropertyName != null)
						return Elrevia.SCI.Ext.NameCash.ExpectedPropertyName;

					return "Property1";
				default                         :
					throw new Exception ("Unknown ClsCompoundMember kind " + ((ClsElement)member).SavePreviousQualifiedName ().Kind.ToString ());
			}
		}

		protected virtual ClsElement add (ClsMethod clsMethod)
		{
			((ClsObject)clsMethod).SetElementSite (((ClsObject)this).GetElementSite ());

			// The name is computed before the kind check, even though constructors and destructors
			// do not use it.
			string      name = getSafeMemberName (clsMethod.GetPreviousQualifiedName ());
			CodeElement codeElement;

			switch (CodeKind ())
			{
				case vsCMElement.vsCMElementClass     :
				case vsCMElement.vsCMElementStruct    :
				case vsCMElement.vsCMElementModule    :
					vsCMFunction functionKind = clsMethod.SavePreviousQualifiedName ();

					// Constructors and destructors use the ctor calls, with a separate call for
					// structs. Other functions are added by kind and name. Modules are handled
					// like classes. Interfaces use AddFunctionToInterface. Any other kind throws.
					if (functionKind == vsCMFunction.vsCMFunctionConstructor || functionKind == vsCMFunction.vsCMFunctionDestructor)
					{
						if (CodeKind () == vsCMElement.vsCMElementStruct)
							codeElement = LanguageFactory.CreateTypeResolver (((ClsObject)this).AsObject ().Language).AddCtorToStruct (CodeType (), functionKind);
						else
							codeElement = LanguageFactory.CreateTypeResolver (((ClsObject)this).AsObject ().Language).AddCtor (CodeType (), functionKind);
					}
					else
						codeElement = LanguageFactory.CreateTypeResolver (((ClsObject)this).AsObject ().Language).AddFunction (CodeType (), functionKind, name);

					break;
				case vsCMElement.vsCMElementInterface :
					CodeInterface codeInterface     = (CodeInterface)CodeType ();
					vsCMFunction  interfaceFunction = clsMethod.SavePreviousQualifiedName ();

					codeElement = LanguageFactory.CreateTypeResolver (((ClsObject)this).AsObject ().Language).AddFunctionToInterface (codeInterface, interfaceFunction, name);
					break;
				default                               :
					throw new Exception ("Incorrect the code kind for SciClass :" + CodeKind ().ToString ());
			}

			clsMethod.AssociateWith (((ClsObject)this).GetElementSite (), codeElement);

			return clsMethod;
		}

		internal virtual ClsElement add (MemberSnippet member)
		{
			// The snippet writes its own code. The file is then synced and the model element is
			// found by the new code element's qualified name; the result can be null.
			CodeElement codeElement   = member.CreateMember (this);
			ClsFile     file          = (ClsFile)((ClsObject)this).GetElementSite ().FindFile (ClsProject.GetFileName (codeElement.ProjectItem));
			string      qualifiedName = ClsProject.GetQualifiedName (codeElement);

			file.SyncCodeModel (true);

			ClsElement element = file.FindElement (qualifiedName);

			return element;
		}

		internal virtual ClsElement add (VsClassAdapter class_)
		{
			// Unlike a snippet, the adapter's element is looked up in this element's own
			// containing file after a full code model refresh.
			CodeElement codeElement = class_.CreateMemberByKind (this);
			ClsFile     file        = (ClsFile)((ClsObject)this).AsObject ().ContainingFile;

			file.RefreshCodeModel ();

			ClsElement element = file.FindElement (ClsProject.GetQualifiedName (codeElement));

			return element;
		}

		internal vsCMElement CodeKind ()
		{
			// Kind of the bound code element. Every kind check in paste and add reads it.
			return ((ClsObject)this).GetCodeElement ().Kind;
		}

		internal EnvDTE.CodeType CodeType ()
		{
			return (EnvDTE.CodeType)((ClsObject)this).GetCodeElement ();
		}

		internal void SetCodeType (EnvDTE.CodeType codeType)
		{
			CodeElement codeElement = (CodeElement)codeType;

			// Only while IsArrival is set and a non-null element is given is its kind run through
			// the mapping, which throws for non-type kinds. The base binds the element in every
			// case.
			if (IsArrival && codeElement != null)
				ToSciElementKind (codeElement.Kind);

			base.BindCodeElement (codeElement);
		}

		protected virtual IEnumerable Members
		{
			get {
				// Returns an empty enumerable when no type is bound, or when reading the member
				// collection or getting its enumerator throws. The trial GetEnumerator call makes
				// a failing collection fail here, inside the try, and not in the caller's loop.
				if (CodeType () == null)
					return StubEmptyEnumerable.GetInstance;

				try {
					IEnumerable members = CodeType ().Members;
					members.GetEnumerator ();

					return CodeType ().Members;
				} catch {
					return StubEmptyEnumerable.GetInstance;
				}
			}
		}

		internal CodeElement CodeParent ()
		{
			return (CodeElement)CodeType ().Parent;
		}

		/// <summary>
		/// Writes a declaration of this element's kind into namespace cn, using the class writer
		/// for cn's language. Delegates and namespaces throw.
		/// </summary>
		internal virtual CodeElement AddCodeTo (EnvDTE.CodeNamespace cn, string name)
		{
			switch (((SciElement)GetElementSite ()).Kind)
			{
				case SciElementKind.Class    :
					return LanguageFactory.CreateClassWriter (ClsUtil.getLanguage (cn.Language)).AddClass (cn, name);
				case SciElementKind.Enum     :
					return LanguageFactory.CreateClassWriter (ClsUtil.getLanguage (cn.Language)).AddEnum (cn, name);
				case SciElementKind.Interface:
					return LanguageFactory.CreateClassWriter (ClsUtil.getLanguage (cn.Language)).AddInterface (cn, name);
				case SciElementKind.Struct   :
					return LanguageFactory.CreateClassWriter (ClsUtil.getLanguage (cn.Language)).AddStruct (cn, name);
				case SciElementKind.Module   :
					return LanguageFactory.CreateClassWriter (ClsUtil.getLanguage (cn.Language)).AddModule (cn, name);
				default                          :
					throw new Exception ("Incorrect the code kind for SciClass :" + CodeKind ().ToString ());
			}
		}

		/// <summary>
		/// Renames the project item when the file's base name equals the old type name, its "@"
		/// form, or an untitled placeholder. If GetNamespaceName gives "Foo" and GetLastNameSegment
		/// gives ".cs", renaming Foo to Bar sets the item name to "Bar.cs". Any failure of the item
		/// rename is ignored.
		/// </summary>
		private void RenameFileIfMatches (string oldName, string newName)
		{
			ClsFile file = ((SciObject)GetElementSite ()).ContainingFile as ClsFile;

			if (file == null)
				return;

			string fileBaseName  = file.GetNamespaceName ();
			string fileExtension = file.GetLastNameSegment ();
			// Adds "@" when the old name lacks it, so a file named "@Foo" matches the old name
			// "Foo".
			string verbatimName  = !oldName.StartsWith ("@") ? "@" + oldName : oldName;

			if (oldName.Equals (fileBaseName) || verbatimName.Equals (fileBaseName) || IsUntitledName (fileBaseName))
			{
				string newFileName = newName + fileExtension;

				try {
					file.GetProjectItem ().Name = newFileName;
				} catch {
				}
			}
		}

		/// <summary>
		/// True for names such as "Untitled3": the name starts with "Untitled" and ends with a
		/// digit. StartsWith rejects an empty name before the digit test runs.
		/// </summary>
		private bool IsUntitledName (string name)
		{
			return name.StartsWith ("Untitled") && char.IsDigit (name, name.Length - 1);
		}

		internal override SciObject ParentSciObject
		{
			get {
				// A top-level type belongs to the project's root namespace.
				if (IsTopLevel (((ClsObject)this).GetCodeElement ()))
					return ((ClsObject)this).GetElementSite ().RootNamespace;

				// Cuts ".Name" off the qualified name: "N.Outer.Inner" keeps 13 - 5 - 1 = 7
				// characters, giving "N.Outer".
				string parentName = base.SavePreviousQualifiedName ().QualifiedName.Substring (0, base.SavePreviousQualifiedName ().QualifiedName.Length - base.SavePreviousQualifiedName ().Name.Length - 1);

				// A class with that name wins over a namespace. If neither exists, the result is
				// null.
				SciElement parent = ((ClsObject)this).GetElementSite ().FindClass (parentName);

				if (parent != null)
					return parent;

				parent = ((ClsObject)this).GetElementSite ().FindNamespace (parentName);

				return parent;
			}
		}

		/// <summary>
		/// Maps the six type-like code kinds to element kinds and throws for any other kind.
		/// </summary>
		private SciElementKind ToSciElementKind (vsCMElement kind)
		{
			switch (kind)
			{
				case vsCMElement.vsCMElementClass     :
					return SciElementKind.Class;
				case vsCMElement.vsCMElementDelegate  :
					return SciElementKind.Delegate;
				case vsCMElement.vsCMElementEnum      :
					return SciElementKind.Enum;
				case vsCMElement.vsCMElementInterface :
					return SciElementKind.Interface;
				case vsCMElement.vsCMElementStruct    :
					return SciElementKind.Struct;
				case vsCMElement.vsCMElementModule    :
					return SciElementKind.Module;
				default                               :
					throw new Exception ("Incorrect the code kind for SciClass :" + kind.ToString ());
			}
		}

		private bool IsTopLevel (CodeElement codeElement)
		{
			// A full name equal to the short name means there is no enclosing namespace or type.
			return codeElement.FullName.Equals (codeElement.Name);
		}

		protected string getSafeMemberName (string name)
		{
			// "this" passes through unchanged, so indexers keep their keyword name.
			if (name.Equals ("this"))
				return name;

			return ClsUtil.GetSafeMemberName (name, (SciContainer)this);
		}

		/// <summary>
		/// A pending class name from NameCash wins over the kind-based default for every kind.
		/// Delegates and namespaces throw when no pending name is set.
		/// </summary>
		internal virtual string DefaultName
		{
			get {
				if (Elrevia.SCI.Ext.NameCash.ExpectedClassName != null)
					return Elrevia.SCI.Ext.NameCash.ExpectedClassName;

				switch (((SciElement)GetElementSite ()).Kind)
				{
					case SciElementKind.Class    :
						return "Class1";
					case SciElementKind.Enum     :
						return "Enum1";
					case SciElementKind.Interface:
						return "Interface1";
					case SciElementKind.Struct   :
						return "Struct1";
					case SciElementKind.Module   :
						return "Module1";
					default                          :
						throw new Exception ("Incorrect kind for SciClass :" + ((SciElement)GetElementSite ()).Kind);
				}
			}
		}

		/// <summary>
		/// Typed view of this that reaches the explicit SciScope members from the openapi wrappers.
		/// </summary>
		private SciScope AsScope ()
		{
			return this;
		}

		/// <summary>
		/// Typed view of this that reaches the explicit SciContainer members from the openapi
		/// wrappers.
		/// </summary>
		private SciContainer AsContainer ()
		{
			return this;
		}

		/// <summary>
		/// The openapi members below wrap the native enumerables in enumeration adapters or cast
		/// native results to the openapi types. attributes() enumerates Fields.
		/// </summary>
		com.tormera.openapi.sci.@enum.SciInheritanceEnumeration com.tormera.openapi.sci.SciClass.inheritances()
		{
			return new SciInheritanceEnumerationAdapter(GetElementSite().Inheritances);
		}

		com.tormera.openapi.sci.SciNamespace com.tormera.openapi.sci.SciClass.getContainingNamespace ()
		{
			return (com.tormera.openapi.sci.SciNamespace) GetElementSite ().ContainingNamespace;
		}

		com.tormera.openapi.sci.@enum.SciAttributeEnumeration com.tormera.openapi.sci.SciClass.attributes()
		{
			return new SciAttributeEnumerationAdapter(GetElementSite().Fields);
		}

		com.tormera.openapi.sci.SciInheritanceList com.tormera.openapi.sci.SciClass.getImplementsList ()
		{
			return (com.tormera.openapi.sci.SciInheritanceList) GetElementSite ().ImplementsList;
		}

		com.tormera.openapi.sci.SciInheritanceList com.tormera.openapi.sci.SciClass.getExtendsList ()
		{
			return (com.tormera.openapi.sci.SciInheritanceList) GetElementSite ().ExtendsList;
		}

		com.tormera.openapi.sci.SciClass com.tormera.openapi.sci.SciClass.getContainingClass ()
		{
			return (com.tormera.openapi.sci.SciClass) GetElementSite ().ContainingClass;
		}

		com.tormera.openapi.sci.@enum.SciClassEnumeration com.tormera.openapi.sci.SciClass.innerClasses ()
		{
			return new SciClassEnumerationAdapter (GetElementSite ().Classes);
		}

		com.tormera.openapi.sci.@enum.SciOperationEnumeration com.tormera.openapi.sci.SciClass.operations ()
		{
			return new SciOperationEnumerationAdapter (GetElementSite ().Methods);
		}

		com.tormera.openapi.sci.@enum.SciMemberEnumeration com.tormera.openapi.sci.SciClass.members ()
		{
			return new SciMemberEnumerationAdapter (GetElementSite ().Members);
		}

		bool com.tormera.openapi.sci.SciScope.isDeleted ()
		{
			return AsScope ().IsDeleted;
		}

		com.tormera.openapi.sci.@enum.SciElementEnumeration com.tormera.openapi.sci.SciScope.declaredElements()
		{
			return new SciElementEnumerationAdapter(AsScope().DeclaredElements);
		}

		void com.tormera.openapi.sci.SciScope.visitReferences(com.tormera.openapi.sci.visitor.SciReferenceVisitor visitor, com.tormera.openapi.sci.SciElement referencedElement)
		{
			// The openapi visitor is wrapped in a proxy that exposes a native SciReferenceVisitor.
			SciReferenceVisitor referenceVisitor = new ReferenceVisitorProxy(visitor).ReferenceVisitor;
			AsScope().VisitReferences(referenceVisitor, (SciElement)referencedElement);
		}

		void com.tormera.openapi.sci.SciScope.visitReferences(com.tormera.openapi.sci.visitor.SciReferenceVisitor visitor)
		{
			SciReferenceVisitor referenceVisitor = new ReferenceVisitorProxy(visitor).ReferenceVisitor;
			AsScope().VisitReferences(referenceVisitor);
		}

		/// <summary>
		/// Like their native counterparts, the openapi statement and expression visits do nothing.
		/// </summary>
		void com.tormera.openapi.sci.SciScope.visitStatements(com.tormera.openapi.sci.visitor.SciStatementVisitor visitor, int statementKind)
		{
		}

		void com.tormera.openapi.sci.SciScope.visitStatements(com.tormera.openapi.sci.visitor.SciStatementVisitor visitor)
		{
		}

		void com.tormera.openapi.sci.SciScope.visitExpressions(com.tormera.openapi.sci.visitor.SciExpressionVisitor visitor, int expressionKind)
		{
		}

		void com.tormera.openapi.sci.SciScope.visitExpressions(com.tormera.openapi.sci.visitor.SciExpressionVisitor visitor)
		{
		}

		com.tormera.openapi.sci.SciObject com.tormera.openapi.sci.SciContainer.paste(com.tormera.openapi.sci.SciObject @object, com.tormera.openapi.sci.SciObject anchor, bool before)
		{
			return (com.tormera.openapi.sci.SciObject) AsContainer().Paste((SciObject)@object, (SciObject)anchor, before);
		}

		bool com.tormera.openapi.sci.SciContainer.canPaste(com.tormera.openapi.sci.SciObject @object, com.tormera.openapi.sci.SciObject anchor, bool before)
		{
			return AsContainer().CanPaste((SciObject) @object, (SciObject)anchor, before);
		}

		com.tormera.openapi.sci.@enum.SciObjectEnumeration com.tormera.openapi.sci.SciContainer.objects()
		{
			return new SciObjectEnumerationAdapter(AsContainer().Objects);
		}

		/// <summary>
		/// Orders model elements by start offset. A value that is not a SciElement compares equal
		/// to anything.
		/// </summary>
		private class StartOffsetComparer : IComparer
		{
			public int Compare (object x, object y)
			{
				SciElement elem1 = x as SciElement;
				SciElement elem2 = y as SciElement;

				if ((elem1 == null) || (elem2 == null))
					return 0;


				int low1 = ((SciObject)elem1).Positions.StartOffset;
				int low2 = ((SciObject)elem2).Positions.StartOffset;

				if (low1 < low2)
					return -1;
				else if (low1 == low2)
					return 0;
				else
					return 1;
			}
		}

		/// <summary>
		/// Orders code elements by their start text points. A value that is not a CodeElement
		/// compares equal to anything.
		/// </summary>
		private class StartPointComparer : IComparer
		{
			public int Compare (object x, object y)
			{
				CodeElement elem1 = x as CodeElement;
				CodeElement elem2 = y as CodeElement;

				if ((elem1 == null) || (elem2 == null))
					return 0;

				if (elem1.StartPoint.LessThan (elem2.StartPoint))
					return -1;
				else if (elem1.StartPoint.GreaterThan (elem2.StartPoint))
					return 1;
				else
					return 0;
			}
		}

		private partial class ImplicitConstructor : SciMethod, SciMember, SciFunction, SciRoutine, SciElement, SciObject, com.tormera.openapi.sci.SciOperation, com.tormera.openapi.sci.SciMember, com.tormera.openapi.sci.SciFunction, com.tormera.openapi.sci.SciRoutine, com.tormera.openapi.sci.SciElement, com.tormera.openapi.sci.SciObject
		{
			/// <summary>
			/// The class whose parameterless constructor this object stands for. Name, file,
			/// project and scope all come from it.
			/// </summary>
			private SciClass owner;

			internal ImplicitConstructor (SciClass owner)
			{
				this.owner = owner;
			}

			private SciElement getSciElement ()
			{
				return this;
			}

			private SciFunction getSciFunction ()
			{
				return this;
			}

			private SciMember getSciMember ()
			{
				return this;
			}

			private SciObject getSciObject ()
			{
				return this;
			}

			string SciObject.Language
			{
				get {
					// Always "csharp", whatever the owner's language.
					return "csharp";
				}
			}

			SciProject SciObject.Project
			{
				get {
					return ((SciObject)owner).Project;
				}
			}

			SciFile SciObject.ContainingFile
			{
				get {
					return ((SciObject)owner).ContainingFile;
				}
			}

			SciScope SciObject.ContainingScope
			{
				get {
					return owner;
				}
			}

			SciTextPositions SciObject.Positions
			{
				get {
					return new SciTextPositions ();
				}
			}

			string SciObject.GetText ()
			{
				return "";
			}

			bool SciObject.ReadOnly
			{
				get {
					return true;
				}
			}

			SciUserData SciObject.UserData
			{
				get {
					return null;
				}
			}

			SciObject SciObject.Copy ()
			{
				return null;
			}

			SciObject SciObject.Cut ()
			{
				return null;
			}

			bool SciObject.CanCut ()
			{
				return false;
			}

			void SciObject.Delete ()
			{
				return;
			}

			bool SciObject.CanDelete ()
			{
				return false;
			}

			SciObject SciObject.Replace (SciObject newObj)
			{
				return null;
			}

			bool SciObject.CanReplace (SciObject newObj)
			{
				return false;
			}

			string SciElement.QualifiedName
			{
				get {
					// Built from the owner's qualified name plus the constructor name, which is
					// the owner's name. For owner "N.A" that is FullNameFromVerbatimForm("N.A.A",
					// language) + "()".
					return ClsUtil.FullNameFromVerbatimForm (((SciElement)owner).QualifiedName + "." + getSciElement (). Name, ((SciObject)owner).Language) + "()";
				}
			}

			SciElementKind SciElement.Kind
			{
				get {
					return SciElementKind.Constructor;
				}
			}

			string SciElement.Name
			{
				get {
					return ((SciElement)owner).Name;
				}

				// Assignments are ignored, so the name always follows the owner.
				set {
				}
			}

			SciTagList SciElement.TagList
			{
				get {
					return new EmptyTagContainer ();
				}
			}

			SciProperties SciElement.SciProperties
			{
				get {
					// Properties come from the fallback set for methods, not from any code
					// element.
					return ClsMethodProperties.CreateFallback ();
				}
			}

			string SciElement.DeclarationText
			{
				get {
					return "";
				}
			}

			bool SciElement.Deleted
			{
				get {
					return false;
				}
			}

			long SciElement.TimeStamp
			{
				get {
					return 0;
				}
			}

			void SciElement.VisitReferences (SciReferenceVisitor visitor)
			{
			}

			void SciElement.VisitReferences (SciReferenceVisitor visitor, SciElement referencedElement)
			{
			}

			void SciElement.VisitReferences (SciReferenceVisitor visitor, bool inDelarationsOnly)
			{
			}

			bool SciElement.CanSetName (string name)
			{
				return false;
			}

			bool SciElement.CanMoveTo (SciContainer targetContainer, SciObject anchor, bool before)
			{
				return false;
			}

			SciElement SciElement.MoveTo (SciContainer targetContainer, SciObject anchor, bool before)
			{
				return null;
			}

			SciClass SciMember.ContainingClass
			{
				get {
					return owner;
				}
			}

			string SciMember.Signature
			{
				get {
					// The owner's name with empty parentheses: owner "A" gives "A()".
					return getSciElement (). Name + "()";
				}
			}

			SciMemberDefinition SciMember.Definition
			{
				get {
					return null;
				}
			}

			// SciRoutine implementation
			SciCodeBlock SciRoutine.Body
			{
				get {
					return null;
				}

				set {
				}
			}

			bool SciRoutine.CanSetBody (SciCodeBlock block)
			{
				return false;
			}

			// end of SciRoutine

			SciType SciFunction.ReturnType
			{
				get {
					// A new void type tied to the owner is returned on each read, and assignments
					// are ignored.
					return new VoidSciType (owner);
				}

				set {
				}
			}

			SciParameterList SciFunction.ParameterList
			{
				get {
					return new EmptyParameterList ();
				}
			}

			bool SciFunction.StateCorrect
			{
				get {
					return true;
				}
			}

			bool SciFunction.CanSetReturnType (SciType value)
			{
				return false;
			}

			/// <summary>
			/// The openapi members below forward to the native members through the get* helpers and
			/// cast the results to the openapi types.
			/// </summary>
			bool com.tormera.openapi.sci.SciObject.isReadOnly ()
			{
				return getSciObject ().ReadOnly;
			}

			com.tormera.openapi.sci.SciProject com.tormera.openapi.sci.SciObject.getProject ()
			{
				return (com.tormera.openapi.sci.SciProject) getSciObject ().Project;
			}

			com.tormera.openapi.sci.SciFile com.tormera.openapi.sci.SciObject.getContainingFile ()
			{
				return (com.tormera.openapi.sci.SciFile) getSciObject ().ContainingFile;
			}

			object com.tormera.openapi.sci.SciObject.getUserProperty (object key)
			{
				return getSciObject ().UserData[key];
			}

			com.tormera.openapi.sci.SciObject com.tormera.openapi.sci.SciObject.replace (com.tormera.openapi.sci.SciObject newObject)
			{
				return (com.tormera.openapi.sci.SciObject) getSciObject ().Replace((SciObject)newObject);
			}

			com.tormera.openapi.sci.SciScope com.tormera.openapi.sci.SciObject.getContainingScope ()
			{
				return (com.tormera.openapi.sci.SciScope) getSciObject ().ContainingScope;
			}

			bool com.tormera.openapi.sci.SciObject.canDelete ()
			{
				return getSciObject ().CanDelete ();
			}

			void com.tormera.openapi.sci.SciObject.delete ()
			{
				getSciObject ().Delete ();
			}

			void com.tormera.openapi.sci.SciObject.setUserProperty (object key, object value)
			{
				getSciObject ().UserData[key] = value;
			}

			bool com.tormera.openapi.sci.SciObject.canReplace (com.tormera.openapi.sci.SciObject newObject)
			{
				return getSciObject ().CanReplace((SciObject)newObject);
			}

			com.tormera.openapi.sci.SciObject com.tormera.openapi.sci.SciObject.copy ()
			{
				return (com.tormera.openapi.sci.SciObject)getSciObject ().Copy ();
			}

			bool com.tormera.openapi.sci.SciObject.canCut ()
			{
				return getSciObject ().CanCut ();
			}

			com.tormera.openapi.sci.SciTextPositions com.tormera.openapi.sci.SciObject.getPositions ()
			{
				// Native positions are wrapped in JTextPositions for the openapi side.
				return new JTextPositions (getSciObject ().Positions);
			}

			com.tormera.openapi.sci.SciObject com.tormera.openapi.sci.SciObject.cut ()
			{
				return (com.tormera.openapi.sci.SciObject) getSciObject ().Cut ();
			}

			string com.tormera.openapi.sci.SciObject.getText ()
			{
				return getSciObject ().GetText ();
			}

			string com.tormera.openapi.sci.SciObject.getLanguage ()
			{
				return getSciObject ().Language;
			}

			//----------- sciFunction interface implementation
			com.tormera.openapi.sci.SciType com.tormera.openapi.sci.SciFunction.getReturnType ()
			{
				return (com.tormera.openapi.sci.SciType) getSciFunction ().ReturnType;
			}

			void com.tormera.openapi.sci.SciFunction.setReturnType (com.tormera.openapi.sci.SciType type)
			{
				getSciFunction ().ReturnType = (SciType) type;
			}

			bool com.tormera.openapi.sci.SciFunction.canSetReturnType (com.tormera.openapi.sci.SciType type)
			{
				return getSciFunction ().CanSetReturnType((SciType) type);
			}

			com.tormera.openapi.sci.SciParameterList com.tormera.openapi.sci.SciFunction.getParameterList ()
			{
				return (com.tormera.openapi.sci.SciParameterList) getSciFunction ().ParameterList;
			}

			// --------------------- begin of SciRoutine implementation

			com.tormera.openapi.sci.SciCodeBlock com.tormera.openapi.sci.SciRoutine.getBody ()
			{
				return (com.tormera.openapi.sci.SciCodeBlock) ((SciRoutine)getSciFunction ()).Body;
			}

			void com.tormera.openapi.sci.SciRoutine.setBody (com.tormera.openapi.sci.SciCodeBlock body)
			{
				((SciRoutine)getSciFunction ()).Body = (SciCodeBlock)body;
			}

			bool com.tormera.openapi.sci.SciRoutine.canSetBody (com.tormera.openapi.sci.SciCodeBlock body)
			{
				return ((SciRoutine)getSciFunction ()).CanSetBody((SciCodeBlock) body);
			}
			// end of SciRoutine interface

			com.tormera.openapi.sci.SciThrowList com.tormera.openapi.sci.SciFunction.getThrowList ()
			{
				return null;
			}

			/// <summary>
			/// Multi-change brackets do nothing, and isMultiChangeStarted always gives false.
			/// </summary>
			void com.tormera.openapi.sci.SciFunction.startMultiChange ()
			{
			}

			void com.tormera.openapi.sci.SciFunction.finishMultiChange ()
			{
			}

			bool com.tormera.openapi.sci.SciFunction.isMultiChangeStarted ()
			{
				return false;
			}

			bool com.tormera.openapi.sci.SciFunction.isStateCorrect ()
			{
				return getSciFunction ().StateCorrect;
			}

			// ---------------- end of sciFunction interface implementation

			// --------------------------------- start of SciMember interface implementation
			string com.tormera.openapi.sci.SciMember.getSignature ()
			{
				return getSciMember ().Signature;
			}

			com.tormera.openapi.sci.SciMemberDefinition com.tormera.openapi.sci.SciMember.getDefinition ()
			{
				return (com.tormera.openapi.sci.SciMemberDefinition) getSciMember ().Definition;
			}

			com.tormera.openapi.sci.SciClass com.tormera.openapi.sci.SciMember.getContainingClass ()
			{
				return (com.tormera.openapi.sci.SciClass) getSciMember ().ContainingClass;
			}

			// -------------------------------end of SciMember interface
			// ------------------------------- SciElement interface ---------------------------
			bool com.tormera.openapi.sci.SciElement.isDeleted ()
			{
				return getSciElement (). Deleted;
			}

			/// <summary>
			/// Writes through the fallback properties object from SciProperties.
			/// </summary>
			void com.tormera.openapi.sci.SciElement.setProperty (int property, bool value)
			{
				getSciElement ().SciProperties[(SciProperty)property] = value;
			}

			string com.tormera.openapi.sci.SciElement.getName ()
			{
				return getSciElement (). Name;
			}

			long com.tormera.openapi.sci.SciElement.getTimeStamp ()
			{
				return getSciElement (). TimeStamp;
			}

			bool com.tormera.openapi.sci.SciElement.isPropertyWritable (int property)
			{
				// Both this check and hasProperty give false when SciProperties is null.
				return getSciElement ().SciProperties != null && getSciElement ().SciProperties.Writable((SciProperty) property);
			}

			bool com.tormera.openapi.sci.SciElement.hasProperty (int property)
			{
				return getSciElement ().SciProperties != null && getSciElement ().SciProperties[(SciProperty) property];
			}

			void com.tormera.openapi.sci.SciElement.setName (string name)
			{
				getSciElement (). Name = name;
			}

			bool com.tormera.openapi.sci.SciElement.canSetName (string name)
			{
				return getSciElement (). CanSetName (name);
			}

			bool com.tormera.openapi.sci.SciElement.isPropertyReadable (int property)
			{
				return getSciElement (). SciProperties.Readable((SciProperty) property);
			}

			int com.tormera.openapi.sci.SciElement.getKind ()
			{
				return (int) getSciElement (). Kind;
			}

			com.tormera.openapi.sci.SciTagList com.tormera.openapi.sci.SciElement.getTagList ()
			{
				return (com.tormera.openapi.sci.SciTagList) getSciElement (). TagList;
			}

			string com.tormera.openapi.sci.SciElement.getQualifiedName ()
			{
				return getSciElement (). QualifiedName;
			}

			string com.tormera.openapi.sci.SciElement.getDeclarationText ()
			{
				return getSciElement (). DeclarationText;
			}

			bool com.tormera.openapi.sci.SciElement.canSetProperty (int property, bool value)
			{
				return getSciElement ().SciProperties.CanSet((SciProperty) property, value);
			}

			void com.tormera.openapi.sci.SciElement.visitReferences (com.tormera.openapi.sci.visitor.SciReferenceVisitor visitor, bool inDeclarationsOnly)
			{
				SciReferenceVisitor referenceVisitor = new ReferenceVisitorProxy(visitor).ReferenceVisitor;
				getSciElement (). VisitReferences (referenceVisitor, inDeclarationsOnly);
			}

			void com.tormera.openapi.sci.SciElement.visitReferences (com.tormera.openapi.sci.visitor.SciReferenceVisitor visitor, com.tormera.openapi.sci.SciElement referencedElement)
			{
				SciReferenceVisitor referenceVisitor = new ReferenceVisitorProxy(visitor).ReferenceVisitor;
				getSciElement ().VisitReferences (referenceVisitor, (SciElement)referencedElement);
			}

			void com.tormera.openapi.sci.SciElement.visitReferences (com.tormera.openapi.sci.visitor.SciReferenceVisitor visitor)
			{
				SciReferenceVisitor referenceVisitor = new ReferenceVisitorProxy(visitor).ReferenceVisitor;
				getSciElement (). VisitReferences (referenceVisitor);
			}

			/// <summary>
			/// No modifiers are reported.
			/// </summary>
			int [] com.tormera.openapi.sci.SciElement.getModifiers (bool declaredOnly)
			{
				return null;
			}

			bool com.tormera.openapi.sci.SciElement.canChangeName ()
			{
				return false;
			}
			/// <summary>
			/// Visitors get no callback, and null comes back.
			/// </summary>
			object com.tormera.openapi.sci.SciElement.accept (com.tormera.openapi.sci.visitor.SciElementVisitor visitor)
			{
				return null;
			}
		}	  // class ImplicitConstructor ends
	}
}
