/*
 * Adapts .NET IEnumerable sequences to java.util.Enumeration and to the typed com.elrevia.tg
 * enumeration interfaces. AbstractEnumerationAdapter does all the iteration with a one-element
 * look-ahead, and each subclass only adds typed next methods that cast the result of nextElement.
 * The class hierarchy follows the interface hierarchy, so an adapter such as
 * SciParameterEnumerationAdapter also serves the variable, element and object next methods it
 * inherits.
 */
using System;
using System.Collections;
using java.util;
using com.elrevia.tg.sci.enums;
using com.elrevia.tg.util.enums;

namespace Elrevia.SCI.Impl.JSciEnum
{

abstract public class AbstractEnumerationAdapter : java.util.Enumeration
{
  /// <summary>
  /// A single enumerator taken at construction, so an adapter makes one pass and cannot be
  /// restarted.
  /// </summary>
  private IEnumerator enumerator;
  /// <summary>
  /// True while the enumerator sits on an element that has not yet been returned.
  /// </summary>
  private bool hasNext = false;

  /// <summary>
  /// Advances once during construction so that hasMoreElements can answer before any element is
  /// taken. Enumeration of the sequence therefore begins as soon as the adapter exists, and an
  /// empty sequence leaves hasNext false from the start.
  /// </summary>
  internal AbstractEnumerationAdapter(IEnumerable e)
  {
    this.enumerator = e.GetEnumerator();
    this.next();
  }

  public bool hasMoreElements()
  {
    return this.hasNext;
  }

  /// <summary>
  /// Returns the element the enumerator already sits on, then advances to refresh hasNext. For (a,
  /// b): construction moves to a, the first call returns a and moves to b, and the second returns b
  /// while MoveNext returns false, so hasMoreElements then reports false. hasNext is not checked
  /// here, so callers must test hasMoreElements first.
  /// </summary>
  public Object nextElement()
  {
    Object o = this.enumerator.Current;
    this.next();
    return o;
  }

  private void next()
  {
    this.hasNext = this.enumerator.MoveNext();
  }
}

public class SciObjectEnumerationAdapter : AbstractEnumerationAdapter, SciObjectEnumeration
{
  public SciObjectEnumerationAdapter(IEnumerable e) : base(e) {}

  /// <summary>
  /// Every typed next method in this file is a cast of nextElement. An element of the wrong type
  /// throws InvalidCastException after the adapter has already advanced past it.
  /// </summary>
  com.elrevia.tg.sci.SciObject SciObjectEnumeration.nextSciObject()
  {
    return (com.elrevia.tg.sci.SciObject)nextElement();
  }
}

public class SciElementEnumerationAdapter : SciObjectEnumerationAdapter, SciElementEnumeration
{
  public SciElementEnumerationAdapter(IEnumerable e) : base(e) {}

  com.elrevia.tg.sci.SciElement SciElementEnumeration.nextSciElement()
  {
    return (com.elrevia.tg.sci.SciElement)nextElement();
  }
}

public class SciInheritanceEnumerationAdapter : SciElementEnumerationAdapter, SciInheritanceEnumeration
{
  public SciInheritanceEnumerationAdapter(IEnumerable e) : base(e) {}

  com.elrevia.tg.sci.SciInheritance SciInheritanceEnumeration.nextSciInheritance()
  {
    return (com.elrevia.tg.sci.SciInheritance)nextElement();
  }
  /// <summary>
  /// This explicit implementation compiles only because SciInheritanceEnumeration includes
  /// SciReferenceEnumeration; both next methods consume the same sequence, and each element must
  /// suit the cast of whichever method reads it.
  /// </summary>
  com.elrevia.tg.sci.SciReference SciReferenceEnumeration.nextSciReference()
  {
    return (com.elrevia.tg.sci.SciReference)nextElement();
  }
}

public class SciMemberEnumerationAdapter : SciElementEnumerationAdapter, SciMemberEnumeration
{
  public SciMemberEnumerationAdapter(IEnumerable e) : base(e) {}

  com.elrevia.tg.sci.SciMember SciMemberEnumeration.nextSciMember()
  {
    return (com.elrevia.tg.sci.SciMember)nextElement();
  }
}

public class SciAttributeEnumerationAdapter : SciMemberEnumerationAdapter, SciAttributeEnumeration
{
  public SciAttributeEnumerationAdapter(IEnumerable e) : base(e) {}

  com.elrevia.tg.sci.SciAttribute SciAttributeEnumeration.nextSciAttribute()
  {
    return (com.elrevia.tg.sci.SciAttribute)nextElement();
  }
  /// <summary>
  /// SciAttributeEnumeration includes SciVariableEnumeration, so variable-style reads take their
  /// elements from the same attribute sequence.
  /// </summary>
  com.elrevia.tg.sci.SciVariable SciVariableEnumeration.nextSciVariable()
  {
    return (com.elrevia.tg.sci.SciVariable)nextElement();
  }
}

public class SciClassEnumerationAdapter : SciElementEnumerationAdapter, SciClassEnumeration
{
  public SciClassEnumerationAdapter(IEnumerable e) : base(e) {}

  com.elrevia.tg.sci.SciClass SciClassEnumeration.nextSciClass()
  {
    return (com.elrevia.tg.sci.SciClass)nextElement();
  }
}

public class SciNetAttributeEnumerationAdapter : SciObjectEnumerationAdapter, SciNetAttributeEnumeration
{
  public SciNetAttributeEnumerationAdapter(IEnumerable e) : base(e) {}

  com.elrevia.tg.sci.SciNetAttribute SciNetAttributeEnumeration.nextSciNetAttribute()
  {
    return (com.elrevia.tg.sci.SciNetAttribute)nextElement();
  }
}

public class SciOperationEnumerationAdapter : SciMemberEnumerationAdapter, SciOperationEnumeration
{
  public SciOperationEnumerationAdapter(IEnumerable e) : base(e) {}

  com.elrevia.tg.sci.SciOperation SciOperationEnumeration.nextSciOperation()
  {
    return (com.elrevia.tg.sci.SciOperation)nextElement();
  }
  /// <summary>
  /// SciOperationEnumeration includes SciFunctionEnumeration; either method consumes the next
  /// element of the shared sequence.
  /// </summary>
  com.elrevia.tg.sci.SciFunction SciFunctionEnumeration.nextSciFunction()
  {
    return (com.elrevia.tg.sci.SciFunction)nextElement();
  }
}

/// <summary>
/// Strings are not Sci objects, so this adapter derives straight from the abstract adapter rather
/// than from the object chain.
/// </summary>
public class StringEnumerationAdapter : AbstractEnumerationAdapter, com.elrevia.tg.util.enums.StringEnumeration
{
  public StringEnumerationAdapter(IEnumerable e) : base(e) {}

  String com.elrevia.tg.util.enums.StringEnumeration.nextString()
  {
    return (String)nextElement();
  }
}

public class SciProjectEnumerationAdapter : AbstractEnumerationAdapter, SciProjectEnumeration
{
  public SciProjectEnumerationAdapter(IEnumerable e) : base(e) {}

  com.elrevia.tg.sci.SciProject SciProjectEnumeration.nextSciProject()
  {
    return (com.elrevia.tg.sci.SciProject)nextElement();
  }
}

public class SciNamespaceEnumerationAdapter : SciElementEnumerationAdapter, SciNamespaceEnumeration
{
  public SciNamespaceEnumerationAdapter(IEnumerable e) : base(e) {}

  com.elrevia.tg.sci.SciNamespace SciNamespaceEnumeration.nextSciNamespace()
  {
    return (com.elrevia.tg.sci.SciNamespace)nextElement();
  }
}

public class SciFileEnumerationAdapter : SciObjectEnumerationAdapter, SciFileEnumeration
{
  public SciFileEnumerationAdapter(IEnumerable e) : base(e) {}

  com.elrevia.tg.sci.SciFile SciFileEnumeration.nextSciFile()
  {
    return (com.elrevia.tg.sci.SciFile)nextElement();
  }
}

public class SciTagEnumerationAdapter : SciObjectEnumerationAdapter, SciTagEnumeration
{
  public SciTagEnumerationAdapter(IEnumerable e) : base(e) {}

  com.elrevia.tg.sci.SciTag SciTagEnumeration.nextSciTag()
  {
    return (com.elrevia.tg.sci.SciTag)nextElement();
  }
}

public class SciExpressionEnumerationAdapter : SciObjectEnumerationAdapter, SciExpressionEnumeration
{
  public SciExpressionEnumerationAdapter(IEnumerable e) : base(e) {}

  com.elrevia.tg.sci.SciExpression SciExpressionEnumeration.nextSciExpression()
  {
    return (com.elrevia.tg.sci.SciExpression)nextElement();
  }
}

public class SciStatementEnumerationAdapter : SciObjectEnumerationAdapter, SciStatementEnumeration
{
  public SciStatementEnumerationAdapter(IEnumerable e) : base(e) {}

  com.elrevia.tg.sci.SciStatement SciStatementEnumeration.nextSciStatement()
  {
    return (com.elrevia.tg.sci.SciStatement)nextElement();
  }
}

public class SciVariableEnumerationAdapter : SciElementEnumerationAdapter, SciVariableEnumeration
{
  public SciVariableEnumerationAdapter(IEnumerable e) : base(e) {}

  com.elrevia.tg.sci.SciVariable SciVariableEnumeration.nextSciVariable()
  {
    return (com.elrevia.tg.sci.SciVariable)nextElement();
  }
}

/// <summary>
/// Sits under the variable adapter, so a parameter sequence can also be read as variables, elements
/// or objects.
/// </summary>
public class SciParameterEnumerationAdapter : SciVariableEnumerationAdapter, SciParameterEnumeration
{
  public SciParameterEnumerationAdapter(IEnumerable e) : base(e) {}

  com.elrevia.tg.sci.SciParameter SciParameterEnumeration.nextSciParameter()
  {
    return (com.elrevia.tg.sci.SciParameter)nextElement();
  }
}

public class SciAccessorEnumerationAdapter : SciElementEnumerationAdapter, SciAccessorEnumeration
{
  public SciAccessorEnumerationAdapter(IEnumerable e) : base(e) {}

  com.elrevia.tg.sci.SciAccessor SciAccessorEnumeration.nextSciAccessor()
  {
    return (com.elrevia.tg.sci.SciAccessor)nextElement();
  }
}

/// <summary>
/// These three adapters share their names with the interfaces they implement, which is why their
/// declarations and methods spell out the interface names in full.
/// </summary>
public class SciNamespaceDeclarationEnumeration : SciObjectEnumerationAdapter, com.elrevia.tg.sci.enums.SciNamespaceDeclarationEnumeration
{
  public SciNamespaceDeclarationEnumeration(IEnumerable e) : base(e) {}

  com.elrevia.tg.sci.SciNamespaceDeclaration com.elrevia.tg.sci.enums.SciNamespaceDeclarationEnumeration.nextSciNamespaceDeclaration()
  {
    return (com.elrevia.tg.sci.SciNamespaceDeclaration)nextElement();
  }
}

public class SciCommentEnumeration : SciObjectEnumerationAdapter, com.elrevia.tg.sci.enums.SciCommentEnumeration
{
  public SciCommentEnumeration(IEnumerable e) : base(e) {}

  com.elrevia.tg.sci.SciComment com.elrevia.tg.sci.enums.SciCommentEnumeration.nextSciComment()
  {
    return (com.elrevia.tg.sci.SciComment)nextElement();
  }
}

public class SciTemplateParameterEnumeration : SciObjectEnumerationAdapter, com.elrevia.tg.sci.enums.SciTemplateParameterEnumeration
{
  public SciTemplateParameterEnumeration(IEnumerable e) : base(e) {}

  /// <summary>
  /// Unlike the other interfaces, this one names its method nextTemplateParameter, without the Sci
  /// prefix.
  /// </summary>
  com.elrevia.tg.sci.SciTemplateParameter com.elrevia.tg.sci.enums.SciTemplateParameterEnumeration.nextTemplateParameter()
  {
    return (com.elrevia.tg.sci.SciTemplateParameter)nextElement();
  }
}

} // namespace Elrevia.SCI.Impl.JSciEnum
