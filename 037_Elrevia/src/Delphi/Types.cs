using System;
using System.Collections;

namespace Elrevia.Delphi
{
	/// <summary>
	/// A class, record, interface or helper type: its members, its ancestor, the interfaces it
	/// implements and, for a helper, the type it helps. Types the compiler reads load their members
	/// and interfaces on demand (CompilerObjectType); source types have them from the parser.
	/// </summary>
	[Serializable]
	public class ObjectType : AggregateType
	{
		[NonSerialized]
		private ObjectType ancestor;
		[NonSerialized]
		private ArrayList interfaces;
		[NonSerialized]
		private ObjectType helperFor;
		[NonSerialized]
		private Symbol defaultProperty;
		/// <summary>Set on a copy made by Clone, which shares its members with the original.</summary>
		protected bool cloned;
		private bool fullyParsed;

		public ObjectType(Symbol symbol, AggregateType container, TypeForm form) : base(symbol, container, form)
		{
		}

		public ObjectType(Symbol symbol, TypeForm form) : base(symbol, form)
		{
		}

		public ObjectType(TypeForm form) : base(form)
		{
		}

		public virtual ObjectType Ancestor
		{
			get { return ancestor; }
			set { ancestor = value; }
		}

		/// <summary>The type a helper extends; null for other types.</summary>
		public ObjectType HelperFor
		{
			get { return helperFor; }
			set { helperFor = value; }
		}

		/// <summary>The property an index expression on an instance reaches.</summary>
		public Symbol DefaultProperty
		{
			get { return defaultProperty; }
			set { defaultProperty = value; }
		}

		/// <summary>True once the whole declaration, not only its forward part, is read.</summary>
		public bool FullyParsed
		{
			get { return fullyParsed; }
			set { fullyParsed = value; }
		}

		/// <summary>The interfaces this type itself names; its ancestors' are not repeated.</summary>
		public ArrayList InterfaceList
		{
			get
			{
				EnsureInterfaces();
				if (interfaces == null)
					interfaces = new ArrayList();
				return interfaces;
			}
		}

		public void ImplementsInterface(ObjectType interfaceType)
		{
			if (interfaces == null)
				interfaces = new ArrayList();
			if (!interfaces.Contains(interfaceType))
				interfaces.Add(interfaceType);
		}

		/// <summary>True if this type or one of its ancestors implements the interface, directly or through an interface that descends from it.</summary>
		public bool IsInInterfaceList(ObjectType interfaceType)
		{
			for (ObjectType t = this; t != null; t = t.Ancestor)
			{
				foreach (ObjectType implemented in t.InterfaceList)
				{
					if (implemented == interfaceType || implemented.DescendsFrom(interfaceType))
						return true;
				}
				if (t.Ancestor == t)
					break;
			}
			return false;
		}

		/// <summary>True if the type is one of this type's ancestors.</summary>
		public bool DescendsFrom(ObjectType type)
		{
			for (ObjectType t = Ancestor; t != null; t = t.Ancestor)
			{
				if (t == type)
					return true;
				if (t.Ancestor == t)
					break;
			}
			return false;
		}

		/// <summary>A member is looked up in this type first, then in its ancestors.</summary>
		public override Symbol FindSymbol(string name, bool typeNamespace)
		{
			Symbol s = base.FindSymbol(name, typeNamespace);
			if (s == null && Ancestor != null && Ancestor != this)
				s = Ancestor.FindSymbol(name, typeNamespace);
			return s;
		}

		/// <summary>Types read from the compiler load their interfaces on demand; source types have them.</summary>
		protected virtual void EnsureInterfaces()
		{
		}

		/// <summary>Types read from the compiler load their members on demand; source types have them.</summary>
		protected virtual void LoadSymbols()
		{
		}

		/// <summary>Source types have no compiler symbol to fill in.</summary>
		public virtual void CreateCompilerSymbol(Symbol symbol)
		{
		}
	}

	/// <summary>
	/// An ordinal type: boolean, character, integer or a subrange of one. Its bounds are held as
	/// long so that LongWord and Int64 fit; the range bits tell its size. On .NET its ancestor is
	/// the CLR type whose members it offers.
	/// </summary>
	[Serializable]
	public class OrdType : ObjectType
	{
		private long loBound;
		private long hiBound;
		private RangeBits rangeBits;
		[NonSerialized]
		private OrdType baseType;

		/// <summary>A standard type, without a symbol.</summary>
		internal OrdType(TypeForm form, long loBound, long hiBound, RangeBits rangeBits) : base(form)
		{
			this.loBound = loBound;
			this.hiBound = hiBound;
			this.rangeBits = rangeBits;
		}

		/// <summary>A type the compiler declared; its bounds are not read.</summary>
		public OrdType(Symbol symbol, TypeForm form) : base(symbol, form)
		{
			this.rangeBits = form == TypeForm.TF_LONG ? RangeBits.RB_INT64 : RangeBits.R_LONGINT;
		}

		public long LoBound
		{
			get { return loBound; }
			set { loBound = value; }
		}

		public long HiBound
		{
			get { return hiBound; }
			set { hiBound = value; }
		}

		internal RangeBits RangeBits
		{
			get { return rangeBits; }
			set { rangeBits = value; }
		}

		/// <summary>The type a subrange is taken from; Char and WideChar are their own.</summary>
		public OrdType BaseType
		{
			get { return baseType; }
			set { baseType = value; }
		}
	}

	/// <summary>A floating point type; currency holds the scale of a fixed point one (Currency). On .NET its ancestor is the CLR type.</summary>
	[Serializable]
	public class RealType : ObjectType
	{
		private RealSubType subType;
		private int currency;

		public RealType(RealSubType subType, int currency) : base(TypeForm.TF_REAL)
		{
			this.subType = subType;
			this.currency = currency;
		}

		public RealType(Symbol symbol, RealSubType subType) : base(symbol, TypeForm.TF_REAL)
		{
			this.subType = subType;
		}

		public RealSubType SubType
		{
			get { return subType; }
		}
	}

	/// <summary>A typed or untyped pointer.</summary>
	[Serializable]
	public class PointerType : SymType
	{
		[NonSerialized]
		private SymType pointedType;

		/// <summary>The untyped Pointer.</summary>
		public PointerType() : base(TypeForm.TF_POINTER)
		{
			pointedType = SymType.VoidType;
		}

		public PointerType(SymType pointedType) : base(TypeForm.TF_POINTER)
		{
			this.pointedType = pointedType;
		}

		public PointerType(Symbol symbol, SymType pointedType) : base(symbol, TypeForm.TF_POINTER)
		{
			this.pointedType = pointedType;
		}

		/// <summary>The type pointed to.</summary>
		public SymType BaseType
		{
			get { return pointedType; }
		}
	}

	/// <summary>
	/// What sets and arrays share. Strings are arrays of characters whose form is one of the
	/// string forms.
	/// </summary>
	[Serializable]
	public abstract class SetOrArrayType : ObjectType
	{
		protected SetOrArrayType(Symbol symbol, TypeForm form) : base(symbol, form)
		{
		}

		public static bool IsStringForm(TypeForm form)
		{
			return form == TypeForm.TF_STRING || form == TypeForm.TF_LSTRING || form == TypeForm.TF_WSTRING || form == TypeForm.TF_USTRING;
		}
	}

	/// <summary>A set of an ordinal type; the compiler's sets are read without it.</summary>
	[Serializable]
	public class SetType : SetOrArrayType
	{
		[NonSerialized]
		private SymType baseType;

		public SetType(Symbol symbol, SymType baseType) : base(symbol, TypeForm.TF_SET)
		{
			this.baseType = baseType;
		}

		public SymType BaseType
		{
			get { return baseType; }
		}
	}

	/// <summary>
	/// An array: its element type, its index type and its element count, which is -1 for an open
	/// or dynamic array. Arrays are objects whose ancestor is the system's array type.
	/// </summary>
	[Serializable]
	public class ArrayType : SetOrArrayType
	{
		[NonSerialized]
		private SymType elementType;
		[NonSerialized]
		private SymType indexType;
		private long size;

		public ArrayType(Symbol symbol, SymType elementType, SymType indexType, long size, ObjectType ancestor)
			: this(symbol, TypeForm.TF_ARRAY, elementType, indexType, size, ancestor)
		{
		}

		protected ArrayType(Symbol symbol, TypeForm form, SymType elementType, SymType indexType, long size, ObjectType ancestor)
			: base(symbol, form)
		{
			this.elementType = elementType;
			this.indexType = indexType;
			this.size = size;
			Ancestor = ancestor;
		}

		public SymType ElementType
		{
			get { return elementType; }
		}

		public SymType IndexType
		{
			get { return indexType; }
		}

		/// <summary>The element count; negative for an open or dynamic array.</summary>
		public long Size
		{
			get { return size; }
		}

		/// <summary>An open array of the element type (array of T as a parameter).</summary>
		public static ArrayType NewOpenArrayType(Symbol symbol, SymType elementType, OrdType indexType, ObjectType ancestor)
		{
			return new ArrayType(symbol, elementType, new OpenIndexType(indexType), -1, ancestor);
		}

		/// <summary>A short string of the given number of slots, the first of which holds the length.</summary>
		public static ArrayType NewStringType(int size, OrdType charType, OrdType indexType, ObjectType ancestor)
		{
			return new ArrayType(null, TypeForm.TF_STRING, charType, indexType, size, ancestor);
		}

		/// <summary>A long string of the given characters, of the given string form.</summary>
		internal static ArrayType NewStringType(OrdType charType, RangeBits indexBits, TypeForm form, ObjectType ancestor)
		{
			return new ArrayType(null, form, charType, new OrdType(TypeForm.TF_INT, 0, int.MaxValue, indexBits), -1, ancestor);
		}

		/// <summary>The open string parameter type (OpenString).</summary>
		public static ArrayType NewOpenString(OrdType charType, OrdType indexType, ObjectType ancestor)
		{
			return new ArrayType(null, TypeForm.TF_STRING, charType, new OpenIndexType(indexType), -1, ancestor);
		}
	}

	/// <summary>The index of an open array: any count, indexed from zero by the given type.</summary>
	[Serializable]
	public class OpenIndexType : SymType
	{
		[NonSerialized]
		private OrdType indexType;

		public OpenIndexType(OrdType indexType) : base(TypeForm.TF_INT)
		{
			this.indexType = indexType;
		}

		public OrdType IndexType
		{
			get { return indexType; }
		}
	}

	/// <summary>
	/// An array whose element is a type parameter of a generic; it holds that parameter as a
	/// member, so that a generic instance can bind it.
	/// </summary>
	[Serializable]
	public class ParameterizedArrayType : ArrayType
	{
		public ParameterizedArrayType(Symbol symbol, SymType elementType, SymType indexType, long size, ArrayType ancestor)
			: base(symbol, elementType, indexType, size, ancestor)
		{
		}
	}
}
