/*
 * Reads, rewrites and resolves the Implements clause on the first line of a VB.NET member's source
 * through EnvDTE edit points. GetText and SetImplementsCore each read the member's text, normalize
 * newlines and strip comments. They then search case-insensitively for " implements " only before
 * the first newline. Parse splits the clause at its last dot. ReferencedClass matches the
 * interface part against the containing class's implements list, and QualifiedRangeElem finds the
 * named member there. Two nested reference classes expose the member and the interface as
 * references whose setters rebuild the clause text. ImplementsFileUpdater applies them across a
 * project when an interface member is renamed.
 */
using System;
using System.Collections;
using EnvDTE;
using Elrevia.SCI;
using Elrevia.SCI.VS;


/// <summary>
/// This implementation of SciInterfaceMemberList represents the "implements" relation 
/// in VB.NET elements.
/// </summary>
internal class VbImplementsList : SciInterfaceMemberList, SciContainer
{
	/// <summary>
	/// The VB member whose first line holds the clause. Every read and edit goes through its code
	/// element.
	/// </summary>
	private ClsElement _owner;

	internal VbImplementsList(ClsElement clsElement)
	{
		_owner = clsElement;
	}

	/// <summary>
	/// Casts to the interface so the explicit SciInterfaceMemberList members, such as GetText and
	/// the locator-wrapped SetText, can be called from inside the class.
	/// </summary>
	private SciInterfaceMemberList List {
		get {
			return this;
		}
	}

	/// <summary>
	/// Returns false, with both outputs null, when the clause has no dot. For "[Ns].IBar.Foo" the
	/// last dot gives memberName "Foo", and interfaceName becomes "Ns.IBar" once brackets and
	/// spaces are removed.
	/// </summary>
	private bool Parse(out string interfaceName, out string memberName)
	{
		memberName = null;
		interfaceName = null;
		string text = List.GetText();
		int dotPos = text.LastIndexOf('.');
		if (dotPos < 0)
			return false;
		memberName = text.Substring(dotPos + 1);
		interfaceName = text.Substring(0, dotPos);
		interfaceName = interfaceName.Replace("[", "");
		interfaceName = interfaceName.Replace("]", "");
		interfaceName = interfaceName.Replace(" ", "");
		return true;
	}

	/// <summary>
	/// Re-reads the clause on every access. It returns the first interface in the containing
	/// class's implements list whose qualified name ends with the parsed interface text, or null
	/// when parsing fails or nothing matches.
	/// </summary>
	SciClass ReferencedClass {
		get {
			string memberName, referencedInterface;
			if (!Parse(out referencedInterface, out memberName))
				return null;

			// Assumes the owner is a member, so its containing class supplies the implements list
			// to search.
			SciClass owner = ((SciMember) _owner).ContainingClass;
			foreach (SciInheritance siInterfaces in owner.ImplementsList.Inheritences) 
			{
				SciReference reference = (SciReference) siInterfaces;
				if (MatchesInterfaceName((SciClass) reference.ReferencedElement, referencedInterface)) 
				{
					return (SciClass) reference.ReferencedElement;
				}
			}
			return null;
		}
	}

	/// <summary>
	/// Resolves the member named after the last dot inside the interface found by ReferencedClass.
	/// Fields match by name alone; functions must also match parameter types through Compare. Any
	/// other owner kind yields null.
	/// </summary>
	SciMember QualifiedRangeElem {
		get {
			SciClass owner = ReferencedClass;
			if(owner == null)
				return null;
				
			string memberName,referencedInterface;
			if (!Parse(out referencedInterface, out memberName))
				return null;
				
			if (_owner is SciField) 
			{
				foreach (SciMember sfMember in owner.Members) 
				{
					if (sfMember is SciField && memberName.Equals(sfMember.Name))
						return (SciMember) sfMember;
				}
			} 
			else if (_owner is SciFunction) 
			{
				foreach (SciMember sfMember in owner.Members) 
				{
					if (sfMember is SciFunction 
						&& memberName.Equals(sfMember.Name)
						&& Compare((SciFunction) sfMember, (SciFunction) _owner)) 
					{
						return (SciMember) sfMember;
					}
				}
			}
			return null;
		}
	}

	/// <summary>
	/// Walks both parameter lists in step. A list that runs out first makes the result false, and
	/// two empty lists match. For example, (Integer, String) against (Integer) fails when the
	/// second list has no second item. Types are compared by canonical text.
	/// </summary>
	private bool Compare(SciFunction first, SciFunction second)
	{
		IEnumerator firstParams = first.ParameterList.Parameters.GetEnumerator();
		IEnumerator secondParams = second.ParameterList.Parameters.GetEnumerator();
		while (true) 
		{
			if (firstParams.MoveNext()) 
			{
				if (!secondParams.MoveNext())
					return false;
			} 
			else 
			{
				return !secondParams.MoveNext();
			}
			SciParameter firstParam = (SciParameter) firstParams.Current;
			SciParameter secondParam = (SciParameter) secondParams.Current;
			if (!((SciVariable) firstParam).Type.GetCanonicalText().Equals(((SciVariable) secondParam).Type.GetCanonicalText()))
				return false;
		}
	}

	/// <summary>
	/// This is a suffix test on the whole qualified name, so "IBar" matches "Ns.IBar" and any other
	/// qualified name ending in those letters.
	/// </summary>
	private bool MatchesInterfaceName(SciClass cls, string interfaceName)
	{
		if (cls.QualifiedName.EndsWith(interfaceName))
			return true;
		return false;
	}

	/// <summary>
	/// A new reference object on each access. Its referenced element is the implemented member, and
	/// setting its text replaces only the member part of the clause.
	/// </summary>
	internal SciReference ClassReference {
		get {
			return new ImplementsClassReference(this);
		}
	}

	/// <summary>
	/// A new reference object on each access. Its referenced element is the interface, and setting
	/// it replaces only the interface part of the clause.
	/// </summary>
	internal SciReference MemberReference {
		get {
			return new ImplementsMemberReference(this);
		}
	}

	/// <summary>
	/// Edits without the locator and FixElementChange steps that the interface SetText adds. The
	/// finally block ensures the suppression counter raised by BeginEdit is lowered even if the
	/// edit throws.
	/// </summary>
	void SetText(string text) 
	{
		EditSuppression.BeginEdit(((Elrevia.SCI.VS.ClsObject)_owner).GetCodeElement().ProjectItem);
			
		try 
		{
			SetImplementsCore(text);
		} 
		finally 
		{
			EditSuppression.Resume();
		}
	}

	/// <summary>
	/// Offsets are computed on the newline-normalized, comment-stripped text and applied by moving
	/// right from the element's start point. For "Sub Foo() Implements IBar.Foo", kImplPos is 9 and
	/// kLinePos is the line length.
	/// </summary>
	void SetImplementsCore(string value) 
	{
		TextPoint ptlStart = ((Elrevia.SCI.VS.ClsObject)_owner).GetCodeElement().StartPoint;
		TextPoint ptlEnd = ((Elrevia.SCI.VS.ClsObject)_owner).GetCodeElement().EndPoint;
		EditPoint epl = ptlStart.CreateEditPoint();
		string text = epl.GetText(ptlEnd);
		string nkText = VbCodeText.StripComments(SourceCodeHelper.NormalizeNewlines(text));

		int kLinePos = nkText.IndexOf('\n');
		if (kLinePos < 0) kLinePos = nkText.Length;
		int kImplPos = nkText.ToLower().IndexOf(" implements ");
		// An " implements " found after the first newline belongs to the body, so it counts as no
		// clause.
		if (kImplPos < 0 || kImplPos > kLinePos) 
		{
			// no "implements"
			EditPoint ep = ptlStart.CreateEditPoint();
			ep.CharRight(kLinePos);
			// An empty value with no existing clause leaves the text untouched.
			if (!value.Equals(string.Empty))
				ep.Insert(" implements " + value);
		} 
		else if (value.Equals(string.Empty)) 
		{
			// remove "implements"
			EditPoint ep = ptlStart.CreateEditPoint();
			ep.CharRight(kImplPos);
			// Replaces everything from the space before "implements" to the end of the line with
			// the empty string. This removes the whole clause.
			ep.ReplaceText((kLinePos - kImplPos), value, 0);
		} 
		else 
		{
			// replace member
			kImplPos = kImplPos + " implements ".Length;
			EditPoint ep = ptlStart.CreateEditPoint();
			ep.CharRight(kImplPos);
			ep.ReplaceText((kLinePos - kImplPos), value, 0);
		}
	}

	# region Implement interface SciInterfaceMemberList

	/// <summary>
	/// No specifiers are enumerated; callers receive null.
	/// </summary>
	IEnumerable SciInterfaceMemberList.InterfaceMemeberSpecifiers {
		get {
			return null;
		}
	}

	/// <summary>
	/// The ElementLocator is built from the owner before the text changes and applied after it. The
	/// element site is then told about the change, so this ordering must be kept.
	/// </summary>
	void SciInterfaceMemberList.SetText(string value) 
	{
		ClsElement.ElementLocator prOrder = new ClsElement.ElementLocator(_owner);
		SetText(value);
		prOrder.doSetLastCodeElement();
		((Elrevia.SCI.VS.ClsObject)_owner).GetElementSite().FixElementChange(_owner);
	}

	/// <summary>
	/// Uses the same first-line search as SetImplementsCore and returns the text between "
	/// implements " and the end of the line. For "Sub Foo() Implements IBar.Foo" this is
	/// "IBar.Foo"; with no clause it is an empty string.
	/// </summary>
	string SciInterfaceMemberList.GetText() 
	{
		TextPoint ptlStart = ((Elrevia.SCI.VS.ClsObject)_owner).GetCodeElement().StartPoint;
		TextPoint ptlEnd = ((Elrevia.SCI.VS.ClsObject)_owner).GetCodeElement().EndPoint;
		EditPoint eplCopy = ptlStart.CreateEditPoint();
		string text = eplCopy.GetText(ptlEnd);
		string nkText = VbCodeText.StripComments(SourceCodeHelper.NormalizeNewlines(text));
		int kLinePos = nkText.IndexOf('\n');
		if (kLinePos < 0) kLinePos = nkText.Length;
		int kImplPos = nkText.ToLower().IndexOf(" implements ");
		if (kImplPos < 0 || kImplPos > kLinePos) return string.Empty;
		kImplPos = kImplPos + " implements ".Length;
		return nkText.Substring(kImplPos, (kLinePos - kImplPos));
	}

	bool SciInterfaceMemberList.CanSetText(string text) 
	{
		return true;
	}

	/// <summary>
	/// The list holds no pastable children, so paste is always refused and Objects returns null.
	/// </summary>
	bool SciContainer.CanPaste(SciObject obj, SciObject anchor, bool before) 
	{
		return false;
	}

	SciObject SciContainer.Paste(SciObject obj, SciObject anchor, bool before) 
	{
		return null;
	}

	IEnumerable SciContainer.Objects {
		get {
			return null;
		}
	}

	#endregion

	/// <summary>
	/// Adapts a reference to both the SciReference and SciObject interface families. Most object
	/// operations throw NotSupportedException, ReadOnly is true, and Owner, Language and UserData
	/// are null. The lower-case methods forward through the Obj and Ref casts, so they behave
	/// exactly like their counterparts.
	/// </summary>
	private abstract class ReferenceBase : SciReference, SciObject, com.tormera.openapi.sci.SciReference, com.tormera.openapi.sci.SciObject
	{
		protected abstract SciElement GetReferencedElement();

		protected abstract void SetReferencedElement(SciElement value);

		private SciObject Obj { get { return this; } }

		private SciReference Ref { get { return this; } }

		/// <summary>
		/// Does nothing by default. Subclasses that can rewrite the clause override it.
		/// </summary>
		protected virtual void SetText(string value) 
		{
		}

		# region Implement interface SciReference

		SciElement SciReference.ReferencedElement {
			get {
				return GetReferencedElement();
			}

			set {
				SetReferencedElement(value);
			}
		}

		bool SciReference.CanSetReferencedElement(SciElement element) {
			return true;
		}

		/// <summary>
		/// Reading always yields null. Writing still reaches SetText even though
		/// CanSetReferenceText reports false.
		/// </summary>
		string SciReference.ReferenceText {
			get {
				return null;
			}

			set {
				SetText(value);
			}
		}

		bool SciReference.CanSetReferenceText(string text) {
			return false;
		}

		SciObject SciReference.Owner {
			get {
				return null;
			}
		}

		#endregion

		# region Implement interface SciObject

		string SciObject.Language {
			get {
				return null;
			}
		}

		SciProject SciObject.Project {
			get {
				throw new NotSupportedException("SciTag should be pasted");
			}
		}

		SciFile SciObject.ContainingFile {
			get {
				throw new NotSupportedException("SciTag should be pasted");
			}
		}

		SciScope SciObject.ContainingScope {
			get {
				throw new NotSupportedException("SciTag should be pasted");
			}
		}

		SciTextPositions SciObject.Positions {
			get {
				throw new NotSupportedException("SciTag should be pasted");
			}
		}

		string SciObject.GetText() {
			throw new NotSupportedException("SciTag should be pasted");
		}

		bool SciObject.ReadOnly {
			get {
				return true;
			}
		}

		SciUserData SciObject.UserData {
			get {
				return null;
			}
		}

		SciObject SciObject.Copy() {
			throw new NotSupportedException("SciTag should be pasted");
		}

		SciObject SciObject.Cut() {
			throw new NotSupportedException("SciTag should be pasted");
		}

		bool SciObject.CanCut() {
			throw new NotSupportedException("SciTag should be pasted");
		}

		void SciObject.Delete() {
			throw new NotSupportedException("SciTag should be pasted");
		}

		bool SciObject.CanDelete() {
			throw new NotSupportedException("SciTag should be pasted");
		}

		SciObject SciObject.Replace(SciObject newObj) {
			throw new NotSupportedException("SciTag should be pasted");
		}

		bool SciObject.CanReplace(SciObject newObj) {
			throw new NotSupportedException("SciTag should be pasted");
		}

		#endregion

		// interface com.tormera.openapi.sci.SciReference

		com.tormera.openapi.sci.SciElement com.tormera.openapi.sci.SciReference.getReferencedElement() {
			return (com.tormera.openapi.sci.SciElement) Ref.ReferencedElement;
		}

		void com.tormera.openapi.sci.SciReference.setReferencedElement(com.tormera.openapi.sci.SciElement element) {
			Ref.ReferencedElement = (SciElement) element;
		}

		bool com.tormera.openapi.sci.SciReference.canSetReferencedElement(com.tormera.openapi.sci.SciElement element) {
			return Ref.CanSetReferencedElement((SciElement) element);
		}

		string com.tormera.openapi.sci.SciReference.getReferenceText() {
			return Ref.ReferenceText;
		}

		void com.tormera.openapi.sci.SciReference.setReferenceText(string text) {
			Ref.ReferenceText = text;
		}

		bool com.tormera.openapi.sci.SciReference.canSetReferenceText(string text) {
			return Ref.CanSetReferenceText(text);
		}

		com.tormera.openapi.sci.SciObject com.tormera.openapi.sci.SciReference.getOwner() {
			return (com.tormera.openapi.sci.SciObject) Ref.Owner;
		}

		// interface com.tormera.openapi.sci.SciObject

		bool com.tormera.openapi.sci.SciObject.isReadOnly() {
			return Obj.ReadOnly;
		}

		com.tormera.openapi.sci.SciProject com.tormera.openapi.sci.SciObject.getProject() {
			return (com.tormera.openapi.sci.SciProject) Obj.Project;
		}

		com.tormera.openapi.sci.SciFile com.tormera.openapi.sci.SciObject.getContainingFile() {
			return (com.tormera.openapi.sci.SciFile) Obj.ContainingFile;
		}

		object com.tormera.openapi.sci.SciObject.getUserProperty(object key) {
			return Obj.UserData[key];
		}

		com.tormera.openapi.sci.SciObject com.tormera.openapi.sci.SciObject.replace(com.tormera.openapi.sci.SciObject newObject) {
			return (com.tormera.openapi.sci.SciObject) Obj.Replace((SciObject) newObject);
		}

		com.tormera.openapi.sci.SciScope com.tormera.openapi.sci.SciObject.getContainingScope() {
			return (com.tormera.openapi.sci.SciScope) Obj.ContainingScope;
		}

		bool com.tormera.openapi.sci.SciObject.canDelete() {
			return Obj.CanDelete();
		}

		void com.tormera.openapi.sci.SciObject.delete() {
			Obj.Delete();
		}

		void com.tormera.openapi.sci.SciObject.setUserProperty(object key, object value) {
			Obj.UserData[key] = value;
		}

		bool com.tormera.openapi.sci.SciObject.canReplace(com.tormera.openapi.sci.SciObject newObject) {
			return Obj.CanReplace((SciObject) newObject);
		}

		com.tormera.openapi.sci.SciObject com.tormera.openapi.sci.SciObject.copy() {
			return (com.tormera.openapi.sci.SciObject) Obj.Copy();
		}

		bool com.tormera.openapi.sci.SciObject.canCut() {
			return Obj.CanCut();
		}

		com.tormera.openapi.sci.SciTextPositions com.tormera.openapi.sci.SciObject.getPositions() {
			return new JTextPositions(Obj.Positions);
		}

		com.tormera.openapi.sci.SciObject com.tormera.openapi.sci.SciObject.cut() {
			return (com.tormera.openapi.sci.SciObject) Obj.Cut();
		}

		string com.tormera.openapi.sci.SciObject.getText() {
			return Obj.GetText();
		}

		string com.tormera.openapi.sci.SciObject.getLanguage() {
			return Obj.Language;
		}
	}

	private class ImplementsClassReference : ReferenceBase
	{
		private VbImplementsList _cnList;

		internal ImplementsClassReference(VbImplementsList list)
		{
			_cnList = list;
		}

		protected override SciElement GetReferencedElement()
		{
			return _cnList.QualifiedRangeElem;
		}

		/// <summary>
		/// Keeps the interface part and swaps in the new member name. For "IBar.Foo" and value
		/// "Bar" the clause becomes "IBar.Bar" in the owner language's verbatim form. When the
		/// clause has no dot, nothing is written.
		/// </summary>
		protected override void SetText(string value)
		{
			string referencedInterface, memberName;
			if (!_cnList.Parse(out referencedInterface, out memberName))
				return;

			memberName = value;

			string language = ((ClsObject)_cnList._owner).AsObject().Language;
			string newMember = ClsUtil.QualifiedNameToVerbatimForm(referencedInterface + '.' + memberName, language);
			// Calls the private SetText directly, so the locator and element-site steps of the
			// interface SetText are not run here.
			_cnList.SetText(newMember);
		}

		protected override void SetReferencedElement(SciElement value)
		{
			SetText(value.Name);
		}
	}

	private class ImplementsMemberReference : ReferenceBase
	{
		private VbImplementsList _cnList;

		internal ImplementsMemberReference(VbImplementsList list)
		{
			_cnList = list;
		}

		protected override SciElement GetReferencedElement()
		{
			return _cnList.ReferencedClass;
		}

		/// <summary>
		/// Keeps the member part and replaces the interface with the given class's name, scoped
		/// relative to the owner's containing class. The result is written through the interface
		/// SetText.
		/// </summary>
		protected override void SetReferencedElement(SciElement value)
		{
			string refInterface, memberName, newInterface;
			if (!_cnList.Parse(out refInterface, out memberName))
				return;
				
			refInterface = ClsUtil.GetScopedName((SciClass) value, (SciScope) ((SciMember) _cnList._owner).ContainingClass);
			string language = ((ClsObject)_cnList._owner).AsObject().Language;
			newInterface = ClsUtil.QualifiedNameToVerbatimForm(refInterface + '.' + memberName, language);
			_cnList.List.SetText(newInterface);
		}
	}

	/// <summary>
	/// Rewrites Implements clauses that point at a renamed interface member, then reloads the files
	/// that changed. Create edits the text at once, and UpdateFiles must be called afterwards to
	/// refresh the elements of each touched file.
	/// </summary>
	internal class ImplementsFileUpdater
	{
		private Hashtable _files = null;
		private bool _foundone = false;

		private ImplementsFileUpdater()
		{
			_files = new Hashtable();
		}

		internal static ImplementsFileUpdater Create(SciMember renamedElement, string newName) 
		{
			ImplementsFileUpdater returnValue = new ImplementsFileUpdater();
			// Only members of interfaces in VB.NET projects are handled. In every other case the
			// updater returns with _foundone false, and UpdateFiles does nothing.
			if (renamedElement.ContainingClass.Kind == SciElementKind.Interface && renamedElement.Language.Equals("vbnet")) 
			{
				returnValue._foundone = true;
				SciVBNetHelper helper = (SciVBNetHelper) renamedElement.Project.GetLanguageHelper();
				returnValue._files = new Hashtable();
				foreach (SciElement _disp in ((ClsElement) (object) renamedElement.Project.RootNamespace).GetCodeElement()) 
				{
					if (_disp is SciMember) 
					{
						VbImplementsList memberList = helper.GetInterfaceMemberList((SciMember) _disp) as VbImplementsList;
						if (memberList != null) 
						{
							SciReference reference = memberList.ClassReference;
							// The class reference resolves to the implemented member, so this
							// compares by identity against the renamed member itself.
							if ((object) reference.ReferencedElement == (object) renamedElement) 
							{
								// The file is captured before the clause text is rewritten on the
								// next line.
								SciFile file = _disp.ContainingFile;
								reference.ReferenceText = newName;
								// Keyed by qualified name, so a file with several matching clauses
								// is reloaded only once.
								returnValue._files[file.QualifiedName] = file;
							}
						}
					}

				}	
			}
			return returnValue;
		}

		internal void UpdateFiles() 
		{
			if (_foundone) 
			{
				foreach (ClsFile value in _files.Values) 
				{
					value.ReloadElements(false);
				}
			}
		}
	}
}
