/*
 * Answers language-service queries for elements read from DCU units, through one shared helper
 * object reached via Instance. The Elrevia.SCI interfaces are implemented directly, many with
 * fixed answers such as null, false, 0 or DelphiFileKind.Unkn. A few members compute something:
 * they read a DcuFile's name, trim a qualified name to its last segment, compare names with the
 * Delphi project comparer, or take an expression from a DcuType. The com.elrevia.tg.sci interfaces
 * are served by wrappers that cast their arguments to Elrevia.SCI types, call the matching member,
 * and then cast the result back or wrap a returned sequence in an enumeration adapter. The only
 * shared state is the lazily created instance, and calls need no set order.
 */
using System;
using System.Collections;
using Elrevia.SCI.Impl.JSciEnum;

namespace Elrevia.SCI.Impl.Delphi.DCU
{

	///<summary>
	///Helper for DCU delphi elements. 
	///The DCU delphi elements are ghost elements.   They have only the static part,
	///SCI is only for referencing the elements.
	/// <para>
	///This helper is a singleton.
	///</para>
	///</summary>
	internal class DcuLanguageHelper : SciDelphiHelper, SciLanguageHelper, com.elrevia.tg.sci.SciDelphiHelper, com.elrevia.tg.sci.SciNetHelper, com.elrevia.tg.sci.SciLanguageHelper
	{
		/// <summary>
		/// Set on the first read of Instance and never reset in this class, so every later caller
		/// receives that same object.
		/// </summary>
		private static DcuLanguageHelper instance;
		/// <summary>
		/// Private, so Instance is the only way to obtain a helper; the class has no instance
		/// fields, so all behaviour is the same whichever caller holds it.
		/// </summary>
		private DcuLanguageHelper()
		{
		}

		///<summary>
		/// Gets the instance of the singleton <c>DcuLanguageHelper</c>.
		/// </summary>
		public static DcuLanguageHelper Instance
		{
			get
			{
				// Lazy creation: the first read builds the helper and stores it, and each later
				// read skips construction and returns the stored object.
				if (instance == null)
					instance = new DcuLanguageHelper();
				return instance;
			}
		}



		#region SciDelphiHelper Members

		/// <summary>
		/// Returns null for any input, so a caller that enumerates the result has to test for null
		/// first, because foreach over a null IEnumerable throws.
		/// </summary>
		public System.Collections.IEnumerable GetDeletePositionsForLocalVars(System.Collections.IEnumerable localvars, bool keep_first_varsect)
		{
			return null;
		}

		public System.Collections.IEnumerable GetNamespacesClauseList(Elrevia.SCI.SciFile file)
		{
			return null;
		}

		public Elrevia.SCI.SciFile GetMainSourceFile(Elrevia.SCI.SciProject proj)
		{
			return null;
		}

		/// <summary>
		/// Every file, a DcuFile included, is reported with the same kind, whatever it holds.
		/// </summary>
		public Elrevia.SCI.DelphiFileKind GetFileKind(Elrevia.SCI.SciFile file)
		{
			return DelphiFileKind.Unkn;
		}

		public string GetFileNamespace(Elrevia.SCI.SciFile f)
		{
			return null;
		}

		/// <summary>
		/// Has no body, so the requested policy is not recorded anywhere; the Java-style
		/// setAccessorsPastePolicy, which routes here, has no effect either.
		/// </summary>
		void SciDelphiHelper.SetAccessorsPastePolicy(SciCompoundMember property, String propName, bool val)
		{
		}

		public SciMember GetAccessorMember(SciAccessor acc)
		{
			return null;
		}

		SciAccessor SciDelphiHelper.SetAccessorMember(SciCompoundMember property, SciElementKind accessorKind, SciMember accessorMember)
		{
			return null;
		}

		/// <summary>
		/// The argument is never read, so the answer is true for any element, null included; the
		/// Java-style isFromInterface passes on this same value.
		/// </summary>
		public bool IsFromInterface(Elrevia.SCI.SciElement cl)
		{
			return true;
		}

		/// <summary>
		/// Always 0, whatever block is given.
		/// </summary>
		public int GetVarPastePosition(Elrevia.SCI.SciCodeBlock blk)
		{
			return 0;
		}

		/// <summary>
		/// Only a DcuFile yields a unit name, and its name field is returned as stored. Any other
		/// SciFile gives null, and so does a null argument, because the is test fails on null.
		/// </summary>
		public string GetUnitName(Elrevia.SCI.SciFile file)
		{
			if (file is DcuFile)
				return ((DcuFile)file).name;
			return null;
		}

		/// <summary>
		/// No project is treated as a Delphi .NET project here, and the Java-style isDelphiDotNet
		/// returns the same false.
		/// </summary>
		public bool IsDelphiDotNet(SciProject proj)
		{
			return false;
		}

		public string GetQualifiedTypeText(Elrevia.SCI.SciType type, System.String replace_element)
		{
			return null;
		}

		public Elrevia.SCI.SciElement ResolveType(String name, Elrevia.SCI.SciScope scope)
		{
			return null;
		}

		public bool IsOfObject(Elrevia.SCI.SciDelegate deleg)
		{
			return false;
		}


		public System.String GetNewUnitPostfix(Elrevia.SCI.SciProject proj)
		{
			return null;
		}

		public void EnsureForward(Elrevia.SCI.SciObject anchor, Elrevia.SCI.SciClass needed)
		{
		}

		public bool IsInlineType(Elrevia.SCI.SciReference sciRef)
		{
			return false;
		}

		void SciDelphiHelper.EnsureImport(Elrevia.SCI.SciElement refElement, Elrevia.SCI.SciElement element)
		{
		}

		void SciDelphiHelper.EnsureForward(Elrevia.SCI.SciElement refElement, Elrevia.SCI.SciElement element)
		{
		}

		/// <summary>
		/// The equality rule is the one supplied by DelphiProject: the comparer delegate it returns
		/// is invoked with both names, so this helper matches names exactly as the Delphi project
		/// does.
		/// </summary>
		bool SciDelphiHelper.NameEqual(string n1, string n2)
		{
			return DelphiProject.GetNameComparer()(n1, n2);
		}
		#endregion


		#region SciLanguageHelper Members

		/// <summary>
		/// Explicit interface members cannot be called through this directly. This property gives
		/// the class a SciLanguageHelper-typed view of itself, so the Java-style wrappers below can
		/// reach those members.
		/// </summary>
		private SciLanguageHelper AsSciLanguageHelper
		{
			get { return this; }
		}

		String SciLanguageHelper.GetProperty(SciElement element, String key)
		{
			return null;
		}

		SciType SciLanguageHelper.MakePointerType(SciType type)
		{
			return null;
		}

		SciType SciLanguageHelper.GetDefaultType(SciProject project)
		{
			return null;
		}

		SciExpressionList SciLanguageHelper.GetConstructorInitializerList(SciMethod constructor)
		{
			return null;
		}


		void SciLanguageHelper.PackageContextChanged(SciNamespace Package, string oldName)
		{
		}

		/// <summary>
		/// Both overloads answer false, so no type name or SciType counts as primitive for DCU
		/// elements.
		/// </summary>
		bool SciLanguageHelper.IsPrimitiveType(string type)
		{
			return false;
		}

		bool SciLanguageHelper.IsPrimitiveType(SciType type)
		{
			return false;
		}

		/// <summary>
		/// The qualified name is returned unchanged, so for DCU elements the presentable form and
		/// the qualified form are the same text.
		/// </summary>
		string SciLanguageHelper.ConvertMemberQualifiedNameToPresentableForm(string qualifiedName)
		{
			return qualifiedName;
		}

		Elrevia.SCI.SciAttributeSection SciLanguageHelper.GetAttributeSection(Elrevia.SCI.SciObject anchor, bool before)
		{
			return null;
		}

		void SciLanguageHelper.ProcessPackageRename(Elrevia.SCI.SciNamespace Package, string oldName)
		{
		}

		String SciLanguageHelper.InqurePasteName(SciClass sciClass, SciMember sciMember)
		{
			return null;
		}

		IEnumerable SciLanguageHelper.GetDirectiveList(SciScope scope)
		{
			return null;
		}

		/// <summary>
		/// Keeps only the text after the last dot. For "Unit1.Sub.TFoo", LastIndexOf gives 9 and
		/// Substring(10) yields "TFoo". A name without a dot comes back whole, null gives null, and
		/// a trailing dot, as in "A.", gives an empty string.
		/// </summary>
		string SciLanguageHelper.GetShortClassName(string qualifiedName)
		{
			if (qualifiedName == null)
				return null;
			int lastSepIdx = qualifiedName.LastIndexOf('.');
			if (lastSepIdx == -1)
				return qualifiedName;
			return qualifiedName.Substring(lastSepIdx + 1);
		}

		SciComment SciLanguageHelper.GetComment(SciObject obj, bool before)
		{
			return null;
		}

		SciComment SciLanguageHelper.GetLineComment(SciObject obj)
		{
			return null;
		}

		IEnumerable SciLanguageHelper.GetAllComent(SciFile file)
		{
			return null;
		}

		SciType SciLanguageHelper.MakeReferenceType(SciType type)
		{
			return null;
		}

		string SciLanguageHelper.GetDefaultConstantOfType(string type)
		{
			return null;
		}

		bool SciLanguageHelper.IsVoidType(string type)
		{
			return false;
		}

		System.String SciLanguageHelper.ConvertMemberSignatureToPresentableForm(string signature, Elrevia.SCI.SciClass containingClass)
		{
			return null;
		}

		bool SciLanguageHelper.CanAddAttributeSection(Elrevia.SCI.SciObject anchor, bool before)
		{
			return false;
		}

		String SciLanguageHelper.GetDefaultObjectText(String key)
		{
			return null;
		}

		String SciLanguageHelper.SetProperty(SciElement element, String key, String value)
		{
			return null;
		}

		SciAttributeSection SciLanguageHelper.AddAttributeSection(Elrevia.SCI.SciObject anchor, bool before)
		{
			return null;
		}

		/// <summary>
		/// Rejects every name, and the Java-style isValidIdentifier returns this same false.
		/// </summary>
		bool SciLanguageHelper.IsValidIdentifier(string name)
		{
			return false;
		}

		IEnumerable SciLanguageHelper.AllFiles(SciMember sciMember)
		{
			return null;
		}


		IEnumerable SciLanguageHelper.AllFiles(SciClass sciClass)
		{
			return null;
		}


		String SciLanguageHelper.GetPresentableLangaugeName()
		{
			return null;
		}

		/// <summary>
		/// Every argument is treated as passed by value; the Java-style getParameterPassingMode
		/// hands this enum value on as an int.
		/// </summary>
		SciParameterPassingMode SciLanguageHelper.GetParameterPassingMode(SciExpression argument)
		{
			return SciParameterPassingMode.ByValue;
		}

		SciMethod SciLanguageHelper.GetImplicitConstructor(SciClass clazz)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		/// <summary>
		/// Gives a newly constructed SciTextPositions instead of null, so the JTextPositions
		/// wrapper in the SciNetHelper section always receives an object.
		/// </summary>
		SciTextPositions SciLanguageHelper.GetAllAttributeSectionsPositions(SciObject element)
		{
			return new SciTextPositions();
		}

		void SciLanguageHelper.SetAllAttributeSectionsText(SciObject element, String newText)
		{
		}

		/// <summary>
		/// Public and non-explicit; it returns an empty string rather than null, so callers can
		/// append the result without a null check.
		/// </summary>
		public String GetNamespaceDeclPostfix(SciNamespaceDeclaration nsd)
		{
			return String.Empty;
		}

		SciMember SciLanguageHelper.PasteNewMember(SciElementKind kind, SciClass dest, System.Collections.Hashtable options)
		{
			return null;
		}

		SciClass SciLanguageHelper.PasteNewClass(SciElementKind kind, SciContainer dest, System.Collections.Hashtable options)
		{
			return null;
		}

		IEnumerable SciLanguageHelper.GetClassPartConstraints(Elrevia.SCI.SciClassPart classPart)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		#endregion

		/// <summary>
		/// No DCU class is split into parts; the Java-style hasClassParts method reads this
		/// property.
		/// </summary>
		bool SciLanguageHelper.hasClassParts
		{
			get { return false; }
		}

		#region com.elrevia.tg.sci.SciLanguageHelper Members

		/// <summary>
		/// From here on, each Java-style member casts its com.elrevia.tg.sci arguments to the
		/// matching Elrevia.SCI types and forwards to the explicit members above through
		/// AsSciLanguageHelper.
		/// </summary>
		bool com.elrevia.tg.sci.SciLanguageHelper.isValidIdentifier(String name)
		{
			return AsSciLanguageHelper.IsValidIdentifier(name);
		}

		String com.elrevia.tg.sci.SciLanguageHelper.getShortClassName(String qualifiedName)
		{
			return AsSciLanguageHelper.GetShortClassName(qualifiedName);
		}

		String com.elrevia.tg.sci.SciLanguageHelper.convertMemberQualifiedNameToPresentableForm(String qName)
		{
			return AsSciLanguageHelper.ConvertMemberQualifiedNameToPresentableForm(qName);
		}

		String com.elrevia.tg.sci.SciLanguageHelper.convertMemberSignatureToPresentableForm(String signature, com.elrevia.tg.sci.SciClass containingClass)
		{
			// Each Java-style argument is cast to its Elrevia.SCI counterpart. An object that
			// does not implement both throws InvalidCastException, while null passes through the
			// cast as null.
			return AsSciLanguageHelper.ConvertMemberSignatureToPresentableForm(signature, (Elrevia.SCI.SciClass)containingClass);
		}

		String com.elrevia.tg.sci.SciLanguageHelper.getProperty(com.elrevia.tg.sci.SciElement element, String key)
		{
			return AsSciLanguageHelper.GetProperty((Elrevia.SCI.SciElement)element, key);
		}

		String com.elrevia.tg.sci.SciLanguageHelper.setProperty(com.elrevia.tg.sci.SciElement element, String key, String value)
		{
			return AsSciLanguageHelper.SetProperty((Elrevia.SCI.SciElement)element, key, value);
		}

		String com.elrevia.tg.sci.SciLanguageHelper.getPresentableLanguageName()
		{
			return AsSciLanguageHelper.GetPresentableLangaugeName();
		}

		bool com.elrevia.tg.sci.SciLanguageHelper.isPrimitiveType(com.elrevia.tg.sci.SciType type)
		{
			return AsSciLanguageHelper.IsPrimitiveType((Elrevia.SCI.SciType)type);
		}

		bool com.elrevia.tg.sci.SciLanguageHelper.isPrimitiveType(String type)
		{
			return AsSciLanguageHelper.IsPrimitiveType(type);
		}

		String com.elrevia.tg.sci.SciLanguageHelper.getDefaultConstantOfType(String type)
		{
			return AsSciLanguageHelper.GetDefaultConstantOfType(type);
		}

		String com.elrevia.tg.sci.SciLanguageHelper.inquirePasteName(com.elrevia.tg.sci.SciClass sciClass, com.elrevia.tg.sci.SciMember sciMember)
		{
			return AsSciLanguageHelper.InqurePasteName((Elrevia.SCI.SciClass)sciClass, (Elrevia.SCI.SciMember)sciMember);
		}

		com.elrevia.tg.sci.SciType com.elrevia.tg.sci.SciLanguageHelper.makePointerType(com.elrevia.tg.sci.SciType type)
		{
			// The Elrevia.SCI result is cast back to the Java-style SciType; the call beneath
			// returns null, and a null reference passes that cast unchanged.
			return (com.elrevia.tg.sci.SciType)AsSciLanguageHelper.MakePointerType((Elrevia.SCI.SciType)type);
		}

		com.elrevia.tg.sci.SciType com.elrevia.tg.sci.SciLanguageHelper.makeReferenceType(com.elrevia.tg.sci.SciType type)
		{
			return (com.elrevia.tg.sci.SciType)AsSciLanguageHelper.MakeReferenceType((Elrevia.SCI.SciType)type);
		}

		/// <summary>
		/// The IEnumerable from AllFiles is wrapped in a SciFileEnumerationAdapter, so Java-style
		/// callers get an enumeration object instead of an IEnumerable.
		/// </summary>
		com.elrevia.tg.sci.enums.SciFileEnumeration com.elrevia.tg.sci.SciLanguageHelper.allFiles(com.elrevia.tg.sci.SciClass sciClass)
		{
			return new SciFileEnumerationAdapter(AsSciLanguageHelper.AllFiles((SciClass)sciClass));
		}

		com.elrevia.tg.sci.enums.SciFileEnumeration com.elrevia.tg.sci.SciLanguageHelper.allFiles(com.elrevia.tg.sci.SciMember sciMember)
		{
			return new SciFileEnumerationAdapter(AsSciLanguageHelper.AllFiles((SciMember)sciMember));
		}

		String com.elrevia.tg.sci.SciLanguageHelper.getDefaultObjectText(String key)
		{
			return AsSciLanguageHelper.GetDefaultObjectText(key);
		}

		com.elrevia.tg.sci.SciComment com.elrevia.tg.sci.SciLanguageHelper.getComment(com.elrevia.tg.sci.SciObject obj, bool before)
		{
			return (com.elrevia.tg.sci.SciComment)AsSciLanguageHelper.GetComment((SciObject)obj, before);
		}

		com.elrevia.tg.sci.SciComment com.elrevia.tg.sci.SciLanguageHelper.getLineComment(com.elrevia.tg.sci.SciObject obj)
		{
			return (com.elrevia.tg.sci.SciComment)AsSciLanguageHelper.GetLineComment((SciObject)obj);
		}

		com.elrevia.tg.sci.enums.SciCommentEnumeration com.elrevia.tg.sci.SciLanguageHelper.getAllComment(com.elrevia.tg.sci.SciFile file)
		{
			// The comment sequence is wrapped in a SciCommentEnumeration in the same way that the
			// file sequences are wrapped above.
			return new SciCommentEnumeration(AsSciLanguageHelper.GetAllComent((Elrevia.SCI.SciFile)file));
		}

		bool com.elrevia.tg.sci.SciLanguageHelper.isVoidType(System.String type)
		{
			return AsSciLanguageHelper.IsVoidType(type);
		}

		/// <summary>
		/// The Java-style side passes a SciOperation, which is cast to SciMethod, the type that the
		/// .NET member expects.
		/// </summary>
		com.elrevia.tg.sci.SciExpressionList com.elrevia.tg.sci.SciLanguageHelper.getConstructorInitializerList(com.elrevia.tg.sci.SciOperation constructor)
		{
			return (com.elrevia.tg.sci.SciExpressionList)AsSciLanguageHelper.GetConstructorInitializerList((SciMethod)constructor);
		}

		com.elrevia.tg.sci.SciOperation com.elrevia.tg.sci.SciLanguageHelper.getImplicitConstructor(com.elrevia.tg.sci.SciClass clazz)
		{
			return (com.elrevia.tg.sci.SciOperation)AsSciLanguageHelper.GetImplicitConstructor((SciClass)clazz);
		}

		String com.elrevia.tg.sci.SciLanguageHelper.getNamespaceDeclPostfix(com.elrevia.tg.sci.SciNamespaceDeclaration nsd)
		{
			return AsSciLanguageHelper.GetNamespaceDeclPostfix((SciNamespaceDeclaration)nsd);
		}

		/// <summary>
		/// Has no Elrevia.SCI counterpart; it answers null directly, without a delegation step.
		/// </summary>
		String com.elrevia.tg.sci.SciLanguageHelper.getNewFileQualifiedName(com.elrevia.tg.sci.SciClass className, com.elrevia.tg.sci.SciNamespace dstNsp)
		{
			return null;
		}

		/// <summary>
		/// This type-based overload throws NotSupportedException. The name-based resolveType in the
		/// SciDelphiHelper section goes to ResolveType instead.
		/// </summary>
		com.elrevia.tg.sci.SciElement com.elrevia.tg.sci.SciLanguageHelper.resolveType(com.elrevia.tg.sci.SciType t, com.elrevia.tg.sci.SciScope s)
		{
			throw (new System.NotSupportedException("shouldn't be used for Delphi"));
		}

		/// <summary>
		/// A method on the Java-style side, a property on the .NET side; both give the same false.
		/// </summary>
		bool com.elrevia.tg.sci.SciLanguageHelper.hasClassParts()
		{
			return AsSciLanguageHelper.hasClassParts;
		}
		#endregion

		#region com.elrevia.tg.sci.SciNetHelper Members

		com.elrevia.tg.sci.SciNetAttributeSection com.elrevia.tg.sci.SciNetHelper.getAttributeSection(com.elrevia.tg.sci.SciObject anchor, bool before)
		{
			// Uses as rather than a cast, so a result that is not a SciNetAttributeSection becomes
			// null instead of throwing; addAttributeSection below casts directly and would throw
			// in that case.
			SciAttributeSection val = AsSciLanguageHelper.GetAttributeSection((SciObject)anchor, before);
			return (val as com.elrevia.tg.sci.SciNetAttributeSection);
		}

		com.elrevia.tg.sci.SciNetAttributeSection com.elrevia.tg.sci.SciNetHelper.addAttributeSection(com.elrevia.tg.sci.SciObject anchor, bool before)
		{
			return (com.elrevia.tg.sci.SciNetAttributeSection)AsSciLanguageHelper.AddAttributeSection((SciObject)anchor, before);
		}

		bool com.elrevia.tg.sci.SciNetHelper.canAddAttributeSection(com.elrevia.tg.sci.SciObject anchor, bool before)
		{
			return AsSciLanguageHelper.CanAddAttributeSection((SciObject)anchor, before);
		}

		int com.elrevia.tg.sci.SciNetHelper.getParameterPassingMode(com.elrevia.tg.sci.SciExpression argument)
		{
			// The passing-mode enum is converted to its underlying int, because the Java-style
			// interface carries the mode as a plain number.
			return (int)AsSciLanguageHelper.GetParameterPassingMode((SciExpression)argument);
		}

		/// <summary>
		/// The kind is read straight from the expression with no mapping applied; expr must not be
		/// null, because getKind is called on it.
		/// </summary>
		int com.elrevia.tg.sci.SciNetHelper.translateExpressionKind(com.elrevia.tg.sci.SciExpression expr)
		{
			return expr.getKind();
		}

		com.elrevia.tg.sci.SciTextPositions com.elrevia.tg.sci.SciNetHelper.getAllAttributeSectionsPositions(com.elrevia.tg.sci.SciObject sciObj)
		{
			// Wraps the .NET positions object in JTextPositions so it can be returned as the
			// Java-style SciTextPositions.
			return new JTextPositions(AsSciLanguageHelper.GetAllAttributeSectionsPositions((SciObject)sciObj));
		}

		void com.elrevia.tg.sci.SciNetHelper.setAllAttributeSectionsText(com.elrevia.tg.sci.SciObject sciObj, System.String newText)
		{
			AsSciLanguageHelper.SetAllAttributeSectionsText((SciObject)sciObj, newText);
		}

		#endregion

		#region com.elrevia.tg.sci.SciDelphiHelper Members

		/// <summary>
		/// These Java-style Delphi members call the public SciDelphiHelper methods of this class
		/// directly; no AsSciLanguageHelper view is needed because those methods are public.
		/// </summary>
		com.elrevia.tg.sci.SciFile com.elrevia.tg.sci.SciDelphiHelper.getMainSourceFile(com.elrevia.tg.sci.SciProject proj)
		{
			return (com.elrevia.tg.sci.SciFile)GetMainSourceFile((SciProject)proj);
		}

		bool com.elrevia.tg.sci.SciDelphiHelper.isFromInterface(com.elrevia.tg.sci.SciElement elem)
		{
			return IsFromInterface((SciElement)elem);
		}

		String com.elrevia.tg.sci.SciDelphiHelper.getUnitName(com.elrevia.tg.sci.SciFile file)
		{
			return GetUnitName((SciFile)file);
		}

		com.elrevia.tg.sci.SciMember com.elrevia.tg.sci.SciDelphiHelper.getAccessorMember(com.elrevia.tg.sci.SciAccessor acc)
		{
			return (com.elrevia.tg.sci.SciMember)GetAccessorMember((SciAccessor)acc);
		}

		bool com.elrevia.tg.sci.SciDelphiHelper.isOfObject(com.elrevia.tg.sci.SciDelegate deleg)
		{
			return IsOfObject((SciDelegate)deleg);
		}

		bool com.elrevia.tg.sci.SciDelphiHelper.isDelphiDotNet(com.elrevia.tg.sci.SciProject proj)
		{
			return IsDelphiDotNet((SciProject)proj);
		}

		String com.elrevia.tg.sci.SciDelphiHelper.getNewUnitPostfix(com.elrevia.tg.sci.SciProject proj)
		{
			return GetNewUnitPostfix((SciProject)proj);
		}

		int com.elrevia.tg.sci.SciDelphiHelper.getVarPastePosition(com.elrevia.tg.sci.SciCodeBlock blk)
		{
			return GetVarPastePosition((SciCodeBlock)blk);
		}

		String com.elrevia.tg.sci.SciDelphiHelper.getQualifiedTypeText(com.elrevia.tg.sci.SciType type, String replace_element)
		{
			return GetQualifiedTypeText((SciType)type, replace_element);
		}

		/// <summary>
		/// SetAccessorsPastePolicy is an explicit implementation, so this is cast to
		/// SciDelphiHelper to reach it; the Java-style flag is passed under the fixed property name
		/// "policyCopyAccessors".
		/// </summary>
		void com.elrevia.tg.sci.SciDelphiHelper.setAccessorsPastePolicy(com.elrevia.tg.sci.SciCompoundMember property, bool copy_accessors)
		{
			((SciDelphiHelper)this).SetAccessorsPastePolicy((SciCompoundMember)property, "policyCopyAccessors", copy_accessors);
		}

		com.elrevia.tg.sci.SciElement com.elrevia.tg.sci.SciDelphiHelper.resolveType(String name, com.elrevia.tg.sci.SciScope scope)
		{
			return (com.elrevia.tg.sci.SciElement)ResolveType(name, (SciScope)scope);
		}

		/// <summary>
		/// Answers null itself rather than calling GetDeletePositionsForLocalVars, so the array and
		/// IEnumerable forms never meet.
		/// </summary>
		com.elrevia.tg.sci.SciTextPositions[] com.elrevia.tg.sci.SciDelphiHelper.getDeletePositionsForLocalVars(com.elrevia.tg.sci.SciVariable[] localvars, bool keep_first_varsect)
		{
			return null;
		}

		/// <summary>
		/// Empty; it does not forward to the public EnsureForward, so calls through either
		/// interface have no effect.
		/// </summary>
		void com.elrevia.tg.sci.SciDelphiHelper.ensureForward(com.elrevia.tg.sci.SciObject anchor, com.elrevia.tg.sci.SciClass needed)
		{
		}

		bool com.elrevia.tg.sci.SciDelphiHelper.isInlineType(com.elrevia.tg.sci.SciReference sciRef)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		/// <summary>
		/// Only a DcuType can supply an expression: its ExpressionFromType value is cast to the
		/// Java-style SciExpression and returned.
		/// </summary>
		com.elrevia.tg.sci.SciExpression com.elrevia.tg.sci.SciDelphiHelper.getExpressionFromType(com.elrevia.tg.sci.SciType type)
		{
			if (type is DcuType)
			{
				return (com.elrevia.tg.sci.SciExpression)((DcuType)type).ExpressionFromType;
			}
			else
			{
				throw new Exception("The method or operation is not implemented.");
			}
		}

		#endregion

		#region SciLanguageHelper Members

		SciType SciLanguageHelper.MakeArrayType(SciType type, int rank)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		IEnumerable SciLanguageHelper.GetParametrizedReferenceParamets(SciReference type)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		SciReference SciLanguageHelper.GetParametrizedReferenceName(SciReference reference)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		SciReference SciLanguageHelper.GetReferenceLeftPartOfMemeberAccess(SciReference sciReference)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		String SciLanguageHelper.GetReferenceNamespaceAliaseQualifier(SciReference sciReference)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		IEnumerable SciLanguageHelper.GetInheritances(SciClassPart cp)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		String SciLanguageHelper.GetQNByAlias(String alias)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		String SciLanguageHelper.GetAliasByQN(String qn)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		SciInterfaceMemberList SciLanguageHelper.GetInterfaceMemberList(SciMember method)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		String SciLanguageHelper.ConvertToLanguageForm(SciType type, SciScope scope)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		String SciLanguageHelper.ConvertToLanguageForm(SciElement element, SciScope scope)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		/// <summary>
		/// The element is treated as its own real object and returned as the single entry of a
		/// one-element array; a null argument gives an array holding one null.
		/// </summary>
		IEnumerable SciLanguageHelper.EnumerateRealObjects(SciElement virtualElement)
		{
			return new SciElement[] { virtualElement };
		}

		#endregion

		#region com.elrevia.tg.sci.SciLanguageHelper Members

		/// <summary>
		/// The parameter sequence is wrapped in a SciTypeEnumeration so the Java-style caller
		/// receives an enumeration object.
		/// </summary>
		com.elrevia.tg.sci.enums.SciTypeEnumeration com.elrevia.tg.sci.SciLanguageHelper.getParametrizedReferenceParamets(com.elrevia.tg.sci.SciReference type)
		{
			return new SciTypeEnumeration(AsSciLanguageHelper.GetParametrizedReferenceParamets((SciReference)type));
		}

		com.elrevia.tg.sci.SciReference com.elrevia.tg.sci.SciLanguageHelper.getParametrizedReferenceName(com.elrevia.tg.sci.SciReference reference)
		{
			return (com.elrevia.tg.sci.SciReference)AsSciLanguageHelper.GetParametrizedReferenceName((SciReference)reference);
		}

		com.elrevia.tg.sci.SciReference com.elrevia.tg.sci.SciLanguageHelper.getReferenceLeftPartOfMemeberAccess(com.elrevia.tg.sci.SciReference sciReference)
		{
			return (com.elrevia.tg.sci.SciReference)AsSciLanguageHelper.GetReferenceLeftPartOfMemeberAccess((SciReference)sciReference);
		}

		String com.elrevia.tg.sci.SciLanguageHelper.getReferenceNamespaceAliaseQualifier(com.elrevia.tg.sci.SciReference sciReference)
		{
			return AsSciLanguageHelper.GetReferenceNamespaceAliaseQualifier((SciReference)sciReference);
		}

		#endregion

		#region com.elrevia.tg.sci.SciNetHelper Members

		/// <summary>
		/// The inheritance sequence is wrapped in a SciInheritanceEnumerationAdapter, following the
		/// same pattern as the other sequence-returning wrappers.
		/// </summary>
		com.elrevia.tg.sci.enums.SciInheritanceEnumeration com.elrevia.tg.sci.SciNetHelper.getInheritances(com.elrevia.tg.sci.SciClassPart cp)
		{
			return new SciInheritanceEnumerationAdapter(AsSciLanguageHelper.GetInheritances((SciClassPart)cp));
		}
		
		/// <summary>
		/// The result is cast back to the Java-style SciInterfaceMemberList after the SciMember
		/// argument has been cast to its .NET form.
		/// </summary>
		com.elrevia.tg.sci.SciInterfaceMemberList com.elrevia.tg.sci.SciNetHelper.getInterfaceMemberList(com.elrevia.tg.sci.SciMember method)
		{
			return (com.elrevia.tg.sci.SciInterfaceMemberList)this.AsSciLanguageHelper.GetInterfaceMemberList((SciMember)method);
		}

		#endregion

		#region com.elrevia.tg.sci.SciLanguageHelper Members

		/// <summary>
		/// The one-element array from EnumerateRealObjects is wrapped in a
		/// SciElementEnumerationAdapter, so a Java-style caller sees exactly one element: the
		/// virtual element it passed in.
		/// </summary>
		com.elrevia.tg.sci.enums.SciElementEnumeration com.elrevia.tg.sci.SciLanguageHelper.enumerateRealObjects(com.elrevia.tg.sci.SciElement virtualElement)
		{
			return new SciElementEnumerationAdapter(AsSciLanguageHelper.EnumerateRealObjects((SciElement)virtualElement));
		}

		/// <summary>
		/// The constraint sequence is wrapped in a SciTemplateConstraintEnumeration, in the same
		/// way as the other enumeration wrappers.
		/// </summary>
		com.elrevia.tg.sci.enums.SciTemplateConstraintEnumeration com.elrevia.tg.sci.SciLanguageHelper.getClassPartConstraints(com.elrevia.tg.sci.SciClassPart classPart)
		{
			return new SciTemplateConstraintEnumeration(AsSciLanguageHelper.GetClassPartConstraints((SciClassPart)classPart));
		}

		#endregion
	}
}
