/*
 * Walks all classes of a project depth-first and hands each one to the abstract processClass hook.
 * searchModel gets the project's root namespace from the gate and starts there. Each namespace
 * visits its classes before its nested namespaces, and each class is processed before its inner
 * classes. An exception from processClass stops the walk and propagates to the caller.
 */
using System.Runtime.CompilerServices;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;
using java.lang;
using com.elrevia.refactoring.gate;
using com.elrevia.refactoring.service;
using com.elrevia.tg.sci;
using com.elrevia.tg.sci.enums;

namespace com.elrevia.refactoring.plugins.searcher.inheritance
{
    public abstract class AbstractClassSearcher
    {
        /// <summary>
        /// Called once for every class the walk reaches, and always for an outer class before its
        /// inner classes.
        /// </summary>
        [JavaThrownExceptions("1;com/elrevia/refactoring/service/RefactoringException;")]
        public abstract void processClass(SciClass cls);

        [JavaThrownExceptions("1;com/elrevia/refactoring/service/RefactoringException;")]
        public virtual void searchNamespace(SciNamespace pkg)
        {
            this.searchClassEnumeration(pkg.classes());
            this.searchNamespaceEnumeration(pkg.namespaces());
        }

        [JavaThrownExceptions("1;com/elrevia/refactoring/service/RefactoringException;")]
        public virtual void searchModel(SciProject projectToSearchIn)
        {
            SciNamespace rootNamespace = SciGateAccess.getGate().getRootNamespace(projectToSearchIn);
            this.searchNamespace(rootNamespace);
        }

        /// <summary>
        /// cls is dereferenced without a null check, so callers must pass a class.
        /// </summary>
        [JavaThrownExceptions("1;com/elrevia/refactoring/service/RefactoringException;")]
        public virtual void searchClass(SciClass cls)
        {
            this.processClass(cls);
            this.searchClassEnumeration(cls.innerClasses());
        }

        /// <summary>
        /// A null enumeration is treated as empty, the same way as in searchClassEnumeration.
        /// </summary>
        [JavaThrownExceptions("1;com/elrevia/refactoring/service/RefactoringException;")]
        public virtual void searchNamespaceEnumeration(SciNamespaceEnumeration pe)
        {
            if (pe != null)
            {
                while (pe.hasMoreElements())
                {
                    this.searchNamespace(pe.nextSciNamespace());
                }
            }
        }

        [JavaThrownExceptions("1;com/elrevia/refactoring/service/RefactoringException;")]
        public virtual void searchClassEnumeration(SciClassEnumeration ce)
        {
            if (ce != null)
            {
                while (ce.hasMoreElements())
                {
                    this.searchClass(ce.nextSciClass());
                }
            }
        }

        public AbstractClassSearcher()
        {
        }

        public override string ToString()
        {
            return ObjectImpl.jloToString(this);
        }

        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public virtual object MemberwiseClone()
        {
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
    }
}
