using System.Collections;

namespace Elrevia.CSharp
{
	/// <summary>The modifiers of a declaration, as flags; a Modifier node list adds up to a set.</summary>
	[System.Flags]
	internal enum Modifiers
	{
		None = 0,
		Public = 0x1,
		Protected = 0x2,
		Internal = 0x4,
		Private = 0x8,
		Static = 0x10,
		Abstract = 0x20,
		Sealed = 0x40,
		Virtual = 0x80,
		Override = 0x100,
		New = 0x200,
		Readonly = 0x400,
		Volatile = 0x800,
		Extern = 0x1000,
		Unsafe = 0x2000,
	}

	/// <summary>One modifier keyword of a declaration; the parser links them through next.</summary>
	internal class Modifier : Node
	{
		internal Modifiers modifier;
		internal Modifier next;

		internal Modifier(Modifiers modifier) : base(Kind.Modifier)
		{
			this.modifier = modifier;
		}
	}

	/// <summary>The target an attribute section names ([assembly: ...], [return: ...]).</summary>
	internal enum AttributeKind { None, Assembly, Field, Event, Method, Module, Param, Property, Return, Type }

	internal enum ParamModifier { None, Ref, Out, Params, Arglist }

	/// <summary>A node made on a syntax error, which keeps the nodes parsed before the parser recovered.</summary>
	internal interface IErrorNode
	{
		void RecordFreeNodes(IList freeNodes);
	}

	/// <summary>What gets the type a name resolves to, once the resolver finds it.</summary>
	internal interface ITypeResolvable
	{
		void SetType(Type type);
	}

	/// <summary>What gets the symbol a name resolves to, once the resolver finds it.</summary>
	internal interface ISymbolResolvable
	{
		void SetSymbol(Symbol symbol);
	}

	/// <summary>A symbol in a list of overloads under one name; the scope holds the first.</summary>
	internal interface ISymbolList
	{
		Symbol Next { get; set; }
	}

	/// <summary>A check on the symbol a name resolved to; it reports why one doesn't fit.</summary>
	internal delegate bool Constraint(Node node, Symbol symbol);

	/// <summary>
	/// A statement of one keyword over a body, with an expression for lock, using and fixed
	/// (checked, unchecked, unsafe, lock, using, fixed).
	/// </summary>
	internal class Special : Statement
	{
		internal Node expression;
		internal Node body;

		internal Special(Kind kind, Node body) : this(kind, null, body)
		{
		}

		internal Special(Kind kind, Node expression, Node body) : base(kind)
		{
			this.expression = expression;
			this.body = body;
		}

		internal override void VisitChildren(Visitor visitor)
		{
			base.VisitChildren(visitor);
			if (expression != null)
				visitor(expression);
			if (body != null)
				visitor(body);
		}
	}
}

namespace Elrevia.CSharp.SCI
{
	/// <summary>
	/// The nesting levels the parser keeps attribute sections under: a type's are 1, a member's 2,
	/// an accessor's inside a member Accessor.
	/// </summary>
	internal class KindOfAttribute
	{
		internal const int Type = 1;
		internal const int Member = 2;
		internal const int Accessor = 3;
	}
}
