/*
 * Answers the code model's language queries for elements read from compiled assemblies, and gives
 * fixed constants for most of them. The Elrevia.SCI members hold all the behavior. Each
 * com.elrevia.tg.sci member casts its arguments to the matching Elrevia.SCI interfaces, calls
 * through AsSciLanguageHelper and casts the result back, or wraps a returned sequence in an
 * enumeration adapter. Only a few members compute anything: GetDefaultType builds a System.Object
 * type, GetShortClassName trims a dotted name, GetImplicitConstructor defers to ClsClassLib and
 * EnumerateRealObjects returns the element itself. The class has no fields, so calls need no
 * order.
 */
using System;
using Elrevia.SCI;
using System.Collections;
using Elrevia.SCI.Impl.JSciEnum;

namespace Elrevia.SCI.Impl.MSIL
{
    /// <summary>
    /// Presents the model's language hooks for library code, where nothing can be edited or parsed,
    /// so most members return null, false, an empty value or their input. The class implements both
    /// the Elrevia.SCI and the com.elrevia.tg.sci helper interfaces; the second set only casts
    /// its arguments and forwards them to the first through AsSciLanguageHelper.
    /// </summary>
    internal class ClsLanguageHelperMSIL : SciLanguageHelper, com.elrevia.tg.sci.SciLanguageHelper
	{
		#region SciLanguageHelper Members
		
		/// <summary>
		/// No properties are stored for library elements, so every key reads as null; SetProperty
		/// below likewise returns null and stores nothing.
		/// </summary>
		string SciLanguageHelper.GetProperty(SciElement element, string key)
		{
			return null;
		}

		SciType SciLanguageHelper.MakePointerType(SciType type)
		{
			return null;
		}

		/// <summary>
		/// Neither pointer, array nor reference types are built for library types, so callers get
		/// null and must check for it.
		/// </summary>
		SciType SciLanguageHelper.MakeArrayType(SciType type, int rank)
		{
			return null;
		}

		SciType SciLanguageHelper.GetDefaultType(SciProject project)
		{
			// Builds a new System.Object type on each call. Its site pairs the assembly that
			// defines object with the given project, and it has a null owner, so two calls never
			// return the same instance.
			return new ClsTypeLib(new ClsObjectLibSite(typeof(object).Assembly, project), null, typeof(object));
		}

		SciExpressionList SciLanguageHelper.GetConstructorInitializerList(SciMethod constructor)
		{
			return null;
		}

		void SciLanguageHelper.PackageContextChanged(SciNamespace Package, string oldName)
		{
		}

		/// <summary>
		/// Every type name is reported as not primitive, "int" included; the SciType overload below
		/// does the same.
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
		/// The qualified name is already taken as presentable and is returned unchanged, null
		/// included, unlike ConvertMemberSignatureToPresentableForm, which returns null.
		/// </summary>
		string SciLanguageHelper.ConvertMemberQualifiedNameToPresentableForm(string qualifiedName)
		{
			return qualifiedName;
		}

		SciAttributeSection SciLanguageHelper.GetAttributeSection(SciObject anchor, bool before)
		{
			return null;
		}

		void SciLanguageHelper.ProcessPackageRename(SciNamespace Package, string oldName)
		{
		}

		string SciLanguageHelper.InqurePasteName(SciClass sciClass, SciMember sciMember)
		{
			return null;
		}
		
		/// <summary>
		/// Returns null rather than an empty sequence, as do the other IEnumerable members here
		/// except GetParametrizedReferenceParamets and EnumerateRealObjects, so callers must check
		/// before iterating.
		/// </summary>
		IEnumerable SciLanguageHelper.GetDirectiveList(SciScope scope)
		{
			return null;
		}

		/// <summary>
		/// Keeps the text after the last dot: "A.B.C" gives "C", "C" with no dot comes back whole,
		/// and "A.B." gives an empty string because Substring at the length returns "". Only '.' is
		/// a separator, so "Outer+Inner" is returned unchanged.
		/// </summary>
		string SciLanguageHelper.GetShortClassName(string qualifiedName)
		{
			if (qualifiedName == null) return null;
			int pos = qualifiedName.LastIndexOf('.');
			if (-1 == pos) {
				return qualifiedName;
			}
			return qualifiedName.Substring(pos + 1);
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

		/// <summary>
		/// Reports false even for "void", so callers cannot use this to detect a missing return
		/// value.
		/// </summary>
		bool SciLanguageHelper.IsVoidType(string type)
		{
			return false;
		}

        

		string SciLanguageHelper.ConvertMemberSignatureToPresentableForm(string signature, SciClass containingClass)
		{
			return null;
		}

        bool SciLanguageHelper.CanAddAttributeSection(SciObject anchor, bool before)
        {
            return false;
        }

		string SciLanguageHelper.GetDefaultObjectText(string key)
		{
			return null;
		}

		string SciLanguageHelper.SetProperty(SciElement element, string key, string value)
		{
			return null;
		}

        SciAttributeSection SciLanguageHelper.AddAttributeSection(SciObject anchor, bool before)
        {
            return null;
        }

		/// <summary>
		/// Every name, valid or not, is reported as invalid.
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

		string SciLanguageHelper.GetPresentableLangaugeName()
		{
			return null;
		}

		/// <summary>
		/// Every argument is reported as passed by value; the argument is not inspected.
		/// </summary>
		SciParameterPassingMode SciLanguageHelper.GetParameterPassingMode(SciExpression argument)
		{
			return SciParameterPassingMode.ByValue;
		}

		/// <summary>
		/// Only ClsClassLib instances can supply an implicit constructor. Any other class, and null
		/// (for which the is test is false), yields null.
		/// </summary>
		SciMethod SciLanguageHelper.GetImplicitConstructor(SciClass clazz)
		{
			if (clazz is ClsClassLib) {
				return ((ClsClassLib)clazz).GetImplicitConstructor();
			}
			return null;
		}

        /// <summary>
        /// Returns a new SciTextPositions from its default constructor rather than null, so callers
        /// can read it without a null check.
        /// </summary>
        SciTextPositions SciLanguageHelper.GetAllAttributeSectionsPositions(SciObject element)
        {
            return new SciTextPositions();
        }

        void SciLanguageHelper.SetAllAttributeSectionsText(SciObject element, string newText)
        {
            return;
        }

        /// <summary>
        /// An empty string, not null, so callers can append it to a namespace declaration without a
        /// check.
        /// </summary>
        string SciLanguageHelper.GetNamespaceDeclPostfix(SciNamespaceDeclaration nsd)
        {
            return String.Empty;
        }

        /// <summary>
        /// Returns the StubEmptyEnumerable instance instead of null, so the forwarding
        /// getParametrizedReferenceParamets wraps a non-null sequence.
        /// </summary>
        IEnumerable SciLanguageHelper.GetParametrizedReferenceParamets(SciReference type)
        {
            return Elrevia.SCI.VS.StubEmptyEnumerable.GetInstance;
        }

        SciReference SciLanguageHelper.GetParametrizedReferenceName(SciReference reference)
        {
            return null;
        }

        SciReference SciLanguageHelper.GetReferenceLeftPartOfMemeberAccess(SciReference sciReference)
        {
            return null;
        }

        string SciLanguageHelper.GetReferenceNamespaceAliaseQualifier(SciReference sciReference)
        {
            return null;
        }

        IEnumerable SciLanguageHelper.GetInheritances(SciClassPart cp)
        {
            return null;
        }

        /// <summary>
        /// No alias table exists: an alias resolves to null, while GetAliasByQN below returns the
        /// qualified name unchanged.
        /// </summary>
        string SciLanguageHelper.GetQNByAlias(string alias)
        {
            return null;
        }

        string SciLanguageHelper.GetAliasByQN(string qn)
        {
            return qn;
        }

        SciInterfaceMemberList SciLanguageHelper.GetInterfaceMemberList(SciMember method)
        {
            return null;
        }

        /// <summary>
        /// The type overload gives null, while the element overload below returns the element's
        /// QualifiedName and ignores the scope; a null element there throws NullReferenceException.
        /// </summary>
        string SciLanguageHelper.ConvertToLanguageForm(SciType type, SciScope scope)
        {
            return null;
        }

        string SciLanguageHelper.ConvertToLanguageForm(SciElement element, SciScope scope)
        {
            return element.QualifiedName;
        }

        #endregion

        #region SciLanguageHelper Members
        /// <summary>
        /// Any call on this path throws, including a call through the com.elrevia.tg.sci
        /// getClassPartConstraints.
        /// </summary>
        IEnumerable Elrevia.SCI.SciLanguageHelper.GetClassPartConstraints(SciClassPart classPart)
        {
            throw new Exception(); 
        }

        /// <summary>
        /// Read by the com.elrevia.tg.sci hasClassParts method, which turns this property into a
        /// method call.
        /// </summary>
        bool Elrevia.SCI.SciLanguageHelper.hasClassParts {
            get {
                return true;
            }
        }

        #endregion

        /// <summary>
        /// Casting to the interface is needed because the Elrevia.SCI members are explicit
        /// implementations and cannot be reached through this.
        /// </summary>
        private SciLanguageHelper AsSciLanguageHelper {
			get {
				return this;
			}
		}

		#region com.elrevia.tg.sci.SciLanguageHelper Members

		bool com.elrevia.tg.sci.SciLanguageHelper.isValidIdentifier(string name) {
			return AsSciLanguageHelper.IsValidIdentifier(name);
		}

		string com.elrevia.tg.sci.SciLanguageHelper.getShortClassName(string qualifiedName) {
			return AsSciLanguageHelper.GetShortClassName(qualifiedName);
		}

		string com.elrevia.tg.sci.SciLanguageHelper.convertMemberQualifiedNameToPresentableForm(string qName) {
			return AsSciLanguageHelper.ConvertMemberQualifiedNameToPresentableForm(qName);
		}

		string com.elrevia.tg.sci.SciLanguageHelper.convertMemberSignatureToPresentableForm(string signature, com.elrevia.tg.sci.SciClass containingClass) {
			// A direct cast, so an argument that does not implement the Elrevia.SCI interface
			// throws InvalidCastException. The same holds for all the forwarding casts below.
			return AsSciLanguageHelper.ConvertMemberSignatureToPresentableForm(signature, (SciClass)containingClass);
		}

		string com.elrevia.tg.sci.SciLanguageHelper.getProperty(com.elrevia.tg.sci.SciElement element, string key) {
			return AsSciLanguageHelper.GetProperty((SciElement)element, key);
		}

		string com.elrevia.tg.sci.SciLanguageHelper.setProperty(com.elrevia.tg.sci.SciElement element, string key, string value) {
			return AsSciLanguageHelper.SetProperty((SciElement)element, key, value);
		}

		string com.elrevia.tg.sci.SciLanguageHelper.getPresentableLanguageName() {
			return AsSciLanguageHelper.GetPresentableLangaugeName();
		}

		bool com.elrevia.tg.sci.SciLanguageHelper.isPrimitiveType(com.elrevia.tg.sci.SciType type) {
			return AsSciLanguageHelper.IsPrimitiveType((SciType)type);
		}

		bool com.elrevia.tg.sci.SciLanguageHelper.isPrimitiveType(string type) {
			return AsSciLanguageHelper.IsPrimitiveType(type);
		}

		string com.elrevia.tg.sci.SciLanguageHelper.getDefaultConstantOfType(string type) {
			return AsSciLanguageHelper.GetDefaultConstantOfType(type);
		}

		string com.elrevia.tg.sci.SciLanguageHelper.inquirePasteName(com.elrevia.tg.sci.SciClass sciClass, com.elrevia.tg.sci.SciMember sciMember) {
			return AsSciLanguageHelper.InqurePasteName((SciClass)sciClass, (SciMember)sciMember);
		}

		/// <summary>
		/// A null result stays null through the interface cast, so makePointerType and
		/// makeReferenceType return null, as do getComment, getLineComment and the other forwarding
		/// casts of null results.
		/// </summary>
		com.elrevia.tg.sci.SciType com.elrevia.tg.sci.SciLanguageHelper.makePointerType(com.elrevia.tg.sci.SciType type) {
            return (com.elrevia.tg.sci.SciType)AsSciLanguageHelper.MakePointerType((SciType)type);
		}

        com.elrevia.tg.sci.SciType com.elrevia.tg.sci.SciLanguageHelper.makeReferenceType(com.elrevia.tg.sci.SciType type) {
            return (com.elrevia.tg.sci.SciType)AsSciLanguageHelper.MakeReferenceType((SciType)type);
        }

        /// <summary>
        /// The Elrevia.SCI AllFiles returns null, so the adapter is built around null.
        /// </summary>
        com.elrevia.tg.sci.enums.SciFileEnumeration com.elrevia.tg.sci.SciLanguageHelper.allFiles(com.elrevia.tg.sci.SciClass sciClass) {
			return new SciFileEnumerationAdapter(AsSciLanguageHelper.AllFiles((SciClass)sciClass));
		}

		com.elrevia.tg.sci.enums.SciFileEnumeration com.elrevia.tg.sci.SciLanguageHelper.allFiles(com.elrevia.tg.sci.SciMember sciMember) {
			return new SciFileEnumerationAdapter(AsSciLanguageHelper.AllFiles((SciMember)sciMember));
		}

		string com.elrevia.tg.sci.SciLanguageHelper.getDefaultObjectText(string key) {
			return AsSciLanguageHelper.GetDefaultObjectText(key);
		}

		com.elrevia.tg.sci.SciComment com.elrevia.tg.sci.SciLanguageHelper.getComment(com.elrevia.tg.sci.SciObject @object, bool before) {
			return (com.elrevia.tg.sci.SciComment)AsSciLanguageHelper.GetComment((SciObject)@object, before);
		}

		com.elrevia.tg.sci.SciComment com.elrevia.tg.sci.SciLanguageHelper.getLineComment(com.elrevia.tg.sci.SciObject @object) {
			return (com.elrevia.tg.sci.SciComment)AsSciLanguageHelper.GetLineComment((SciObject)@object);
		}

        com.elrevia.tg.sci.enums.SciCommentEnumeration com.elrevia.tg.sci.SciLanguageHelper.getAllComment(com.elrevia.tg.sci.SciFile file) {
			// GetAllComent returns null, so the SciCommentEnumeration is built around null as
			// well.
			return new SciCommentEnumeration(AsSciLanguageHelper.GetAllComent((SciFile)file));
		}

		bool com.elrevia.tg.sci.SciLanguageHelper.isVoidType(string type) {
			return AsSciLanguageHelper.IsVoidType(type);
		}

		com.elrevia.tg.sci.SciExpressionList com.elrevia.tg.sci.SciLanguageHelper.getConstructorInitializerList(com.elrevia.tg.sci.SciOperation constructor) {
			return (com.elrevia.tg.sci.SciExpressionList)AsSciLanguageHelper.GetConstructorInitializerList((SciMethod)constructor);
		}

		com.elrevia.tg.sci.SciOperation com.elrevia.tg.sci.SciLanguageHelper.getImplicitConstructor(com.elrevia.tg.sci.SciClass clazz) {
			return (com.elrevia.tg.sci.SciOperation)AsSciLanguageHelper.GetImplicitConstructor((SciClass)clazz);
		}

		string com.elrevia.tg.sci.SciLanguageHelper.getNamespaceDeclPostfix(com.elrevia.tg.sci.SciNamespaceDeclaration nsd) {
			return AsSciLanguageHelper.GetNamespaceDeclPostfix((SciNamespaceDeclaration)nsd);
		}

		/// <summary>
		/// This is the only sequence adapter here built over a non-null source, the
		/// StubEmptyEnumerable instance.
		/// </summary>
		com.elrevia.tg.sci.enums.SciTypeEnumeration com.elrevia.tg.sci.SciLanguageHelper.getParametrizedReferenceParamets(com.elrevia.tg.sci.SciReference type) {
			return new SciTypeEnumeration(AsSciLanguageHelper.GetParametrizedReferenceParamets((SciReference)type));
		}

		com.elrevia.tg.sci.SciReference com.elrevia.tg.sci.SciLanguageHelper.getParametrizedReferenceName(com.elrevia.tg.sci.SciReference reference) {
			return (com.elrevia.tg.sci.SciReference)AsSciLanguageHelper.GetParametrizedReferenceName((SciReference)reference);
		}

		com.elrevia.tg.sci.SciReference com.elrevia.tg.sci.SciLanguageHelper.getReferenceLeftPartOfMemeberAccess(com.elrevia.tg.sci.SciReference reference) {
			return (com.elrevia.tg.sci.SciReference)AsSciLanguageHelper.GetReferenceLeftPartOfMemeberAccess((SciReference)reference);
		}

		string com.elrevia.tg.sci.SciLanguageHelper.getReferenceNamespaceAliaseQualifier(com.elrevia.tg.sci.SciReference reference) {
			return AsSciLanguageHelper.GetReferenceNamespaceAliaseQualifier((SciReference)reference);
		}

        com.elrevia.tg.sci.SciElement com.elrevia.tg.sci.SciLanguageHelper.resolveType(com.elrevia.tg.sci.SciType t, com.elrevia.tg.sci.SciScope s){
            throw new System.NotSupportedException("shouldn't be used for MSIL");
        }

        com.elrevia.tg.sci.enums.SciElementEnumeration com.elrevia.tg.sci.SciLanguageHelper.enumerateRealObjects(com.elrevia.tg.sci.SciElement virtualElement)
        {
            // EnumerateRealObjects returns a one-element array, so the adapter yields only the
            // element that was passed in.
            return new SciElementEnumerationAdapter(AsSciLanguageHelper.EnumerateRealObjects((SciElement)virtualElement));
        }

		com.elrevia.tg.sci.enums.SciTemplateConstraintEnumeration com.elrevia.tg.sci.SciLanguageHelper.getClassPartConstraints(com.elrevia.tg.sci.SciClassPart classPart) {
			return new SciTemplateConstraintEnumeration(AsSciLanguageHelper.GetClassPartConstraints((SciClassPart)classPart));
		}

		bool com.elrevia.tg.sci.SciLanguageHelper.hasClassParts() {
			return AsSciLanguageHelper.hasClassParts;			
		}

		#endregion

        string com.elrevia.tg.sci.SciLanguageHelper.getNewFileQualifiedName(com.elrevia.tg.sci.SciClass name, com.elrevia.tg.sci.SciNamespace namespaceOrNull) {
            throw new System.Exception("The method or operation is not implemented.");
        }

        #region SciLanguageHelper Members

        SciMember SciLanguageHelper.PasteNewMember(SciElementKind kind, SciClass dest, System.Collections.Hashtable options)
        {
            throw new System.Exception("The method or operation is not implemented.");
        }

        SciClass SciLanguageHelper.PasteNewClass(SciElementKind kind, SciContainer dest, System.Collections.Hashtable options)
        {
            throw new System.Exception("The method or operation is not implemented.");
        }        

        /// <summary>
        /// Each element counts as its own real object: the array holds exactly the argument, even
        /// when it is null.
        /// </summary>
        IEnumerable SciLanguageHelper.EnumerateRealObjects(SciElement virtualElement)
        {
            return new SciElement[] { virtualElement };
        }

        #endregion
    }
}
