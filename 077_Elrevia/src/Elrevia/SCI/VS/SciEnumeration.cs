/*
 * Wraps .NET IEnumerable collections as the Java-style enumeration interfaces of the com.tormera
 * API. AbstractEnumerationAdapter does the work with one element of look-ahead: it advances the
 * .NET enumerator at construction and after each nextElement, so hasMoreElements only reports a
 * cached result. Each subclass adds one or two typed next methods that return nextElement cast to
 * its element type. The subclass chain mirrors the interface chain, so an adapter for a narrow
 * type also answers the wider typed calls, and every typed call consumes the same shared cursor.
 */
using System;
using System.Collections;
using com.tormera.openapi.util.@enum;
using com.tormera.openapi.sci.@enum;
using com.tormera.openapi.sci;
using java.util;

namespace Elrevia.SCI.VS{
public abstract class AbstractEnumerationAdapter : java.util.Enumeration
  {

    /// <summary>
    /// Reset puts the cursor before the first item, and the immediate moveNext primes the
    /// look-ahead. Example: for [a, b] the constructor leaves enumHasMore true, the first
    /// nextElement returns a and advances to b, and the second returns b and sets enumHasMore
    /// false.
    /// </summary>
    internal AbstractEnumerationAdapter( IEnumerable e )
    {
      enumerator = e.GetEnumerator();
      enumerator.Reset();
      moveNext();
    }

    /// <summary>
    /// Never advances; it only reports what the latest MoveNext returned, so repeated calls give
    /// the same answer.
    /// </summary>
    public bool hasMoreElements()
    {
      return enumHasMore;
    }
	
    /// <summary>
    /// Callers must check hasMoreElements first, since past the end this reads Current after
    /// MoveNext has returned false; Current is read before advancing because advancing changes it.
    /// </summary>
    public Object nextElement()
    {
      Object o = enumerator.Current;
      moveNext();
      return o;
    }

    private void moveNext()
    {
      enumHasMore = enumerator.MoveNext();
    }

    /// <summary>
    /// Always sits on the element that the next nextElement call will return.
    /// </summary>
    private IEnumerator enumerator;
    /// <summary>
    /// Result of the latest MoveNext, true while the element under the cursor exists.
    /// </summary>
    private bool enumHasMore;
  }



  /// <summary>
  /// nextString shares the cursor with nextElement; a null element comes back as null, and an
  /// element that is not a string fails the cast with InvalidCastException.
  /// </summary>
  public class StringEnumerationAdapter : AbstractEnumerationAdapter, com.tormera.openapi.util.@enum.StringEnumeration
  {

    public StringEnumerationAdapter(System.Collections.IEnumerable e) : base(e)
    {
    }


    String StringEnumeration.nextString()
    {
      return (String)this.nextElement();
    }
  }
 
  /// <summary>
  /// Same look-ahead and cast rules, applied to projects.
  /// </summary>
  public class SciProjectEnumerationAdapter : AbstractEnumerationAdapter, com.tormera.openapi.sci.@enum.SciProjectEnumeration
    {
    
      public SciProjectEnumerationAdapter(System.Collections.IEnumerable e) : base(e)
      {
      }

        com.tormera.openapi.sci.SciProject SciProjectEnumeration.nextSciProject()
      {
        return (com.tormera.openapi.sci.SciProject) this.nextElement();
      }
    }
  

  /// <summary>
  /// Root of the object branch: the element, expression, file, tag, statement and net-attribute
  /// adapters derive from it, so each of them also answers nextSciObject.
  /// </summary>
  public class SciObjectEnumerationAdapter : AbstractEnumerationAdapter, com.tormera.openapi.sci.@enum.SciObjectEnumeration
  {
    
    public SciObjectEnumerationAdapter(System.Collections.IEnumerable e) : base(e)
    {
    }

    com.tormera.openapi.sci.SciObject SciObjectEnumeration.nextSciObject()
    {
      return (com.tormera.openapi.sci.SciObject) this.nextElement();
    }
  }




  /// <summary>
  /// nextSciObject and nextSciElement read the one shared cursor, so mixing them skips nothing, but
  /// every call consumes one element.
  /// </summary>
  public class SciElementEnumerationAdapter : SciObjectEnumerationAdapter, com.tormera.openapi.sci.@enum.SciElementEnumeration
  {
    public SciElementEnumerationAdapter(System.Collections.IEnumerable e) : base(e)
    {
    }

    com.tormera.openapi.sci.SciElement SciElementEnumeration.nextSciElement()
    {
      return (com.tormera.openapi.sci.SciElement) this.nextElement();
    }
  }




  /// <summary>
  /// Answers both inheritance and reference calls by casting the same next element differently, so
  /// the sequence can be walked as references; each element must be castable to whichever type is
  /// requested.
  /// </summary>
  public class SciInheritanceEnumerationAdapter : SciElementEnumerationAdapter, com.tormera.openapi.sci.@enum.SciInheritanceEnumeration
  {
    public SciInheritanceEnumerationAdapter(System.Collections.IEnumerable e) : base(e)
    {
    }

    com.tormera.openapi.sci.SciInheritance  SciInheritanceEnumeration.nextSciInheritance()
    {
      return (com.tormera.openapi.sci.SciInheritance)this.nextElement();
    }

    com.tormera.openapi.sci.SciReference SciReferenceEnumeration.nextSciReference()
    {
      return (com.tormera.openapi.sci.SciReference)this.nextElement();
    }
  }


  /// <summary>
  /// Base for the attribute and operation adapters, which add their own typed calls on top of
  /// nextSciMember.
  /// </summary>
  public class SciMemberEnumerationAdapter : SciElementEnumerationAdapter, com.tormera.openapi.sci.@enum.SciMemberEnumeration
  {
    public SciMemberEnumerationAdapter(System.Collections.IEnumerable e) : base(e)
    {
    }

    com.tormera.openapi.sci.SciMember SciMemberEnumeration.nextSciMember()
    {
      return (com.tormera.openapi.sci.SciMember) this.nextElement();
    }
  }


  /// <summary>
  /// nextSciVariable is also answered here, casting the same next element as nextSciAttribute
  /// would.
  /// </summary>
  public class SciAttributeEnumerationAdapter : SciMemberEnumerationAdapter, com.tormera.openapi.sci.@enum.SciAttributeEnumeration
  {
    public SciAttributeEnumerationAdapter(System.Collections.IEnumerable e) : base(e)
    {
    }

    com.tormera.openapi.sci.SciAttribute SciAttributeEnumeration.nextSciAttribute()
    {
      return (com.tormera.openapi.sci.SciAttribute) this.nextElement();
    }

    com.tormera.openapi.sci.SciVariable SciVariableEnumeration.nextSciVariable()
    {
      return (com.tormera.openapi.sci.SciVariable) this.nextElement();
    }
  }



  /// <summary>
  /// nextSciFunction consumes the same cursor as nextSciOperation, so a caller may use either.
  /// </summary>
  public class SciOperationEnumerationAdapter : SciMemberEnumerationAdapter, com.tormera.openapi.sci.@enum.SciOperationEnumeration
  {
    public SciOperationEnumerationAdapter(System.Collections.IEnumerable e) : base(e)
    {
    }

    com.tormera.openapi.sci.SciOperation SciOperationEnumeration.nextSciOperation()
    {
      return (com.tormera.openapi.sci.SciOperation) this.nextElement();
    }

    com.tormera.openapi.sci.SciFunction SciFunctionEnumeration.nextSciFunction()
    {
      return (com.tormera.openapi.sci.SciFunction) this.nextElement();
    }
  }


  /// <summary>
  /// Same pattern for classes, reachable also as elements and objects.
  /// </summary>
  public class SciClassEnumerationAdapter : SciElementEnumerationAdapter, com.tormera.openapi.sci.@enum.SciClassEnumeration
  {
    public SciClassEnumerationAdapter(System.Collections.IEnumerable e) : base(e)
    {
    }

    com.tormera.openapi.sci.SciClass SciClassEnumeration.nextSciClass()
    {
      return (com.tormera.openapi.sci.SciClass) this.nextElement();
    }
  }


  /// <summary>
  /// Same pattern for namespaces.
  /// </summary>
  public class SciNamespaceEnumerationAdapter : SciElementEnumerationAdapter, com.tormera.openapi.sci.@enum.SciNamespaceEnumeration
  {
    public SciNamespaceEnumerationAdapter(System.Collections.IEnumerable e) : base(e)
    {
    }

    com.tormera.openapi.sci.SciNamespace SciNamespaceEnumeration.nextSciNamespace()
    {
      return (com.tormera.openapi.sci.SciNamespace) this.nextElement();
    }
  }



  /// <summary>
  /// Same pattern for accessors.
  /// </summary>
  public class SciAccessorEnumerationAdapter : SciElementEnumerationAdapter, com.tormera.openapi.sci.@enum.SciAccessorEnumeration
  {
    public SciAccessorEnumerationAdapter(System.Collections.IEnumerable e) : base(e)
    {
    }

    com.tormera.openapi.sci.SciAccessor SciAccessorEnumeration.nextSciAccessor()
    {
      return (com.tormera.openapi.sci.SciAccessor) this.nextElement();
    }
  }



  /// <summary>
  /// Derives from the element adapter, not from the attribute adapter, although both answer
  /// nextSciVariable.
  /// </summary>
  public class SciVariableEnumerationAdapter : SciElementEnumerationAdapter, com.tormera.openapi.sci.@enum.SciVariableEnumeration
  {
    public SciVariableEnumerationAdapter(System.Collections.IEnumerable e) : base(e)
    {
    }

    com.tormera.openapi.sci.SciVariable SciVariableEnumeration.nextSciVariable()
    {
      return (com.tormera.openapi.sci.SciVariable) this.nextElement();
    }
  }



/// <summary>
/// Parameters can be read through this adapter as parameters, variables, elements or objects.
/// </summary>
public class SciParameterEnumerationAdapter : SciVariableEnumerationAdapter, com.tormera.openapi.sci.@enum.SciParameterEnumeration
{
    public SciParameterEnumerationAdapter(System.Collections.IEnumerable e) : base(e)
    {
    }

    com.tormera.openapi.sci.SciParameter SciParameterEnumeration.nextSciParameter()
    {
      return (com.tormera.openapi.sci.SciParameter) this.nextElement();
    }
  }


  /// <summary>
  /// Expressions, statements, files, tags and net attributes derive straight from the object
  /// adapter, so they do not answer nextSciElement.
  /// </summary>
  public class SciExpressionEnumerationAdapter : SciObjectEnumerationAdapter, com.tormera.openapi.sci.@enum.SciExpressionEnumeration
  {
    public SciExpressionEnumerationAdapter(System.Collections.IEnumerable e) : base(e)
    {
    }

    com.tormera.openapi.sci.SciExpression SciExpressionEnumeration.nextSciExpression()
    {
      return (com.tormera.openapi.sci.SciExpression) this.nextElement();
    }
  }


  public class SciFileEnumerationAdapter : SciObjectEnumerationAdapter, com.tormera.openapi.sci.@enum.SciFileEnumeration
  {
    public SciFileEnumerationAdapter(System.Collections.IEnumerable e) : base(e)
    {
    }

    com.tormera.openapi.sci.SciFile SciFileEnumeration.nextSciFile()
    {
      return (com.tormera.openapi.sci.SciFile) this.nextElement();
    }
  }



  public class SciTagEnumerationAdapter : SciObjectEnumerationAdapter, com.tormera.openapi.sci.@enum.SciTagEnumeration
  {
    public SciTagEnumerationAdapter(System.Collections.IEnumerable e) : base(e)
    {
    }

    com.tormera.openapi.sci.SciTag SciTagEnumeration.nextSciTag()
    {
      return (com.tormera.openapi.sci.SciTag) this.nextElement();
    }
  }



  public class SciStatementEnumerationAdapter : SciObjectEnumerationAdapter, com.tormera.openapi.sci.@enum.SciStatementEnumeration
  {
    public SciStatementEnumerationAdapter(System.Collections.IEnumerable e) : base(e)
    {
    }

    com.tormera.openapi.sci.SciStatement SciStatementEnumeration.nextSciStatement()
    {
      return (com.tormera.openapi.sci.SciStatement) this.nextElement();
    }
  }


  public class SciNetAttributeEnumerationAdapter : SciObjectEnumerationAdapter, com.tormera.openapi.sci.@enum.SciNetAttributeEnumeration
  {
    public SciNetAttributeEnumerationAdapter(System.Collections.IEnumerable e) : base(e)
    {
    }

    com.tormera.openapi.sci.SciNetAttribute SciNetAttributeEnumeration.nextSciNetAttribute()
    {
      return (com.tormera.openapi.sci.SciNetAttribute) this.nextElement();
    }
  }
}
