/*
 * Declares the editing operations that refactorings run against source. They rewrite references,
 * directives and expressions, either to point at an element or to new text. They also copy, move,
 * rename and delete members and classes, change inheritance and modifiers, and find or create
 * namespaces and imports. Most reference and expression edits return SciTextPositions, so callers
 * can follow the edited text. commit(), the timestamp checks and addAffectedFile sit beside the
 * edits. The interface fixes no order of calls, so any ordering rule belongs to the
 * implementations.
 */
using com.ms.vjsharp.cor;
using com.elrevia.tg.sci;
using com.elrevia.refactoring.plugins.util.sci;
using com.elrevia.refactoring.service;

namespace com.elrevia.refactoring.plugins.changer
{
    [JavaInterface]
    public interface Changer
    {
        SciTextPositions changeReference(SciReference @ref, SciElement referencedElement);
        SciTextPositions changeReference(SciAliasDirective aliasDirective, SciElement referencedElement);
        SciTextPositions changeReference(SciReference @ref, string newText);
        SciTextPositions changeReference(SciDirective directive, string newText);
        /// <summary>
        /// Takes a SciElementGetter rather than an element, so the element to traverse is reached
        /// through getElement(). It returns nothing, unlike the changeReference overloads, which
        /// return positions.
        /// </summary>
        void changeFutureReference(SciElementGetter toTraverse, int num, string newText);
        SciTextPositions changeReferenceInInitializer(SciExpression exp, SciExpression topExpr, SciVariable var, string newText);
        SciTextPositions replaceExpression(SciExpression expr, string newText);
        void changeParameters(SciOperation operation, string[] parameters);
        /// <summary>
        /// createClass, changeAncestor, commit and findOrCreateNamespace are the four members here
        /// declared to throw RefactoringException; callers of those must handle it.
        /// </summary>
        [JavaThrownExceptions("1;com/elrevia/refactoring/service/RefactoringException;")]
        SciClass createClass(SciProject project, string name, string @namespace, bool isInterface,
            int property, string specialName);
        void changeProperty(SciElement Element, int property, bool newValue);
        void resetExplicitImplementation(SciMember member, string newText);
        void resetOverridesModifier(SciMember member);

        SciMember copyMember(SciMember sourceMember, SciClass destinationClass);
        SciMember moveMember(SciMember sourceMember, SciClass destinationClass);
        void moveClass(SciClass sourceClass, SciNamespace destinationNamespace);
        /// <summary>
        /// The member to move and the anchor member are named by signature strings, not by objects;
        /// before chooses the side of the anchor.
        /// </summary>
        void relocateInClass(SciClass container, string subjectSignature,
            string anchorSignature, bool before);

        void makeOverride(SciMember member, bool turnOn);
        void makeAbstract(SciElement element, bool turnOn);
        void makeNew(SciMember member, bool turnOn);
        bool addInheritance(SciClass descendant, SciClass ancestor);
        [JavaThrownExceptions("1;com/elrevia/refactoring/service/RefactoringException;")]
        void changeAncestor(SciClass descendant, SciClass ancestor);

        [JavaThrownExceptions("1;com/elrevia/refactoring/service/RefactoringException;")]
        void commit();
        bool renameElement(SciElement element, string newName);
        bool delete(SciElement element);
        void ensureForward(SciObject anchor, SciClass needed);
        /// <summary>
        /// Reports through both a bool and the caller's StringBuffer; updateTimestamps is the
        /// separate call that refreshes the stored stamps.
        /// </summary>
        bool timestampsChanged(java.lang.StringBuffer sb);
        void updateTimestamps();
        void addAffectedFile(SciFile file);
        void findOrCreateImport(SciNamespaceDeclaration nspDecl, string nspName);

        [JavaThrownExceptions("1;com/elrevia/refactoring/service/RefactoringException;")]
        SciNamespace findOrCreateNamespace(SciProject project, string namespaceQualifiedName);
    }
}
