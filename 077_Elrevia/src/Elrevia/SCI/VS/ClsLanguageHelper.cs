using System;
using com.tormera.openapi.sci;
#if SCI_OTHER_VERSION_NAMES
// that version's namespaces, which no part holds
using com.tormera.openapi.sci.attributes.spi;
using Translator.ListUtil;
#endif

#if SCI_OTHER_VERSION_NAMES
using Elrevia.JSCI;
#endif
using Elrevia.SCI.Impl;
using Elrevia.SCI;
#if SCI_OTHER_VERSION_NAMES
using Elrevia.SCI.CSharp;
using Elrevia.SCI.VB.Impl;
#endif

namespace Elrevia.SCI.VS {
    /// <summary>
    /// One object serves the general, .NET and C# helper interfaces of both APIs. Lower-case
    /// members forward to the explicit SciLanguageHelper members through AsLanguageHelper and cast
    /// their results.
    /// </summary>
    public partial class ClsLanguageHelper : SciLanguageHelper, com.tormera.openapi.sci.SciCSharpHelper, com.tormera.openapi.sci.SciNetHelper, com.tormera.openapi.sci.SciLanguageHelper {
        ClsModel _clsModel;

        /// <summary>
        /// Compared against "csharp" and passed to the keyword check, so it must use the same
        /// spelling as those comparisons.
        /// </summary>
        private string _language;


        public ClsLanguageHelper(ClsModel clsModel, string language) {
            _clsModel = clsModel;
            _language = language;
        }

        internal ClsModel GetModel() {
            return _clsModel;
        }

        #region SciLanguageHelper Members

        bool SciLanguageHelper.IsValidIdentifier(string name) {
            // A keyword is rejected before the characters are checked, so a keyword made only of
            // letters still fails.
            if (name == null || name.Length == 0 || ClsUtil.IsKeyword(name,_language))
                return false;
            for (int i = 0; i < name.Length; i++) {
                if (!IsValidIdentifierPart(name, i))
                    return false;
            }
            return true;
        }

        private bool IsValidIdentifierPart(string name, int index) {
            char ch = name[index];
            if (ch == '_') return true;

            if (ch == '@') return (index == 0);

            if (Char.IsDigit(ch)) return (index > 0);

            return Char.IsLetter(ch);
        }

        string SciLanguageHelper.GetShortClassName(string qualifiedName) {
            return null;
        }

        string SciLanguageHelper.ConvertMemberQualifiedNameToPresentableForm(string qualifiedName) {
            return null;
        }

        string SciLanguageHelper.ConvertMemberSignatureToPresentableForm(string signature, SciClass containingClass) {
            return null;
        }

        string SciLanguageHelper.GetProperty(SciElement element, string key) {
            return null;
        }

        string SciLanguageHelper.SetProperty(SciElement element, string key, string value) {
            return null;
        }

        string SciLanguageHelper.GetPresentableLangaugeName() {
            return null;
        }

        bool SciLanguageHelper.IsPrimitiveType(SciType type) {
            return false;
        }

        bool SciLanguageHelper.IsPrimitiveType(string type) {
            return false;
        }

        string SciLanguageHelper.GetDefaultConstantOfType(string type) {
            return null;
        }

        string SciLanguageHelper.InqurePasteName(SciClass sciClass, SciMember sciMember) {
            return null;
        }

        SciType SciLanguageHelper.MakePointerType(SciType type) {
            return null;
        }

        SciType SciLanguageHelper.MakeReferenceType(SciType type) {
            return null;
        }

        /// <summary>
        /// Returns a shared empty enumerable instead of null, so the wrapping adapters and foreach
        /// callers need no null check.
        /// </summary>
        System.Collections.IEnumerable SciLanguageHelper.AllFiles(SciClass sciClass) {
            return StubEmptyEnumerable.GetInstance;
        }

        System.Collections.IEnumerable SciLanguageHelper.AllFiles(SciMember sciMember) {
            return StubEmptyEnumerable.GetInstance;
        }

        string SciLanguageHelper.GetDefaultObjectText(string key) {
            return null;
        }

        /// <summary>
        /// Only a comment placed before an element is supported. Enum constants get none, and
        /// anything that is not a ClsElement gets null.
        /// </summary>
        SciComment SciLanguageHelper.GetComment(SciObject obj, bool before) {
            if (!before) return null;
            ClsElement element = obj as ClsElement;
            // Asks for the kind through SavePreviousQualifiedName() rather than reading obj.Kind.
            if (element != null && element.SavePreviousQualifiedName().Kind == SciElementKind.Field) return null;
            if (element != null) return new ClsDocComment(element);
            return null;
        }

        bool SciLanguageHelper.IsVoidType(string type) {
            return false;
        }

        void SciLanguageHelper.ProcessPackageRename(SciNamespace Package, string oldName) {
            throw new NotImplementedException(" don't use");
        }

        void SciLanguageHelper.PackageContextChanged(SciNamespace Package, string oldName) {
            throw new NotImplementedException("don't use");
        }

        #endregion

        #region SciNetHelper Members

        /// <summary>
        /// Only ClsElements whose syntax node is an AttributedNode have attributes. Namespaces,
        /// files, other objects and any request for a section after the anchor all return null.
        /// </summary>
        SciAttributeSection SciLanguageHelper.GetAttributeSection(SciObject anchor, bool before) {
            if (!before) return null;

            if (anchor is SciNamespace)
                return null;

            if (anchor is ClsObject) {
                NodeList vsnetAnchor = null;
                if (anchor is ClsElement) {
                    SyntaxNode vsObject = ((ClsElement)anchor).AsObject();
                    if (vsObject is AttributedNode) { //another check for code elements: only these have "AttributeSection" concept
                        vsnetAnchor = ((AttributedNode)vsObject).Attributes;
                    }
                }
                if (vsnetAnchor != null)
                    return new ClsAttributeSection((ClsObject)anchor, vsnetAnchor);
                else
                    return null;
            }

            if (anchor is ClsFile) {
                return null;
            }

            return null;
        }

        SciAttributeSection SciLanguageHelper.AddAttributeSection(SciObject anchor, bool before) {
            if (!before) return null;
            return null;
        }

        bool SciLanguageHelper.CanAddAttributeSection(SciObject anchor, bool before) {
            // Always false, whatever the value of before.
            return false && before;
        }
        #endregion

        #region SciCSharpHelper Members
        /// <summary>
        /// Constructor initializers are offered only for the "csharp" language, and only for a
        /// ClsMethod whose kind is CONSTRUCTOR. Every other case returns null.
        /// </summary>
        SciExpressionList SciLanguageHelper.GetConstructorInitializerList(SciMethod constructor) {
            if ("csharp".Equals(_language)) {
                if (constructor.Kind == SciElementKind.Constructor && constructor is ClsMethod) {
                    return new ClsConstructorInitializerList((ClsMethod)constructor);
                }
            }
            return null;
        }

        /// <summary>
        /// Only files and directive scopes carry directives. Any other scope throws
        /// NotImplementedException instead of returning an empty list, so callers must pass one of
        /// these two.
        /// </summary>
        System.Collections.IEnumerable SciLanguageHelper.GetDirectiveList(SciScope scope) {
            // a namespace's directives (ClsDirectiveScope) wait for the syntax tree's NamedElementBase
            if (scope is ClsFile) {
#if SCI_STATEMENT_TREE
                return ((ClsFile)scope).getDirectives();
            } else if (scope is ClsDirectiveScope) {
                return ((ClsDirectiveScope)scope).getDirectives();
#else
                return ((ClsFile)scope).CollectEdits().GetEntries();
#endif
            } else {
                throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Arguments that are not ExpressionBase cannot be inspected and report UNKNOWN.
        /// </summary>
        SciParameterPassingMode SciLanguageHelper.GetParameterPassingMode(SciExpression argument) {
#if SCI_STATEMENT_TREE
            if (argument is ExpressionBase) {
                return UtilityHolder.GetParameterPassingMode((ExpressionBase)argument);
            }
            return SciParameterPassingMode.UNKNOWN;
#else
            // an argument of the statement tree (ExpressionBase, in no part) is never handed in
            return SciParameterPassingMode.Other;
#endif
        }
        #endregion

        /// <summary>
        /// Casting to the interface reaches the explicit SciLanguageHelper implementations, which
        /// "this" alone cannot call.
        /// </summary>
        private SciLanguageHelper AsLanguageHelper() {
            return this;
        }

        bool com.tormera.openapi.sci.SciLanguageHelper.isValidIdentifier(string name) {
            return AsLanguageHelper().IsValidIdentifier(name);
        }

        string com.tormera.openapi.sci.SciLanguageHelper.getShortClassName(string qualifiedName) {
            return AsLanguageHelper().GetShortClassName(qualifiedName);
        }

        string com.tormera.openapi.sci.SciLanguageHelper.convertMemberQualifiedNameToPresentableForm(string qName) {
            return AsLanguageHelper().ConvertMemberQualifiedNameToPresentableForm(qName);
        }

        string com.tormera.openapi.sci.SciLanguageHelper.convertMemberSignatureToPresentableForm(string signature, com.tormera.openapi.sci.SciClass containingClass) {
            return AsLanguageHelper().ConvertMemberSignatureToPresentableForm(signature, (SciClass)containingClass);
        }

        string com.tormera.openapi.sci.SciLanguageHelper.getProperty(com.tormera.openapi.sci.SciElement element, string key) {
            return AsLanguageHelper().GetProperty((SciElement)element, key);
        }

        string com.tormera.openapi.sci.SciLanguageHelper.setProperty(com.tormera.openapi.sci.SciElement element, string key, string value) {
            return AsLanguageHelper().SetProperty((SciElement)element, key, value);
        }

        /// <summary>
        /// The spelling GetPresentableLangaugeName matches the member declared on
        /// SciLanguageHelper, so it has to stay as written here.
        /// </summary>
        string com.tormera.openapi.sci.SciLanguageHelper.getPresentableLanguageName() {
            return AsLanguageHelper().GetPresentableLangaugeName();
        }

        bool com.tormera.openapi.sci.SciLanguageHelper.isPrimitiveType(com.tormera.openapi.sci.SciType type) {
            return AsLanguageHelper().IsPrimitiveType((SciType)type);
        }

        bool com.tormera.openapi.sci.SciLanguageHelper.isPrimitiveType(string type) {
            return AsLanguageHelper().IsPrimitiveType(type);
        }

        string com.tormera.openapi.sci.SciLanguageHelper.getDefaultConstantOfType(string type) {
            return AsLanguageHelper().GetDefaultConstantOfType(type);
        }

        string com.tormera.openapi.sci.SciLanguageHelper.inquirePasteName(com.tormera.openapi.sci.SciClass sciClass, com.tormera.openapi.sci.SciMember sciMember) {
            return AsLanguageHelper().InqurePasteName((SciClass)sciClass, (SciMember)sciMember);
        }

        com.tormera.openapi.sci.SciType com.tormera.openapi.sci.SciLanguageHelper.makePointerType(com.tormera.openapi.sci.SciType type) {
            return (com.tormera.openapi.sci.SciType)AsLanguageHelper().MakePointerType((SciType)type);
        }

        com.tormera.openapi.sci.SciType com.tormera.openapi.sci.SciLanguageHelper.makeReferenceType(com.tormera.openapi.sci.SciType type) {
            return (com.tormera.openapi.sci.SciType)AsLanguageHelper().MakeReferenceType((SciType)type);
        }

        com.tormera.openapi.sci.@enum.SciFileEnumeration com.tormera.openapi.sci.SciLanguageHelper.allFiles(com.tormera.openapi.sci.SciClass sciClass) {
            return new SciFileEnumerationAdapter(AsLanguageHelper().AllFiles((SciClass)sciClass));
        }

        com.tormera.openapi.sci.@enum.SciFileEnumeration com.tormera.openapi.sci.SciLanguageHelper.allFiles(com.tormera.openapi.sci.SciMember sciMember) {
            return new SciFileEnumerationAdapter(AsLanguageHelper().AllFiles((SciMember)sciMember));
        }

        string com.tormera.openapi.sci.SciLanguageHelper.getDefaultObjectText(string key) {
            return AsLanguageHelper().GetDefaultObjectText(key);
        }

        com.tormera.openapi.sci.SciComment com.tormera.openapi.sci.SciLanguageHelper.getComment(com.tormera.openapi.sci.SciObject obj, bool before) {
            return (com.tormera.openapi.sci.SciComment)AsLanguageHelper().GetComment((SciObject)obj, before);
        }

        bool com.tormera.openapi.sci.SciLanguageHelper.isVoidType(string type) {
            return AsLanguageHelper().IsVoidType(type);
        }

        /// <summary>
        /// The cast to SciMethod throws InvalidCastException if the operation passed in is not a
        /// SciMethod.
        /// </summary>
        com.tormera.openapi.sci.SciExpressionList com.tormera.openapi.sci.SciLanguageHelper.getConstructorInitializerList(com.tormera.openapi.sci.SciOperation constructor) {
            return (com.tormera.openapi.sci.SciExpressionList)AsLanguageHelper().GetConstructorInitializerList((SciMethod)constructor);
        }

        com.tormera.openapi.sci.SciNetAttributeSection com.tormera.openapi.sci.SciNetHelper.getAttributeSection(com.tormera.openapi.sci.SciObject anchor, bool before) {
            return (com.tormera.openapi.sci.SciNetAttributeSection)AsLanguageHelper().GetAttributeSection((SciObject)anchor, before);
        }

        com.tormera.openapi.sci.SciNetAttributeSection com.tormera.openapi.sci.SciNetHelper.addAttributeSection(com.tormera.openapi.sci.SciObject anchor, bool before) {
            return (com.tormera.openapi.sci.SciNetAttributeSection)AsLanguageHelper().AddAttributeSection((SciObject)anchor, before);
        }

        bool com.tormera.openapi.sci.SciNetHelper.canAddAttributeSection(com.tormera.openapi.sci.SciObject anchor, bool before) {
            return AsLanguageHelper().CanAddAttributeSection((SciObject)anchor, before);
        }

        /// <summary>
        /// The enum is returned as its underlying int because the older interface declares an int
        /// result.
        /// </summary>
        int com.tormera.openapi.sci.SciNetHelper.getParameterPassingMode(com.tormera.openapi.sci.SciExpression argument) {
            return (int)AsLanguageHelper().GetParameterPassingMode((SciExpression)argument);
        }

        /// <summary>
        /// The older API has room for one initializer. The first expression in the list is
        /// returned, and null is returned when there is no list or it is empty.
        /// </summary>
        com.tormera.openapi.sci.SciExpression com.tormera.openapi.sci.SciCSharpHelper.getConstructorInitializer(com.tormera.openapi.sci.SciOperation constructor) {
            SciExpressionList list = AsLanguageHelper().GetConstructorInitializerList((SciMethod)constructor);
            if (list != null && list.Expressions != null) {
                foreach (SciExpression expression in list.Expressions) {
                    return (com.tormera.openapi.sci.SciExpression)expression;
                }
            }
            return null;
        }

        com.tormera.openapi.util.@enum.StringEnumeration com.tormera.openapi.sci.SciCSharpHelper.tagAttributeNames(com.tormera.openapi.sci.SciTag tag) {
            return new StringEnumerationAdapter(StubEmptyEnumerable.GetInstance);
        }

        string com.tormera.openapi.sci.SciCSharpHelper.getTagAttributeValue(com.tormera.openapi.sci.SciTag tag, string attributeName) {
            return null;
        }

        void com.tormera.openapi.sci.SciCSharpHelper.setTagAttributeValue(com.tormera.openapi.sci.SciTag tag, string attributeName, string value) {
        }
    }

}
