/*
 * Defines three closed sets of named constants (change kinds, delta element kinds, project types),
 * each compared by identity and looked up again by its exact name. Visitor adapter bases send
 * every specific visit up to a general fallback that returns null. Helpers feed each item of an
 * enumeration to a visitor, with variants that halt when a visit returns the STOP sentinel. The
 * file also defines an exception that carries the failing source text and an offset, and a static
 * holder that fills its model lazily or accepts one set beforehand.
 */
using System;

namespace com.tormera.openapi.sci.delta
{
  /// <summary>
  /// Only three instances can exist because the constructor is private, so each name maps to
  /// exactly one object.
  /// </summary>
  public sealed class SciChangeKind
  {
    public static readonly SciChangeKind DELETED = new SciChangeKind("DELETED");
    public static readonly SciChangeKind CREATED = new SciChangeKind("CREATED");
    public static readonly SciChangeKind CHANGED = new SciChangeKind("CHANGED");

    private string type;
    /// <summary>
    /// Computed once from the name at construction; since equality is identity, the same instance
    /// always yields the same hash, which keeps Equals and GetHashCode consistent.
    /// </summary>
    private int hashCode;

    private SciChangeKind(string type) { this.type = type; this.hashCode = com.ms.vjsharp.lang.StringImpl.hashCode(type); }

    public override bool Equals(object obj)
    {
      // Reference equality is enough because no second instance with the same name can be created.
      return this == obj;
    }

    public override int GetHashCode()
    {
      return hashCode;
    }

    public override string ToString()
    {
      return type;
    }

    /// <summary>
    /// Exact, case-sensitive match on the name: "CREATED" gives CREATED, while "created", an
    /// unknown string or null gives null, so callers must handle a null result.
    /// </summary>
    public static SciChangeKind valueOf(string str)
    {
      if (DELETED.ToString().Equals(str)) return DELETED;
      if (CREATED.ToString().Equals(str)) return CREATED;
      if (CHANGED.ToString().Equals(str)) return CHANGED;

      return null;
    }
  }

  /// <summary>
  /// Same closed-constant pattern as SciChangeKind, with five instances; ANY is an ordinary member
  /// of the set, not a wildcard in this code.
  /// </summary>
  public sealed class SciDeltaElementKind
  {
    public static readonly SciDeltaElementKind ANY = new SciDeltaElementKind("ANY");
    public static readonly SciDeltaElementKind NAMESPACE = new SciDeltaElementKind("NAMESPACE");
    public static readonly SciDeltaElementKind CLASS = new SciDeltaElementKind("CLASS");
    public static readonly SciDeltaElementKind MEMBER = new SciDeltaElementKind("MEMBER");
    public static readonly SciDeltaElementKind INHERITANCE = new SciDeltaElementKind("INHERITANCE");

    private string type;
    private int hashCode;

    private SciDeltaElementKind(string type) { this.type = type; this.hashCode = com.ms.vjsharp.lang.StringImpl.hashCode(type); }

    public override bool Equals(object obj)
    {
      return this == obj;
    }

    public override int GetHashCode()
    {
      return hashCode;
    }

    public override string ToString()
    {
      return type;
    }

    /// <summary>
    /// Unknown, differently cased or null input falls through every check and returns null.
    /// </summary>
    public static SciDeltaElementKind valueOf(string str)
    {
      if (ANY.ToString().Equals(str)) return ANY;
      if (NAMESPACE.ToString().Equals(str)) return NAMESPACE;
      if (CLASS.ToString().Equals(str)) return CLASS;
      if (MEMBER.ToString().Equals(str)) return MEMBER;
      if (INHERITANCE.ToString().Equals(str)) return INHERITANCE;

      return null;
    }
  }
}

namespace com.tormera.openapi.sci.visitor
{
  /// <summary>
  /// Admits every object by default but lets each member definition be entered only once per
  /// adapter instance; subclasses must still supply visitReference.
  /// </summary>
  public abstract class SciControlledReferenceVisitorAdapter  : SciControlledReferenceVisitor
  {
    public virtual bool shouldEnter(SciObject @object)
    {
      return true;
    }

    /// <summary>
    /// Keyed by the definition itself and storing it as the value, so a non-null get means "already
    /// entered"; matching relies on the definitions' own equals and hashCode.
    /// </summary>
    public java.util.HashMap visitedDefinitions;

    public virtual bool shouldEnterMemberDefinition(SciMemberDefinition definition)
    {
      // The first call for a definition records it and returns true; every later call with an
      // equal definition returns false, so the same definition is not entered twice by this
      // adapter.
      if (visitedDefinitions.get(definition) != null) return false;
      visitedDefinitions.put(definition, definition);
      return true;
    }

    public SciControlledReferenceVisitorAdapter()
    {
      visitedDefinitions = new java.util.HashMap();
    }

    public abstract object visitReference(SciReference sciReference);
  }

  /// <summary>
  /// Every specific visit falls back to a more general one and finally to visitElement, which
  /// returns null, so a subclass overrides only the level it cares about.
  /// </summary>
  public class SciElementVisitorAdapter : SciElementVisitor
  {
    public virtual object visitElement(SciElement sciElement)
    {
      return null;
    }

    public virtual object visitClass(SciClass sciClass)
    {
      return visitElement(sciClass);
    }

    public virtual object visitAttribute(SciAttribute sciAttribute)
    {
      // Attributes route through visitVariable, so overriding visitVariable also covers attributes
      // and parameters unless they are overridden themselves.
      return visitVariable(sciAttribute);
    }

    public virtual object visitOperation(SciOperation sciOperation)
    {
      // Operations route through visitFunction, so an override of visitFunction also receives
      // operations.
      return visitFunction(sciOperation);
    }

    public virtual object visitVariable(SciVariable sciVariable)
    {
      return visitElement(sciVariable);
    }

    public virtual object visitFunction(SciFunction sciFunction)
    {
      return visitElement(sciFunction);
    }

    public virtual object visitParameter(SciParameter sciParameter)
    {
      return visitVariable(sciParameter);
    }

    public virtual object visitInheritance(SciInheritance sciInheritance)
    {
      return visitElement(sciInheritance);
    }

    public virtual object visitThrowSpecifier(SciThrowSpecifier sciThrowSpecifier)
    {
      return visitElement(sciThrowSpecifier);
    }

    public virtual object visitInitializer(SciInitializer sciInitializer)
    {
      return visitElement(sciInitializer);
    }
  }

  /// <summary>
  /// Same fallback scheme for expressions; all default to visitExpression, which returns null.
  /// </summary>
  public abstract class SciExpressionVisitorAdapter : SciExpressionVisitor
  {
    public virtual object visitExpression(SciExpression sciExpression)
    {
      return null;
    }

    public virtual object visitAssignmentExpression(SciAssignmentExpression sciExpression)
    {
      return visitExpression(sciExpression);
    }

    public virtual object visitTypeCastExpression(SciTypeCastExpression sciExpression)
    {
      return visitExpression(sciExpression);
    }

    public virtual object visitMemberAccessExpression(SciMemberAccessExpression sciExpression)
    {
      return visitExpression(sciExpression);
    }

    public virtual object visitFunctionCallExpression(SciFunctionCallExpression sciExpression)
    {
      return visitExpression(sciExpression);
    }

    public virtual object visitConstantExpression(SciConstantExpression sciExpression)
    {
      return visitExpression(sciExpression);
    }

    public virtual object visitNewExpression(SciNewExpression sciExpression)
    {
      return visitExpression(sciExpression);
    }

    public virtual object visitReferenceExpression(SciReferenceExpression sciExpression)
    {
      return visitExpression(sciExpression);
    }

    public virtual object visitTypeExpression(SciTypeExpression sciExpression)
    {
      // Type expressions go through visitReferenceExpression first, so an override there also sees
      // type expressions.
      return visitReferenceExpression(sciExpression);
    }

    public virtual object visitDirectInitExpression(SciDirectInitExpression sciExpression)
    {
      return visitExpression(sciExpression);
    }
  }

  /// <summary>
  /// Every statement kind falls straight back to visitStatement, which returns null unless
  /// overridden.
  /// </summary>
  public abstract class SciStatementVisitorAdapter  : SciStatementVisitor
  {
    public virtual object visitStatement(SciStatement sciStatement)
    {
      return null;
    }

    public virtual object visitDeclarationStatement(SciDeclarationStatement sciStatement)
    {
      return visitStatement(sciStatement);
    }

    public virtual object visitCompoundStatement(SciCompoundStatement sciStatement)
    {
      return visitStatement(sciStatement);
    }

    public virtual object visitTryStatement(SciTryStatement sciStatement)
    {
      return visitStatement(sciStatement);
    }

    public virtual object visitSwitchStatement(SciSwitchStatement sciStatement)
    {
      return visitStatement(sciStatement);
    }

    public virtual object visitCatchBlockStatement(SciCatchBlockStatement sciStatement)
    {
      return visitStatement(sciStatement);
    }

    public virtual object visitExpressionStatement(SciExpressionStatement sciStatement)
    {
      return visitStatement(sciStatement);
    }

    public virtual object visitReturnStatement(SciReturnStatement sciStatement)
    {
      return visitStatement(sciStatement);
    }

    public virtual object visitThrowStatement(SciThrowStatement sciStatement)
    {
      return visitStatement(sciStatement);
    }

    public virtual object visitCaseStatement(SciCaseStatement sciStatement)
    {
      return visitStatement(sciStatement);
    }

    public virtual object visitIfStatement(SciIfStatement sciStatement)
    {
      return visitStatement(sciStatement);
    }

    public virtual object visitLoopStatement(SciLoopStatement sciStatement)
    {
      return visitStatement(sciStatement);
    }

    public virtual object visitAssertStatement(SciAssertStatement sciStatement)
    {
      return visitStatement(sciStatement);
    }

    public virtual object visitExpressionListStatement(SciExpressionListStatement sciStatement)
    {
      return visitStatement(sciStatement);
    }

    public virtual object visitEventHandlingStatement(SciEventHandlingStatement sciStatement)
    {
      return visitStatement(sciStatement);
    }
  }

  public class SciVisitorUtil
  {
    /// <summary>
    /// Compared by reference: only this exact object halts acceptUntilStop, and any other result,
    /// null included, lets the loop go on.
    /// </summary>
    public static readonly object STOP = new object();

    /// <summary>
    /// Visit results are ignored and the enumeration is read to its end, so it is exhausted when
    /// this returns.
    /// </summary>
    public static void acceptToAll(com.tormera.openapi.sci.@enum.SciElementEnumeration @enum, SciElementVisitor visitor)
    {
      while (@enum.hasMoreElements())
      {
        @enum.nextSciElement().accept(visitor);
      }
    }

    /// <summary>
    /// References are handed to visitor.visitReference directly, since this overload calls the
    /// visitor rather than an accept method on the item.
    /// </summary>
    public static void acceptToAll(com.tormera.openapi.sci.@enum.SciReferenceEnumeration @enum, SciReferenceVisitor visitor)
    {
      while (@enum.hasMoreElements())
      {
        visitor.visitReference(@enum.nextSciReference());
      }
    }

    public static void acceptToAll(com.tormera.openapi.sci.@enum.SciStatementEnumeration @enum, SciStatementVisitor visitor)
    {
      while (@enum.hasMoreElements())
      {
        @enum.nextSciStatement().accept(visitor);
      }
    }

    public static void acceptToAll(com.tormera.openapi.sci.@enum.SciExpressionEnumeration @enum, SciExpressionVisitor visitor)
    {
      while (@enum.hasMoreElements())
      {
        @enum.nextSciExpression().accept(visitor);
      }
    }

    /// <summary>
    /// Returns STOP as soon as one visit returns it, leaving later items unread; e.g. for A, B, C
    /// where B returns STOP, C is never visited and the result is STOP. Returns null when every
    /// item (or none, for an empty enumeration) was visited.
    /// </summary>
    public static object acceptUntilStop(com.tormera.openapi.sci.@enum.SciElementEnumeration @enum, SciElementVisitor visitor)
    {
      while (@enum.hasMoreElements())
      {
        if (@enum.nextSciElement().accept(visitor) == STOP) return STOP; 
      }

      return null;
    }

    /// <summary>
    /// Same stop rule as above, using visitReference on each reference.
    /// </summary>
    public static object acceptUntilStop(com.tormera.openapi.sci.@enum.SciReferenceEnumeration @enum, SciReferenceVisitor visitor)
    {
      while (@enum.hasMoreElements())
      {
        if (visitor.visitReference(@enum.nextSciReference()) == STOP) return STOP; 
      }
            
      return null;
    }

    public static object acceptUntilStop(com.tormera.openapi.sci.@enum.SciStatementEnumeration @enum, SciStatementVisitor visitor)
    {
      while (@enum.hasMoreElements())
      {
        if (@enum.nextSciStatement().accept(visitor) == STOP) return STOP; 
      }

      return null;
    }

    public static object acceptUntilStop(com.tormera.openapi.sci.@enum.SciExpressionEnumeration @enum, SciExpressionVisitor visitor)
    {
      while (@enum.hasMoreElements())
      {
        if (@enum.nextSciExpression().accept(visitor) == STOP) return STOP;
      }
      
      return null;
    }
  }
}

namespace com.tormera.openapi.sci
{
  public class SciGenericFactoryException : java.lang.Exception
  {
    private int offset;
    /// <summary>
    /// The base exception is constructed without a message, so getMessage is overridden to return
    /// this field instead.
    /// </summary>
    private string sourceText, message;

    public SciGenericFactoryException(string sourceText, int offset, string message)
    {
      this.sourceText = sourceText;
      this.offset = offset;
      this.message = message;
    }

    public virtual string getSourceText()
    {
      return sourceText;
    }

    public virtual int getOffset()
    {
      return offset;
    }

    public override string getMessage()
    {
      return message;
    }

    public override string ToString()
    {
      // With message "bad token" and offset 5 this gives the prefix and message, a newline, the
      // source text, a newline, then " at offset 5".
      return "SciGenericFactoryException: " + this.message + "\n" + this.sourceText + "\n" + " at offset " + this.offset;
    }
  }

  public class SciModelAccess
  {
    /// <summary>
    /// Shared by all callers; stays null until setModel or the first getModel fills it.
    /// </summary>
    private static SciModel model;

    public static SciModel getModel()
    {
      // On the first call with no model set, the externally supplied model is cast to SciModel and
      // cached; later calls return the cached object. The cast throws if that object is not a
      // SciModel.
      if (SciModelAccess.model == null) SciModelAccess.model = (SciModel)(object)Elrevia.SCI.SciModelAccess.Model;
      return SciModelAccess.model;
    }

    public static void setModel(SciModel model)
    {
      // Setting is allowed only while nothing is cached, so a custom model must be installed
      // before any getModel call; a second set, or a set after the lazy fill, throws. Setting null
      // is accepted and leaves the lazy fill in place.
      if (SciModelAccess.model != null) throw new java.lang.RuntimeException();
      SciModelAccess.model = model;
    }
  }

  /// <summary>
  /// Two-member closed set with identity equality and a cached name hash, like the other constant
  /// classes.
  /// </summary>
  public sealed class SciProjectType
  {
    public static readonly SciProjectType PROJECT = new SciProjectType("PROJECT");
    public static readonly SciProjectType LIBRARY = new SciProjectType("LIBRARY");

    private string type; private int hashCode;

    private SciProjectType(string type) { this.type = type; this.hashCode = com.ms.vjsharp.lang.StringImpl.hashCode(type); }

    public override bool Equals(object obj)
    {
      return this == obj;
    }

    public override int GetHashCode()
    {
      return hashCode;
    }

    public override string ToString()
    {
      return type;
    }

    /// <summary>
    /// Exact-name lookup; any other string, or null, returns null.
    /// </summary>
    public static SciProjectType valueOf(string str)
    {
      if (PROJECT.ToString().Equals(str)) return PROJECT;
      if (LIBRARY.ToString().Equals(str)) return LIBRARY;

      return null;
    }
  }
}
