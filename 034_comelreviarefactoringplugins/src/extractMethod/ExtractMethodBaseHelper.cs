/*
 * Default implementation of ExtractMethodLanguageHelper whose methods are all virtual, so a
 * derived helper can replace any of them. As written, the preparation check does nothing and so
 * never throws. makePresentableDeclaration returns its input unchanged, and
 * canPassParametersByReference answers true. The text-building methods for the call, the method
 * declaration, variable declarations and the method body return empty strings, and no state is
 * shared between the methods.
 */
using System;
using com.elrevia.refactoring.plugins.searcher.selection;
using com.elrevia.refactoring.plugins.util.sci;
using com.elrevia.refactoring.plugins.util.sci.collections;
using com.elrevia.tg.sci;
using com.elrevia.tg.sci.enums;
using com.ms.vjsharp.cor;

namespace com.elrevia.refactoring.plugins.extractMethod
{
    [JavaFlags(32)]

    [JavaInterfaces("1;com/elrevia/refactoring/plugins/extractMethod/ExtractMethodLanguageHelper;")]
    public class ExtractMethodBaseHelper : ExtractMethodLanguageHelper
    {
        [JavaThrownExceptions("1;com/elrevia/refactoring/service/RefactoringException;")]
        public virtual void checkOnPreparation(SelectedStatementsSearcher sss)
        {
        }

        public virtual System.String createCallText(SciVariable variableToReturn, bool needsDeclaration, System.String methodName, SciVariableList parameters, bool[] parmModifiers)
        {
            return "";
        }

        public virtual System.String createMethodDeclaration(bool isStatic, Visibility visibility, SciVariable returnValue, System.String methodName, SciVariableList parameters, bool[] parmModifiers, SciThrowList throwSpecs)
        {
            return "";
        }

        /// <summary>
        /// Identity by default; the declaration is shown exactly as it was generated.
        /// </summary>
        public virtual System.String makePresentableDeclaration(System.String declaration)
        {
            return declaration;
        }

        public virtual System.String createVariableDeclaration(SciVariable var)
        {
            return "";
        }

        public virtual System.String createMethodBody(SciVariableList varsToDeclare, SciVariableList parmPrototypes, SciObjectEnumeration objects, SciVariable returnValue, System.String methodIndent, System.String bodyIndent)
        {
            return "";
        }

        /// <summary>
        /// Defaults to true, meaning the helper reports that the language can pass parameters by
        /// reference.
        /// </summary>
        public virtual bool canPassParametersByReference()
        {
            return true;
        }

        [JavaFlags(0)]
        public ExtractMethodBaseHelper()
        {
        }

        [JavaFlags(4227077)]

        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]

        public virtual System.Object MemberwiseClone()
        {
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }

        public override System.String ToString()
        {
            return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }
    }
}
