/*
 * Provides the shared part of the refactoring changer: subclasses supply renaming, reference
 * rewriting and commit, while this class carries out structural edits on the Sci model by asking
 * each object whether an action is allowed before doing it. Classes and namespaces are created
 * through the gate from SciGateAccess and then pasted into place. Inheritance entries are built
 * with the project factory and placed in extends or implements lists. Members are copied or moved
 * with a Delphi accessor paste policy switched around the operation. A map of file timestamps lets
 * callers register the files they touch, check later whether any changed, and reset the baseline.
 * ChangerFactory hands out the concrete changer.
 */
using System;
using System.Text;
using com.ms.vjsharp.cor;
using com.elrevia.tg.sci;
using com.elrevia.tg.sci.enums;
using com.elrevia.refactoring.plugins.util.sci;
using com.elrevia.refactoring.gate;
using com.elrevia.refactoring.plugins.diagnostic;
using com.elrevia.refactoring.service;
using com.elrevia.refactoring.plugins.changer;
using com.elrevia.refactoring.api;

namespace com.elrevia.refactoring.plugins.changer
{
    /// <summary>
    /// Concrete helpers here reach the abstract naming logic only through getRefNameToChange, which
    /// calls getNewElementName.
    /// </summary>
    [JavaInterfaces("1;com/elrevia/refactoring/plugins/changer/Changer;"), JavaFlags(1056)]
    public abstract class ChangerBase : Changer
    {
        /// <summary>
        /// Supplies the text that getRefNameToChange puts into a reference; DeepChangerImpl returns
        /// the element's current name.
        /// </summary>
        [JavaFlags(1028)]
        public abstract System.String getNewElementName(com.elrevia.tg.sci.SciElement element);
        public abstract void  changeFutureReference(com.elrevia.refactoring.plugins.util.sci.SciElementGetter toTraverse, int num, System.String newText);
        public abstract void  changeParameters(com.elrevia.tg.sci.SciOperation operation, System.String[] parameters);
        /// <summary>
        /// In DeepChangerImpl this overload returns the positions of the changed text, or null when
        /// no strategy fits.
        /// </summary>
        public abstract com.elrevia.tg.sci.SciTextPositions changeReference(com.elrevia.tg.sci.SciReference @ref, com.elrevia.tg.sci.SciElement referencedElement);
        public abstract com.elrevia.tg.sci.SciTextPositions changeReference(com.elrevia.tg.sci.SciAliasDirective aliasDirective, com.elrevia.tg.sci.SciElement referencedElement);
        public abstract com.elrevia.tg.sci.SciTextPositions changeReference(com.elrevia.tg.sci.SciReference @ref, System.String newText);
        public abstract com.elrevia.tg.sci.SciTextPositions changeReference(com.elrevia.tg.sci.SciDirective directive, System.String newText);
        /// <summary>
        /// Tries to replace reference inside initializer.
        ///
        /// Example: int x = a + f();
        ///
        /// If we want to rename 'a' we use this method.
        ///
        /// Parameters are:
        ///		SciExpression	exp:		'a' in our example
        ///		SciExpression	topExpr:	'a + f()' in our example
        ///		SciVariable		var:		'x' in our example
        ///		System.String			newText:	new name, for example 'y'
        ///
        /// Examples of problems:
        ///
        /// -exp does not have names
        /// 1) int x = a + f();
        ///     it seems that 'a' doesn't have name but has id.
        /// 2) Object x = arr[0];
        ///     there is no any named thing except 'var' that can be renamed.
        /// </summary>
        /// <param name="">exp - expression that should be renamed</param>
        public abstract com.elrevia.tg.sci.SciTextPositions changeReferenceInInitializer(com.elrevia.tg.sci.SciExpression exp, com.elrevia.tg.sci.SciExpression topExpr, com.elrevia.tg.sci.SciVariable var, System.String newText);
        [JavaThrownExceptions("1;com/elrevia/refactoring/service/RefactoringException;")]
        public abstract void  commit();
        public abstract void  ensureForward(com.elrevia.tg.sci.SciObject anchor, com.elrevia.tg.sci.SciClass needed);
        public abstract void  findOrCreateImport(com.elrevia.tg.sci.SciNamespaceDeclaration nspDecl, System.String nspName);
        public abstract void  moveClass(com.elrevia.tg.sci.SciClass sourceClass, com.elrevia.tg.sci.SciNamespace destinationNamespace);
        public abstract void  relocateInClass(com.elrevia.tg.sci.SciClass container, System.String subjectSignature, System.String anchorSignature, bool before);
        public abstract bool renameElement(com.elrevia.tg.sci.SciElement element, System.String newName);
        public abstract com.elrevia.tg.sci.SciTextPositions replaceExpression(com.elrevia.tg.sci.SciExpression expr, System.String newText);
        public abstract void  resetExplicitImplementation(com.elrevia.tg.sci.SciMember member, System.String newText);

        public abstract void  resetOverridesModifier(com.elrevia.tg.sci.SciMember member);
        /// <summary>
        /// support method for D13 till Delphi get the function to find first namespace
        /// </summary>
        [JavaThrownExceptions("1;com/elrevia/refactoring/service/RefactoringException;")]
        public virtual com.elrevia.tg.sci.SciClass createClass(com.elrevia.tg.sci.SciProject project, System.String className, System.String namespaceName, bool isInterface, int property, System.String specialName)
        {
            // A detached class is made by the gate first, taking the special-class path with
            // specialName only for property values 33 and 34 and otherwise honouring isInterface.
            // It is then pasted into the namespace found or created for namespaceName. A
            // RefactoringException is thrown if the gate returns null, if namespace lookup or
            // creation fails, or if the namespace refuses the paste.
            com.elrevia.tg.sci.SciClass clazz;
            if (property == 33 || property == 34)
            {
                clazz = SciGateAccess.getGate().createSpecialClass(project, specialName, property);
            }
            else
            {
                clazz = SciGateAccess.getGate().createClass(project, isInterface);
            }
            if (clazz == null)
            {
                throw new RefactoringException(I18n.getInstance().loadString("ChangerBase.cant.create.class", className));
            }
            // Namespace failures throw from here, before anything is pasted.
            com.elrevia.tg.sci.SciNamespace nmsp = findOrCreateNamespace(project, namespaceName);
            if (nmsp.canPaste((com.elrevia.tg.sci.SciObject)clazz, null, false))
            {
                // paste returns the object actually inserted, so clazz is reassigned and the name
                // and property are set on the inserted class, not on the detached one.
                clazz = (com.elrevia.tg.sci.SciClass)nmsp.paste((com.elrevia.tg.sci.SciObject)clazz, null, false);
                // If the model refuses either change, it is skipped without error and the class
                // keeps what the gate gave it.
                if (clazz.canSetName(className))
                {
                    clazz.setName(className);
                }
                if (clazz.canSetProperty(0, true))
                {
                    clazz.setProperty(0, true);
                }
                return clazz;
            }
            else
            {
                throw new RefactoringException(I18n.getInstance().loadString("ChangerBase.cant.paste.class", className, nmsp.getQualifiedName()));
            }
        }
        /// <summary>
        /// support method for D13 till Delphi get the function to find first namespace
        /// </summary>
        [JavaThrownExceptions("1;com/elrevia/refactoring/service/RefactoringException;")]
        public virtual com.elrevia.tg.sci.SciNamespace findOrCreateNamespace(com.elrevia.tg.sci.SciProject project, System.String namespaceQualifiedName)
        {
            // A null or empty name gives the root namespace with no gate call; for example ""
            // yields project.getRootNamespace().
            if ((namespaceQualifiedName == null) || (namespaceQualifiedName.Length == 0))
            {
                // D13 doesn't support namespaces but language is declared
                return project.getRootNamespace();
            }
            // The gate is asked to look up the namespace first and creates one only when none is
            // found, so repeated calls with the same name reuse one namespace.
            com.elrevia.tg.sci.SciNamespace returnValue = SciGateAccess.getGate().findNamespace(project, namespaceQualifiedName);
            if (returnValue == null)
            {
                returnValue = SciGateAccess.getGate().createNamespace(project, namespaceQualifiedName);
                if (returnValue == null)
                {
                    throw new RefactoringException(I18n.getInstance().loadString("ChangerBase.cant.create.namespace", namespaceQualifiedName));
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Returns nothing and does nothing when the element refuses the change, so callers cannot
        /// tell whether it was applied.
        /// </summary>
        public virtual void  changeProperty(com.elrevia.tg.sci.SciElement element, int property, bool value)
        {
            if (element.canSetProperty(property, value))
            {
                element.setProperty(property, value);
            }
        }

        /// <summary>
        /// makeOverride, makeAbstract and makeNew all hand off to the language helper chosen for
        /// the given element.
        /// </summary>
        public virtual void  makeOverride(com.elrevia.tg.sci.SciMember member, bool turnOn)
        {
            LanguageHelperAccess.getLanguageHelper(member).makeOverride(member, turnOn);
        }
        public virtual void  makeAbstract(com.elrevia.tg.sci.SciElement element, bool turnOn)
        {
            LanguageHelperAccess.getLanguageHelper(element).makeAbstract(element, turnOn);
        }
        public  virtual void  makeNew(com.elrevia.tg.sci.SciMember member, bool turnOn)
        {
            LanguageHelperAccess.getLanguageHelper(member).makeNew(member, turnOn);
        }
        /// <summary>
        /// Copies without cutting, with a null anchor and before set to false.
        /// </summary>
        public virtual com.elrevia.tg.sci.SciMember copyMember(com.elrevia.tg.sci.SciMember sourceMember, com.elrevia.tg.sci.SciClass destinationClass)
        {
            return copyMember(sourceMember, destinationClass, null, false, false);
        }

        /// <summary>
        /// Copy or cut member
        /// </summary>
        /// <param name="sourceMember">source member.</param>
        /// <param name="destinationClass">destination class.</param>
        /// <param name="anchor">anchor</param>
        /// <param name="before">before?</param>
        /// <param name="toCut">cut or not cut.</param>
        /// <returns></returns>
        public virtual com.elrevia.tg.sci.SciMember copyMember(com.elrevia.tg.sci.SciMember sourceMember, com.elrevia.tg.sci.SciClass destinationClass, com.elrevia.tg.sci.SciObject anchor, bool before, bool toCut)
        {
            // For a Delphi compound member, the accessor paste policy is set false on the source
            // while it is copied or cut and restored to true afterwards. The policy is then set
            // false on the member about to be pasted, and it is left that way after the paste.
            bool deph = sourceMember is com.elrevia.tg.sci.SciCompoundMember && sourceMember.getLanguage().Equals("delphi");
            if (deph)
            {
                ((com.elrevia.tg.sci.SciDelphiHelper)sourceMember.getProject().getLanguageHelper()).setAccessorsPastePolicy((com.elrevia.tg.sci.SciCompoundMember)sourceMember, false);
            }
            // With toCut the source member is removed from its class only when the destination
            // accepts it; otherwise the source stays in place and the method returns null.
            com.elrevia.tg.sci.SciMember targetMember = (com.elrevia.tg.sci.SciMember)sourceMember.copy();
            if (toCut && destinationClass.canPaste(targetMember, anchor, before))
            {
                // The copy made just above is dropped; the object returned by cut is the one that
                // gets pasted.
                targetMember = (com.elrevia.tg.sci.SciMember)sourceMember.cut();
            }
            if (deph)
            {
                ((com.elrevia.tg.sci.SciDelphiHelper)sourceMember.getProject().getLanguageHelper()).setAccessorsPastePolicy((com.elrevia.tg.sci.SciCompoundMember)sourceMember, true);
            }
            // The destination is checked again with the member that will actually be pasted. The
            // method returns the inserted member, or null when the paste is refused.
            if (destinationClass.canPaste(targetMember, anchor, before))
            {
                if (deph)
                {
                    ((com.elrevia.tg.sci.SciDelphiHelper)sourceMember.getProject().getLanguageHelper()).setAccessorsPastePolicy((com.elrevia.tg.sci.SciCompoundMember)targetMember, false);
                }
                com.elrevia.tg.sci.SciMember result = (com.elrevia.tg.sci.SciMember)destinationClass.paste(targetMember, anchor, before);
                return result;
            }
            return null;
        }

        /// <summary>
        /// Moving is the cut path of copyMember, with a null anchor and before set to false.
        /// </summary>
        public virtual com.elrevia.tg.sci.SciMember moveMember(com.elrevia.tg.sci.SciMember sourceMember, com.elrevia.tg.sci.SciClass destinationClass)
        {
            return copyMember(sourceMember, destinationClass, null, false, true);
        }

        public virtual bool addInheritance(com.elrevia.tg.sci.SciClass descendant, com.elrevia.tg.sci.SciClass ancestor)
        {
            // The list is chosen as follows: C++ always uses the extends list, and an interface
            // descendant uses extends. A class descendant whose ancestor is an interface uses
            // implements, and any other case uses extends. For example, class Foo with interface
            // IBar goes into Foo's implements list. Unlike changeAncestor, refusal here returns
            // false instead of throwing.
            com.elrevia.tg.sci.SciInheritanceList extendsList;
            if ("cpp".Equals(descendant.getLanguage()))
            {
                extendsList = descendant.getExtendsList();
            }
            else if (SciTools.isInterface(descendant))
            {
                extendsList = descendant.getExtendsList();
            }
            else if (SciTools.isInterface(ancestor))
            {
                extendsList = descendant.getImplementsList();
            }
            else
            {
                extendsList = descendant.getExtendsList();
            }
            // The inheritance node is made by the descendant's project factory and is pasted only
            // after it has been bound to ancestor.
            com.elrevia.tg.sci.SciInheritance inh = descendant.getProject().getFactory().newInheritance();
            if (inh.canSetReferencedElement(ancestor))
            {
                inh.setReferencedElement(ancestor);
                if (extendsList.canPaste(inh, null, false))
                {
                    extendsList.paste(inh, null, false);
                    return true;
                }
            }
            return false;
        }

        [JavaThrownExceptions("1;com/elrevia/refactoring/service/RefactoringException;")]
        public virtual void  changeAncestor(com.elrevia.tg.sci.SciClass descendant, com.elrevia.tg.sci.SciClass ancestor)
        {
            // The new inheritance is built first, so an ancestor that cannot be referenced throws
            // before any existing entry is deleted. Only the extends list is cleared; the
            // implements list is left as it is.
            com.elrevia.tg.sci.SciInheritance inh = createInheritance(ancestor);
            com.elrevia.tg.sci.SciInheritanceList il = descendant.getExtendsList();
            do
            {
                // A fresh enumeration is taken on each pass because the delete below changes the
                // list.
                com.elrevia.tg.sci.enums.SciInheritanceEnumeration en = il.inheritances();
                if (en.hasMoreElements())
                {
                    com.elrevia.tg.sci.SciInheritance o = en.nextSciInheritance();
                    if (!o.canDelete())
                    {
                        // If one entry cannot be deleted, entries already deleted stay deleted and
                        // the exception names the descendant and the new ancestor's text.
                        System.String message = I18n.getInstance().loadString("Changer.cantRemoveInheritance", descendant.getName(), inh.getText());
                        throw new RefactoringException(message);
                    }
                    o.delete();
                }
            }
            while (il.inheritances().hasMoreElements());
            // A refused paste throws here, after the old extends entries have already been
            // removed.
            pasteInheritance(il, inh, descendant);
        }

        [JavaFlags(4), JavaThrownExceptions("1;com/elrevia/refactoring/service/RefactoringException;")]
        public virtual com.elrevia.tg.sci.SciInheritance createInheritance(com.elrevia.tg.sci.SciClass ancestor)
        {
            //using factory
            com.elrevia.tg.sci.SciInheritance inh = ancestor.getProject().getFactory().newInheritance();
            if (!inh.canSetReferencedElement(ancestor))
            {
                System.String message = I18n.getInstance().loadString("Changer.cantInherit", ancestor.getName());
                throw new RefactoringException(message);
            }
            inh.setReferencedElement(ancestor);
            return inh;
        }

        [JavaFlags(4), JavaThrownExceptions("1;com/elrevia/refactoring/service/RefactoringException;")]
        public virtual void  pasteInheritance(com.elrevia.tg.sci.SciInheritanceList il, com.elrevia.tg.sci.SciInheritance inh, com.elrevia.tg.sci.SciClass sourceClass)
        {
            // sourceClass is used only to build the error message.
            if (!il.canPaste(inh, null, false))
            {
                System.String message = null;
                message = I18n.getInstance().loadString("Changer.cantPaste", inh.getText(), sourceClass.getName());
                throw new RefactoringException(message);
            }
            il.paste(inh, null, false);
        }

        /// <summary>
        /// Returns false and leaves the element alone when deletion is not allowed; for a Delphi
        /// compound member, the accessor paste policy is set false before the delete.
        /// </summary>
        public virtual bool delete(com.elrevia.tg.sci.SciElement element)
        {
            if (element.canDelete())
            {
                if (element is com.elrevia.tg.sci.SciCompoundMember && element.getLanguage().Equals("delphi"))
                {
                    ((com.elrevia.tg.sci.SciDelphiHelper)element.getProject().getLanguageHelper()).setAccessorsPastePolicy((com.elrevia.tg.sci.SciCompoundMember)element, false);
                }
                element.delete();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Maps each registered SciFile to its timestamp at registration or at the last
        /// updateTimestamps call.
        /// </summary>
        private java.util.Map fileTimestamps = new java.util.HashMap();

        public virtual void addAffectedFile(SciFile file)
        {
            // Only the first registration records a baseline; later calls for the same file do not
            // refresh it.
            if (!fileTimestamps.containsKey(file))
            {
                fileTimestamps.put(file, new java.lang.Long(file.getTimeStamp()));
            }
        }

        /// <summary>
        /// Any difference from the baseline counts, whether the file is newer or older. With a null
        /// sb it returns true at the first changed file without scanning the rest. Otherwise it
        /// appends the names of all changed files, separated by commas, to whatever sb already
        /// holds; for example, if a.cs and b.cs changed it appends "a.cs,b.cs", in HashMap
        /// iteration order.
        /// </summary>
        public virtual bool timestampsChanged(java.lang.StringBuffer sb)
        {
            bool hadChanged = false;
            bool comma = false;
            java.util.Iterator en = fileTimestamps.entrySet().iterator();
            while (en.hasNext())
            {
                java.util.Map.Entry entry = (java.util.Map.Entry)en.next();
                SciFile sciFile = (SciFile)entry.getKey();
                java.lang.Long l = (java.lang.Long)entry.getValue();
                long deff = sciFile.getTimeStamp();
                if (deff - l.longValue() != 0)
                {
                    if (sb == null)
                        return true;
                    hadChanged = true;
                    if (comma)
                        sb.append(',');
                    comma = true;
                    sb.append(sciFile.getName());
                }
            }
            return hadChanged;
        }

        /// <summary>
        /// Resets every tracked file's baseline to its current timestamp, which makes a following
        /// timestampsChanged return false until a file changes again; the set of files is not
        /// changed.
        /// </summary>
        public virtual void updateTimestamps()
        {
            java.util.Iterator en = fileTimestamps.entrySet().iterator();
            while (en.hasNext())
            {
                java.util.Map.Entry entry = (java.util.Map.Entry)en.next();
                SciFile sciFile = (SciFile)entry.getKey();
                // Replaces the value through the entry during iteration, which does not change the
                // map's structure.
                entry.setValue(new java.lang.Long(sciFile.getTimeStamp()));
            }
        }

        /// <summary>
        /// Called when some element should be renamed (see code completion for
        /// example) and the new element name (el2change) is different from the old
        /// one
        ///
        /// Descendants of this class can override the method to modify new name.
        /// For example, it can return "Ns::MyClass" instead of "MyClass".
        /// </summary>
        /// <param name="ref">reference, that should reference el2change when we finish</param>
        /// <param name="el2change">element to which we want to reference from ref</param>
        /// <returns>text which should be substituted to the reference</returns>
        [JavaFlags(4)]
        public virtual System.String getRefNameToChange(com.elrevia.tg.sci.SciReference @ref, com.elrevia.tg.sci.SciElement el2change)
        {
            // By default the reference is ignored and the result is just
            // getNewElementName(el2change), copied through a StringBuilder; the summary above
            // describes subclasses that return a qualified form instead.
            System.String newRefName = getNewElementName(el2change);
            System.Text.StringBuilder result = new System.Text.StringBuilder(newRefName);
            return result.ToString();
        }
    }

    /// <summary>
    /// Each call returns a new NonDeepChangerImpl; nothing is cached or shared between calls.
    /// </summary>
    public class ChangerFactory : System.Object
    {
        public static Changer createChanger()
        {
            return new NonDeepChangerImpl();
        }
    }

}
