using System;
using EnvDTE;
#if SCI_OTHER_VERSION_NAMES
// that version's namespaces, which no part holds
using Elrevia.SciVt;
using com.elrevia.sciex;
using com.elrevia.sciex.csharplang;
#endif
using SciClsDelegate = Elrevia.SCI.SciDelegate;
using SciClass = Elrevia.SCI.SciClass;

#if SCI_OTHER_VERSION_NAMES
using com.elrevia.sciex.generic;
#endif

namespace Elrevia.SCI.VS
{
public partial class ClsDelegate: ClsClass,
   SciDelegate,
   com.tormera.openapi.sci.SciDelegate
{
    /// <summary>
    /// Built lazily by the ParameterList getter and dropped by CodeParent, which marks its
    /// parameters deleted first.
    /// </summary>
    private ClsDelegateParameterList parameterList;
    private bool isProcedure;

    internal ClsDelegate(global::IDependencyProject clsElementSite, CodeDelegate codeDelegate): base(clsElementSite, (CodeElement)codeDelegate)
    {
    }

    /// <summary>
    /// Constructor with no code element; the kind is set to Delegate here, and isProcedure is kept
    /// for GetPreviousQualifiedName to return.
    /// </summary>
    internal ClsDelegate(bool isProcedure)
    {
        this.ArrivalKind = SciElementKind.Delegate;
        this.isProcedure = isProcedure;
    }

        internal CodeDelegate GetElementSite()
        {
            return (CodeDelegate)((ClsObject)this).GetCodeElement();
        }

        internal void SetComDelegate(CodeDelegate codeDelegate)
        {
            ((ClsObject)this).BindCodeElement((CodeElement)codeDelegate);
        }

        internal String AsObject()
        {
            // Falls back to "Delegate1" when the name cache holds no expected delegate name.
            String nameExpected = Ext.NameCash.ExpectedDelegateName;
            if(nameExpected != null)
            {
                return nameExpected;
            }
            else
            {
                return "Delegate1";
            }
        }

        // package access
       internal bool GetPreviousQualifiedName()
        {
            return isProcedure;
        }

        private global::CodeTypeRefHolder.CodeTypeRefSetter GetTypeRefSetter()
        {
            return SetReturnTypeRef;
        }

        private void SetReturnTypeRef(CodeTypeRef typeRef)
        {
            GetElementSite().Type = typeRef;
        }

        private global::CodeTypeRefHolder.SciTypeTextFactory GetTypeTextFactory()
        {
            return SetReturnTypeText;
        }

        private global::CodeTypeRefHolder.CanonicalTextGetter GetCanonicalTextGetter()
        {
            return GetCanonicalReturnTypeText;
        }

        /// <summary>
        /// The locator is taken before the signature writer edits the return type and used
        /// afterwards, so the element stays found even if the edit changes the code element.
        /// </summary>
        private CodeTypeRef SetReturnTypeText(String text)
        {
            ClsElement.ElementLocator locator = new ClsElement.ElementLocator(this);
            global::LanguageFactory.CreateSignatureWriter(((ClsObject)this).AsObject().Language).SciMethodSetReturnTypeText(GetElementSite(), text);
            locator._1();
            return GetElementSite().Type;
        }

        internal void CodeParent()
        {
            if(parameterList != null)
            {
                foreach(ClsParameter parameter in parameterList.AsParameterList().Parameters)
                {
                    parameter.MarkDeleted();
                }
                parameterList = null;
            }
        }

     SciParameterList SciDelegate.ParameterList
    {
        get
        {
            if(parameterList == null)
            {
                parameterList = new ClsDelegateParameterList(this);
            }
            return parameterList;
        }
    }

    SciType SciDelegate.ReturnType
    {
        get
        {
            // Stays null when the type cannot be read, even after the retry; the holder is built
            // with a null reference then.
            CodeTypeRef codeRef = null;
            try
            {
                codeRef = GetElementSite().Type;
            }
            catch
            {
                // Reading Type can throw when the bound code element has gone stale. The element
                // is looked up again by its saved qualified name in the project's code model, rebound
                // and read once more, and a second failure is swallowed.
                string name = ((ClsElement)this).SavePreviousQualifiedName().QualifiedName;
                string language = ((ClsObject)this).AsObject().Language;
                CodeElements codeElements = ((ClsObject)this).GetElementSite().CodeMembers as CodeElements;
                CodeElement find = global::ElementLookup.FindCodeElement(name, codeElements, false, language);
                if(find != null)
                {
                    adjustFor(find);
                    try
                    {
                        codeRef = GetElementSite().Type;
                    }
                    catch{}
                }
            }
            return new global::CodeTypeRefHolder(((ClsObject)this).GetElementSite(), codeRef, this, GetTypeRefSetter(), GetTypeTextFactory(), GetCanonicalTextGetter());
        }
        // as ClsMethod's: changes go through the setter delegates handed to CodeTypeRefHolder
        set { }
    }

    bool SciDelegate.CanSetReturnType(SciType value)
    {
        return false;
    }

    //package
    internal override void visitReferences(SciReferenceVisitor visitor, bool inDeclarationsOnly)
    {
        if(visitor == null)
        {
            return;
        }
        foreach(SciInheritance it in base.GetElementSite().Inheritances)
        {
            visitor.Invoke(it);
        }
        // Visit order: inheritances, then the return type, then each parameter type in list order.
        SciType st = ((SciDelegate)this).ReturnType;
        if(st.ReferencedElement != null)
        {
            String qn = st.ReferencedElement.QualifiedName;
        }
        visitor.Invoke(st);
        foreach(SciParameter it in((SciContainer)((SciDelegate)this).ParameterList).Objects)
        {
            visitor.Invoke(it.Type);
        }
    }
    
    //package
    internal override CodeElement AddCodeTo(CodeNamespace cn, String name)
    {
        // New delegates start as void with no parameters, at position 0 and with default access;
        // the return type and parameters are set afterwards.
        return (CodeElement)cn.AddDelegate(name, vsCMTypeRef.vsCMTypeRefVoid, 0, vsCMAccess.vsCMAccessDefault);
    }
    
    //=================================
	//Functions for Java Compatibility.
	//=================================

    private SciClsDelegate AsSciDelegate()
    {
        return this;
    }

    com.tormera.openapi.sci.SciParameterList com.tormera.openapi.sci.SciDelegate.getParameterList() {
        return (com.tormera.openapi.sci.SciParameterList)AsSciDelegate().ParameterList;
    }
    com.tormera.openapi.sci.SciType com.tormera.openapi.sci.SciDelegate.getReturnType() {
        return (com.tormera.openapi.sci.SciType)AsSciDelegate().ReturnType;
    }
}
}
