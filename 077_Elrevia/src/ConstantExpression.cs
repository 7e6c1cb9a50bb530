/*
 * Wraps a literal syntax node as a constant expression, exposing its value and working out its
 * static type. When the node already carries a resolved type, its name is used. Otherwise the name
 * is inferred from the runtime value, with integral numbers getting the narrowest of int, uint,
 * long and ulong. That name is then looked up among the project's known classes to build the
 * expression type. A null literal gets a ReferencedType instead. The Java-facing getValue converts
 * the value into a java.lang wrapper object.
 */
using System;
using Elrevia.SCI;
using EnvDTE;
using Elrevia.SCI.VS;
using VSLangProj;
using Elrevia.CSharp;

class ConstantExpression : ExpressionBase, SciConstantExpression, SciExpression, com.tormera.openapi.sci.SciConstantExpression
{
    public ConstantExpression (SciFile sciFile, SciScope scope, SyntaxNode node, SciObject owner, CodeBlock bodyBlock) : base(sciFile, scope, node, owner, bodyBlock)
    {
        this.OwningObject = owner;
        if (!(node is LiteralNode))
        {
            Diagnostics.Fail("invalid node type ( Literal expected )");
        }
    }
    
    private bool IsNullLiteral ()
    {
        return null == (node as LiteralNode).Value;
    }
    
    /// <summary>
    /// Returns the first of int, uint, long and ulong whose maximum holds the value. Example:
    /// 3000000000 is above int.MaxValue (2147483647) but within uint.MaxValue (4294967295), so the
    /// result is "System.UInt32".
    /// </summary>
    private string GetIntegerTypeName (ulong value)
    {
        if (value <= (ulong)int.MaxValue)
        {
            return typeof(int).FullName;
        }
        if (value <= (ulong)uint.MaxValue)
        {
            return typeof(uint).FullName;
        }
        if (value <= (ulong)long.MaxValue)
        {
            return typeof(long).FullName;
        }
        return typeof(ulong).FullName;
    }
    
    /// <summary>
    /// Reference types such as string keep their own full name, as do value types that
    /// ConstantValueHelper does not count as integral. The value must not be null; Type only
    /// reaches this method after ruling out the null literal.
    /// </summary>
    private string GetValueTypeName (object value)
    {
        System.Type type = value.GetType();
        if (!type.IsValueType)
        {
            return type.FullName;
        }
        if (ConstantValueHelper.IsIntegral(value))
        {
            // ulong is handled separately because values above long.MaxValue would overflow
            // Convert.ToInt64.
            if (value is ulong)
            {
                return this.GetIntegerTypeName((ulong)value);
            }
            // The value is converted to long, which can hold any integral type other than
            // ulong.
            long number = Convert.ToInt64(value);
            // Non-negative values go through the unsigned ladder, so an integral value of 200
            // gives "System.Int32". Negative values down to -2147483648 give int and lower ones
            // give long, so -5 gives "System.Int32" and -3000000000 gives "System.Int64".
            if (number >= 0)
            {
                return this.GetIntegerTypeName((ulong)number);
            }
            if (number >= int.MinValue)
            {
                return typeof(int).FullName;
            }
            return typeof(long).FullName;
        }
        return type.FullName;
    }
    
    object SciConstantExpression.Value
    {
        get
        {
            if (this.IsNullLiteral())
            {
                return null;
            }
            return (node as LiteralNode).Value;
        }
    }
    
    SciType SciExpression.Type
    {
        get
        {
            if (this.IsNullLiteral())
            {
                return new ReferencedType((SciExpression)this, this.AsObject().ContainingScope);
            }
            string typeName = null;
            // A resolved type attached to the node takes precedence, so the value-based inference
            // only decides when none is present.
            if (node.ResolvedType != null)
            {
                typeName = node.ResolvedType.GetName();
            }
            else
            {
                typeName = this.GetValueTypeName(this.AsConstantExpression().Value);
            }
            // The inferred or resolved full name is resolved against the project of the containing
            // file.
            SciElement knownClass = ((SciObject)sciFile).Project.FindKnownClass(typeName);
            return (SciType)SciTypeFactoryHolder.Instance().newExpressionType((com.tormera.openapi.sci.SciExpression)this, (com.tormera.openapi.sci.SciScope)this.AsObject().ContainingScope, (com.tormera.openapi.sci.SciElement)knownClass);
        }
    }
    
    private SciConstantExpression AsConstantExpression ()
    {
        return this;
    }
    
    object com.tormera.openapi.sci.SciConstantExpression.getValue ()
    {
        object value = this.AsConstantExpression().Value;
        if (value is bool)
        {
            return new java.lang.Boolean((bool)value);
        }
        // Each C# primitive maps to its matching java.lang wrapper. uint is widened to Long
        // because a Java int cannot hold values above 2147483647.
        if (value is int)
        {
            return new java.lang.Integer((int)value);
        }
        if (value is uint)
        {
            return new java.lang.Long((long)(uint)value);
        }
        if (value is long)
        {
            return new java.lang.Long((long)value);
        }
        if (value is ulong)
        {
            return new java.lang.Long((long)(ulong)value);
        }
        if (value is float)
        {
            return new java.lang.Float((float)value);
        }
        if (value is double)
        {
            return new java.lang.Double((double)value);
        }
        // decimal yields null, as does any type not listed here.
        if (value is decimal)
        {
            return null;
        }
        if (value is char)
        {
            return new java.lang.Character((char)value);
        }
        // Strings are returned as they are, without wrapping.
        if (value is string)
        {
            return value;
        }
        return null;
    }
}
