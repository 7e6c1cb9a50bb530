/*
 * Presents the initializer of a C# constructor, the base or this call after its parameter list, as
 * an expression list and a container under two interface families. Expressions finds the method's
 * parsed region and converts its initializer into one expression marked in UserData. Text reads
 * and rewrites the initializer through the scanner for the method's language. Pasting is refused
 * and Objects is null. The com.tormera members forward through private properties that return
 * this, and they wrap enumerations in adapters.
 */
using System.Collections;
using Elrevia.SCI;
using Elrevia.SCI.VS;

internal class ClsConstructorInitializerList : Elrevia.SCI.SciExpressionList, Elrevia.SCI.SciContainer, com.tormera.openapi.sci.SciExpressionList, com.tormera.openapi.sci.SciContainer
{
    /// <summary>
    /// Owning method; every member reaches the language, the element site or the syntax tree
    /// through it.
    /// </summary>
    private ClsMethod m_method;

    internal ClsConstructorInitializerList(ClsMethod method) 
    {
        m_method = method;
    }

    public IEnumerable Expressions
    {
        get
        {
            // Only C# is parsed here. Any other language, a method that is not a constructor and a
            // constructor without an initializer each get the shared empty enumerable.
            if (!((ClsObject)m_method).AsObject().Language.Equals("csharp")) 
            {
                return StubEmptyEnumerable.GetInstance; 
            }
            MethodDeclaration tree = m_method.FindEnclosingMethodRegion();
            if (tree == null || !(tree is ConstructorDeclaration)) 
            {
                return StubEmptyEnumerable.GetInstance; 
            }
            ConstructorInitializer cit = ((ConstructorDeclaration)tree).Initializer;
            if (cit == null) 
            {
                return StubEmptyEnumerable.GetInstance; 
            }
            SciExpression convertedCit = BaseClassConstructorCallTreeConverter.ConvertConstructorInitializerExpression((SciMethod)m_method, cit);
            ArrayList resultArr = new ArrayList();
            // The marker key lets code that walks the converted expression tell that it came from
            // an initializer list. Only the key's presence counts, since its value is a fresh
            // object.
            if (convertedCit != null) 
            {
                ((SciObject)convertedCit).UserData["IS_IN_CONSTRUCTOR_INITIALIZER_LIST"] = new
                       object();
            }
            resultArr.Add(convertedCit); 
            return resultArr;
        }
    }

    public string Text
    {
        get
        {
            return LanguageFactory.CreateScanner(((ClsObject)m_method).AsObject().Language).GetConstructorInitializerListText(m_method.GetElementSite()); 
        }
        set
        {
            // The locator is built from the method before the scanner rewrites the text, and
            // doSetLastCodeElement runs on it afterwards, so the two calls must keep this order.
            ClsElement.ElementLocator modTracker = new ClsElement.ElementLocator((ClsElement)m_method);
            LanguageFactory.CreateScanner(((ClsObject)m_method).AsObject().Language).SetConstructorInitializerListText(m_method.GetElementSite(), value); 
            modTracker.doSetLastCodeElement();
        }
    }

    public bool CanSetText(string value)
    {
        // The proposed text is not examined; only the method's read-only state decides.
        return !((ClsObject)m_method).AsObject().ReadOnly; 
    }

    public bool CanPaste(SciObject obj, SciObject anchor, bool before)
    {
        return false;
    }

    public SciObject Paste(SciObject obj, SciObject anchor, bool before)
    {
        return null;
    }

    public IEnumerable Objects
    {
        get
        {
            return null;
        }
    }

    /// <summary>
    /// These properties return this under the Elrevia interface types. The explicit com.tormera
    /// members below reach the Elrevia implementations through them.
    /// </summary>
    private Elrevia.SCI.SciExpressionList SciExpressionList 
    {
        get
        {
            return this; 
        }
    }
    private Elrevia.SCI.SciContainer SciContainer 
    {
        get
        {
            return this; 
        }
    }


    #region Explicitly implemented interface CMA
    com.tormera.openapi.sci.@enum.SciExpressionEnumeration com.tormera.openapi.sci.SciExpressionList.expressions()
    {
        return new SciExpressionEnumerationAdapter(this.SciExpressionList.Expressions);
    }

    string com.tormera.openapi.sci.SciExpressionList.getText()
    {
        return this.SciExpressionList.Text;
    }

    void com.tormera.openapi.sci.SciExpressionList.setText(string text)
    {
        this.SciExpressionList.Text = text;
    }

    bool com.tormera.openapi.sci.SciExpressionList.canSetText(string text)
    {
        return this.SciExpressionList.CanSetText(text);
    }

    com.tormera.openapi.sci.SciObject com.tormera.openapi.sci.SciContainer.paste(com.tormera.openapi.sci.SciObject @object, com.tormera.openapi.sci.SciObject anchor, bool before)
    {
        return (com.tormera.openapi.sci.SciObject)this.SciContainer.Paste((Elrevia.SCI.SciObject)@object, (Elrevia.SCI.SciObject)anchor, before);
    }

    bool com.tormera.openapi.sci.SciContainer.canPaste(com.tormera.openapi.sci.SciObject @object, com.tormera.openapi.sci.SciObject anchor, bool before)
    {
        return this.SciContainer.CanPaste((Elrevia.SCI.SciObject)@object, (Elrevia.SCI.SciObject)anchor, before);
    }

    com.tormera.openapi.sci.@enum.SciObjectEnumeration com.tormera.openapi.sci.SciContainer.objects()
    {
        return new SciObjectEnumerationAdapter(this.SciContainer.Objects);
    }
    #endregion Explicitly implemented interface CMA
}
