/*
 * Turns a chain of argument syntax nodes into a list of expressions for two parallel interface
 * families: the C# SCI interfaces and the com.tormera.openapi.sci ones. The C# Expressions getter
 * does the real work. It follows the argument chain and builds each expression through
 * ExpressionFactory, using the owner's containing scope, the owner and the stored body block. The
 * lower-case methods adapt those results for the second family. They wrap enumerations in adapters
 * and cast objects between the two interface sets.
 */
using Elrevia.SCI;
using EnvDTE;
using Elrevia.SCI.VS;
using VSLangProj;
using System.Collections;
using Elrevia.CSharp;

class ArgumentList2 : SciExpressionList, SciContainer, com.tormera.openapi.sci.SciExpressionList, com.tormera.openapi.sci.SciContainer
{
    private SciFile sciFile;
    private SyntaxNode argListNode;
    private SciObject owner;
    private CodeBlock bodyBlock;
    /// <summary>
    /// owner becomes both the parent and the scope source of every argument expression built from
    /// nodeArgList.
    /// </summary>
    public ArgumentList2 (SciFile sciFile, SyntaxNode nodeArgList, SciObject owner, CodeBlock bodyBlock)
    {
        this.argListNode = nodeArgList;
        this.owner = owner;
        this.sciFile = sciFile;
        this.bodyBlock = bodyBlock;
    }
    
    internal CodeBlock GetBodyBlock ()
    {
        return bodyBlock;
    }
    
    IEnumerable SciExpressionList.Expressions
    {
        get
        {
            // A missing argument node gives an empty sequence rather than null, so callers can
            // enumerate without checking.
            if (argListNode == null)
            {
                return new EmptyEnumerable();
            }
            if (!(argListNode is ArgumentNode))
            {
                Diagnostics.Fail("invalid node type (CSharp.Arg expected)");
                return new EmptyEnumerable();
            }
            // Each read builds a new list, so repeated enumeration creates new expression objects
            // instead of reusing earlier ones.
            ArrayList ret = new ArrayList();
            ArgumentNode nodeArg = argListNode as ArgumentNode;
            // Nodes are visited in chain order by following NextArgument until it is null. For
            // three chained nodes the list holds three expressions, unless the factory returns
            // null for one; that one is dropped and the list gets shorter.
            for (; nodeArg != null; nodeArg = nodeArg.NextArgument)
            {
                SciExpression value = ExpressionFactory.CreateExpression(sciFile, owner.ContainingScope, nodeArg, owner, GetBodyBlock());
                if (null != value)
                {
                    ret.Add((SciObject)value);
                }
            }
            return ret;
        }
    }
    
    string SciExpressionList.Text
    {
        get
        {
            Diagnostics.Fail();
            return null;
        }
        
        set
        {
            Diagnostics.Fail();
        }
    }
    
    bool SciExpressionList.CanSetText (string value)
    {
        Diagnostics.Fail();
        return false;
    }
    
    IEnumerable SciContainer.Objects
    {
        get
        {
            Diagnostics.Fail();
            return new EmptyEnumerable();
        }
    }
    
    SciObject SciContainer.Paste (SciObject obj, SciObject anchor, bool before)
    {
        Diagnostics.Fail();
        return null;
    }
    
    bool SciContainer.CanPaste (SciObject obj, SciObject anchor, bool before)
    {
        Diagnostics.Fail();
        return false;
    }
    
    /// <summary>
    /// Explicit interface members can only be reached through an interface-typed reference. These
    /// helpers supply one, so the Java-facing methods below can call the C# members.
    /// </summary>
    private SciExpressionList AsExpressionList ()
    {
        return this;
    }
    
    private SciContainer AsContainer ()
    {
        return this;
    }
    
    /// <summary>
    /// Wraps the newly built expression list in an enumeration adapter for the second interface
    /// family.
    /// </summary>
    com.tormera.openapi.sci.@enum.SciExpressionEnumeration com.tormera.openapi.sci.SciExpressionList.expressions ()
    {
            return new SciExpressionEnumerationAdapter(this.AsExpressionList().Expressions);
    }
    
    string com.tormera.openapi.sci.SciExpressionList.getText ()
    {
            return this.AsExpressionList().Text;
    }
    
    void com.tormera.openapi.sci.SciExpressionList.setText (string text)
    {
            this.AsExpressionList().Text = text;
    }
    
    bool com.tormera.openapi.sci.SciExpressionList.canSetText (string text)
    {
            return this.AsExpressionList().CanSetText(text);
    }
    
    /// <summary>
    /// Arguments arrive as the second family's types and are cast to the C# ones, and the result is
    /// cast back. The same objects must therefore implement both families, or the cast throws
    /// InvalidCastException; null passes through unchanged.
    /// </summary>
    com.tormera.openapi.sci.SciObject com.tormera.openapi.sci.SciContainer.paste (com.tormera.openapi.sci.SciObject @object, com.tormera.openapi.sci.SciObject anchor, bool before)
    {
            return (com.tormera.openapi.sci.SciObject)(this.AsContainer().Paste((SciObject)@object, (SciObject)anchor, before));
    }
    
    bool com.tormera.openapi.sci.SciContainer.canPaste (com.tormera.openapi.sci.SciObject @object, com.tormera.openapi.sci.SciObject anchor, bool before)
    {
            return this.AsContainer().CanPaste((SciObject)@object, (SciObject)anchor, before);
    }
    
    com.tormera.openapi.sci.@enum.SciObjectEnumeration com.tormera.openapi.sci.SciContainer.objects ()
    {
            return new SciObjectEnumerationAdapter(this.AsContainer().Objects);
    }
}
