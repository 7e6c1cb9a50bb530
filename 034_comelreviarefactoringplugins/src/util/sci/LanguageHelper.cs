/*
 * Supplies the language-specific answers that refactorings need: case sensitivity, type and
 * modifier syntax, inheritance, override and implementation rules, keywords, separators and
 * bracket characters. It also generates text for variables, constructors, doc comments and using
 * directives. Refactoring code asks this interface instead of fixing one language's syntax. Some
 * members only return text, while others edit directly through a TextualChanger or return new Sci
 * objects.
 */
using com.ms.vjsharp.cor;
using com.elrevia.tg.sci;
using com.elrevia.tg.sci.enums;

namespace com.elrevia.refactoring.plugins.util.sci
{
    [JavaInterface]
    public interface LanguageHelper
    {
        bool isCaseSensitive();
        bool canBeInherited(SciClass cls);

        bool canOverride(SciMember member);
        bool canMakeOverride(SciMember member);
        bool canImplement(SciMember member);
        SciClass getInterfaceFromExplicitImplementation(SciMember member);

        void makeOverride(SciMember member, bool @override);
        void makeAbstract(SciElement element, bool turnOn);
        void makeNew(SciMember member, bool turnOn);
        void makeImplement(SciMember member, SciMember memberInAncestor);

        bool isExplicitImplementation(SciMember member);
        bool doesOverride(SciMember member);
        bool doesImplement(SciMember member);
        SciMemberEnumeration getImplementedMembers(SciMember member);
        bool canBeHiddenOrOverriden(SciMember member);
        bool canBeOverriden(SciMember member);
        /// <summary>
        /// Takes a raw java.util.Collection of members, so the type of its elements is not checked
        /// when the code is compiled.
        /// </summary>
        bool isOverrideWithDifferentName(SciMember member, java.util.Collection members);
        SciClass getPrivateVisibilityClass(SciElement element);
        string[] getPredefinedImports(SciObject obj);
        string getFqnSeparator();
        string getParametersDelimiter();
        int getSafeEnd(SciObject obj);
        bool canBeInterfaceMember(SciAttribute attr);

        Visibility[] getVisibililties();

        string getFileExtension();

        /// <summary>
        /// Builds a default value as text. isArray is passed apart from the type name, so callers
        /// give the element type and the array flag separately.
        /// </summary>
        string getDefaultConstantOfType(string typeQualifiedName, SciProject project, string referenceText, bool isArray);
        string getThisKeyword();
        string getSuperKeyword();
        bool accessParentNamespace();
        bool isPrimitiveType(string type);
        bool isInlineType(SciReference @ref);
        bool isStatic(SciElement element);
        bool isAbstract(SciElement element);
        bool isOverride(SciMember member);
        bool isArrayType(string type);
        string getCanonicalPrimitiveType(string type);
        string getPrimitiveType(string canonicalType);
        string stripArrayChars(string type);
        string stripTypeModifiers(string type);
        string getTypeModifiers(string type);
        bool areValidModifiers(string modifiers);
        /// <summary>
        /// Array brackets come back as single chars. Method and generic-parameter brackets are
        /// strings, so a language may use brackets longer than one character there.
        /// </summary>
        char getArrayLeftBracket();
        char getArrayRightBracket();
        string getMethodLeftBracket();
        string getMethodRightBracket();
        string getIntegerType();
        string createMethodParameter(string type, string name);
        /// <summary>
        /// Edits through the TextualChanger it is given rather than returning text.
        /// keepDeclRemnants decides whether the rest of the declaration survives once the listed
        /// variables are removed.
        /// </summary>
        void deleteVariableDeclaration(SciVariable[] vars, SciDeclarationStatement decl,
            changer.TextualChanger textChanger, bool keepDeclRemnants);

        string createVariableDeclaration(string type, string name, string expr);
        /// <summary>
        /// A second overload: instead of returning text like the one above, it writes the
        /// declaration through a TextualChanger at an anchor inside the owner element.
        /// </summary>
        void createVariableDeclaration(changer.TextualChanger changer, SciElement owner, SciObject anchor, string type, string name, string expr);

        string renameLocalVariable(string newName, SciVariable variable);
        string createVariableInitialization(string name, string value);

        string createConstructorText(string name, string bodyText, string indent);
        SciMember createConstructorFromText(SciClass cls, string bodyText, string indent);
        string makeDocComment(string text, string indent);

        /// <summary>
        /// Resolves a plain name against a scope and owner, so no existing SciReference is needed.
        /// </summary>
        SciElement resolveReference(string name,
            com.elrevia.tg.sci.SciScope scope, com.elrevia.tg.sci.SciObject owner);
        bool hidesMember(SciClass cls, string signature);
        SciMember getAccessorMember(SciAccessor accessor);

        /// <summary>
        /// Takes an int mode, as getDirectivePastingMode returns an int; DirectivePastingMode
        /// defines three named int codes for pasting.
        /// </summary>
        SciDirective createUsingDirective(string namespaceName, SciProject project, int mode);
        SciFile getFileToPasteInto(string namespaceName, SciProject project);
        string getNewFileName(string className, string namespaceName, SciProject project);

        string getReferenceName(SciClass cls);

        bool doesNeedImportForFQName();
        string decorateType(string newReferenceText, SciType originalType);
        int getDirectivePastingMode(string qualifiedName, SciScope containingScope);
        bool shouldAddBackwardDependency(SciMember ifMember);
        string getGenericParamsLeftBracket();
        string getGenericParamsRightBracket();
    }
}
