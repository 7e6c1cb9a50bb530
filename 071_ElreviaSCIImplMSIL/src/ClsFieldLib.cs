/*
 * Exposes a reflected CLR field as a SCI field element through both the .NET SCI interfaces and
 * their com.elrevia.tg.sci counterparts; each Java-style method casts and forwards to the matching
 * .NET member. The constructor fixes the name, the type wrapper and the property set from the
 * FieldInfo. The owner class supplies the containing class, the scope and the qualified-name
 * prefix. The initial value is rebuilt on every request: for a field marked Const its static value
 * is read by reflection, enum values are reduced to their underlying integer, and listed primitive
 * or string values are wrapped in a nested read-only constant expression.
 */
using System;
using System.Reflection;

using Elrevia.SCI;

namespace Elrevia.SCI.Impl.MSIL
{
	[Serializable]
	internal class ClsFieldLib : ClsElementLib, SciField, com.elrevia.tg.sci.SciAttribute
	{
		/// <summary>
		/// Class this field was reflected from; it is returned as containing class and scope and is
		/// used as the prefix of the qualified name.
		/// </summary>
		private ClsClassLib _owner;

		/// <summary>
		/// Kept so the value can be read again by reflection each time the initial value is
		/// requested.
		/// </summary>
		private FieldInfo _fi;

		/// <summary>
		/// Computed once in the constructor; the setters of Name and Type discard assignments, so
		/// these stay as built.
		/// </summary>
		private readonly string name;
		private readonly SciType type;
		private readonly SciProperties sciProperties;

		public ClsFieldLib(ClsObjectLibSite site, ClsClassLib owner, FieldInfo fi) : base(site)
		{
			_owner = owner;
			_fi = fi;
			name = CreateName(fi);
			type = CreateType(fi);
			sciProperties = new ClsFieldPropertiesLib(this, fi);
		}

		private SciElement AsSciElement
		{
			get
			{
				return this;
			}
		}

		/// <summary>
		/// Returns a constant expression only when four things hold: the Const property is set, the
		/// static read succeeds, the value is not null, and the resulting runtime type is in the
		/// accepted list. Every other path returns null.
		/// </summary>
		private SciExpression CreateInitialValue(FieldInfo fi)
		{
			if (((SciElement)AsSciVariable).SciProperties[SciProperty.Const])
			{
				object value = null;
				try
				{
					// Reads with a null target, as for a static field; any exception is swallowed
					// and leaves value null, so the method then returns null.
					value = fi.GetValue(null);
				}
				catch (Exception)
				{
				}
				if (value != null)
				{
					// A boxed enum value can be unboxed to its underlying integral type. For
					// example, a constant of an int-based enum becomes a boxed Int32 here and then
					// matches "System.Int32" below. In the default case the value keeps its enum
					// type and falls to the default branch of the next switch.
					if (((SciElement)AsSciMember.ContainingClass).Kind == SciElementKind.Enum)
					{
						switch (((Enum)value).GetTypeCode())
						{
							case TypeCode.Byte:
								value = (byte)value;
								break;

							case TypeCode.SByte:
								value = (sbyte)value;
								break;

							case TypeCode.Int16:
								value = (short)value;
								break;

							case TypeCode.UInt16:
								value = (ushort)value;
								break;

							case TypeCode.Int32:
								value = (int)value;
								break;

							case TypeCode.UInt32:
								value = (uint)value;
								break;

							case TypeCode.Int64:
								value = (long)value;
								break;

							case TypeCode.UInt64:
								value = (ulong)value;
								break;

							default:
								break;
						}
					}
					// Selection is by the full type name string, so any runtime type whose name is
					// not listed yields no expression.
					switch (value.GetType().FullName)
					{
						case "System.UInt16":
						case "System.UInt32":
						case "System.UInt64":
						case "System.Int8":
						case "System.Int16":
						case "System.Int32":
						case "System.Int64":
						case "System.Char":
						case "System.Boolean":
						case "System.String":
						case "System.Single":
						case "System.Double":
							{
								return new ClrFieldValueExpressionConstant(Site, this, value);
							}
						default:
							{
								return null;
							}
					}
				}
			}
			return null;
		}

		private string CreateName(FieldInfo fi)
		{
			// Nested-type separators "+" become ".", so a reflected name "Outer+Inner" reads
			// "Outer.Inner".
			return fi.Name.Replace("+", ".");
		}

		private SciType CreateType(FieldInfo fi)
		{
			return new ClsTypeLib(Site, this, fi.FieldType);
		}

		SciClass SciMember.ContainingClass
		{
			get
			{
				return _owner;
			}
		}

		string SciMember.Signature
		{
			get
			{
				return AsSciElement.Name;
			}
		}

		SciMemberDefinition SciMember.Definition
		{
			get
			{
				return null;
			}
		}

		SciType SciVariable.Type
		{
			get
			{
				return type;
			}
			set
			{
			}
		}

		bool SciVariable.CanSetType(SciType type)
		{
			return false;
		}

		/// <summary>
		/// A new expression is built on each read, so two reads return distinct objects; the setter
		/// discards its value, matching CanSetInitialValue returning false.
		/// </summary>
		SciExpression SciVariable.InitialValue
		{
			get
			{
				return CreateInitialValue(_fi);
			}
			set
			{
			}
		}

		bool SciVariable.CanSetInitialValue(SciExpression expression)
		{
			return false;
		}

		public override string Name
		{
			get
			{
				return name;
			}
			set
			{
			}
		}

		public override SciElementKind Kind
		{
			get
			{
				return SciElementKind.Field;
			}
		}

		SciProperties SciElement.SciProperties
		{
			get
			{
				return sciProperties;
			}
		}

		SciScope SciObject.ContainingScope
		{
			get
			{
				return AsSciMember.ContainingClass;
			}
		}

		/// <summary>
		/// Joins the owner's qualified name and this field's name with a dot, e.g. "Ns.Cls" and
		/// "Count" give "Ns.Cls.Count".
		/// </summary>
		public override string GetQualifiedName()
		{
			return _owner.GetQualifiedName() + "." + AsSciElement.Name;
		}

		private SciVariable AsSciVariable
		{
			get
			{
				return this;
			}
		}

		private SciMember AsSciMember
		{
			get
			{
				return this;
			}
		}

		string com.elrevia.tg.sci.SciMember.getSignature()
		{
			return AsSciMember.Signature;
		}

		com.elrevia.tg.sci.SciMemberDefinition com.elrevia.tg.sci.SciMember.getDefinition()
		{
			return (com.elrevia.tg.sci.SciMemberDefinition)AsSciMember.Definition;
		}

		com.elrevia.tg.sci.SciClass com.elrevia.tg.sci.SciMember.getContainingClass()
		{
			return (com.elrevia.tg.sci.SciClass)AsSciMember.ContainingClass;
		}

		com.elrevia.tg.sci.SciType com.elrevia.tg.sci.SciVariable.getType()
		{
			return (com.elrevia.tg.sci.SciType)AsSciVariable.Type;
		}

		void com.elrevia.tg.sci.SciVariable.setType(com.elrevia.tg.sci.SciType type)
		{
			AsSciVariable.Type = (SciType)type;
		}

		bool com.elrevia.tg.sci.SciVariable.canSetType(com.elrevia.tg.sci.SciType type)
		{
			return AsSciVariable.CanSetType((SciType)type);
		}

		com.elrevia.tg.sci.SciExpression com.elrevia.tg.sci.SciVariable.getInitialValue()
		{
			return (com.elrevia.tg.sci.SciExpression)AsSciVariable.InitialValue;
		}

		void com.elrevia.tg.sci.SciVariable.setInitialValue(com.elrevia.tg.sci.SciExpression expr)
		{
			AsSciVariable.InitialValue = (SciExpression)expr;
		}

		bool com.elrevia.tg.sci.SciVariable.canSetInitialValue(com.elrevia.tg.sci.SciExpression expr)
		{
			return AsSciVariable.CanSetInitialValue((SciExpression)expr);
		}

		/// <summary>
		/// Read-only constant expression holding a field's value. It has no operands and no parent,
		/// its visitor methods do nothing, and it reports the field as its owner.
		/// </summary>
		[Serializable]
		private class ClrFieldValueExpressionConstant : ClsObjectLib, SciConstantExpression, com.elrevia.tg.sci.SciConstantExpression
		{
			private ClsFieldLib field;
			private object fieldValue;

			internal ClrFieldValueExpressionConstant(ClsObjectLibSite site, ClsFieldLib field, object fieldValue) : base(site)
			{
				this.field = field;
				this.fieldValue = fieldValue;
			}

			private SciConstantExpression AsSciConstantExpression
			{
				get
				{
					return this;
				}
			}

			private SciExpression AsSciExpression
			{
				get
				{
					return this;
				}
			}

			/// <summary>
			/// Filled lazily by Operands and then reused; GetOperands yields a new empty list.
			/// </summary>
			private System.Collections.IEnumerable _operands;
			private System.Collections.IEnumerable GetOperands()
			{
				System.Collections.ArrayList operands = new System.Collections.ArrayList();
				return operands;
			}

			/// <summary>
			/// Reuses the owning field's site rather than the one passed to the base constructor.
			/// </summary>
			protected internal override ClsObjectLibSite Site
			{
				get
				{
					return this.field.Site;
				}
			}

			SciScope SciObject.ContainingScope
			{
				get
				{
					return ((SciObject)field).ContainingScope;
				}
			}
			
			/// <summary>
			/// Numeric, char and string values print with ToString, and any other non-null value,
			/// such as a Boolean, prints "&lt;init&gt;". A null value or an exception yields an
			/// empty string.
			/// </summary>
			string SciObject.GetText() {
				if (fieldValue != null){
					try{
						Type currentType = fieldValue.GetType();
						if (currentType==typeof(int)
							|| currentType==typeof(uint)
							|| currentType==typeof(byte)
							|| currentType==typeof(sbyte)
							|| currentType==typeof(long)
							|| currentType==typeof(ulong)
							|| currentType==typeof(short)
							|| currentType==typeof(ushort)
							|| currentType==typeof(char)
							|| currentType==typeof(string)
							|| currentType==typeof(decimal)
							|| currentType==typeof(double)
							|| currentType==typeof(float)){
							return fieldValue.ToString();
						}else{
							return "<init>";
						}
					}catch{
						return "";
					}
				}else{
					return "";
				}
			}

			System.Collections.IEnumerable SciExpression.Operands
			{
				get
				{
					if (_operands == null)
						_operands = GetOperands();
					return _operands;
				}
			}

			SciObject SciExpression.Owner
			{
				get
				{
					return field;
				}
			}

			SciExpression SciExpression.Parent
			{
				get
				{
					return null;
				}
			}

			SciExpressionKind SciExpression.Kind
			{
				get
				{
					return SciExpressionKind.Constant;
				}
			}

			/// <summary>
			/// Builds a new type wrapper from the value's runtime type on each call; it
			/// dereferences fieldValue, which CreateInitialValue only sets to a non-null value.
			/// </summary>
			public SciType Type
			{
				get
				{
					return new ClsTypeLib(Site, this, fieldValue.GetType());
				}
			}

			object SciExpression.Accept(SciExpressionVisitor visitor)
			{
				return null;
			}

			void SciExpression.VisitReferences(SciReferenceVisitor visitor)
			{
			}

			void SciExpression.VisitReferences(SciReferenceVisitor visitor, SciElement referencedElement)
			{
			}

			object SciConstantExpression.Value
			{
				get
				{
					if (fieldValue == null)
						return null;
					return fieldValue;
				}
			}

			/// <summary>
			/// Boxes the value into the matching java.lang wrapper. A uint widens to Long. A ulong
			/// is cast to long, so in an unchecked context values above long.MaxValue come out
			/// negative. Byte, short, ushort, sbyte and any other unlisted type return null.
			/// </summary>
			object com.elrevia.tg.sci.SciConstantExpression.getValue()
			{
				object val = AsSciConstantExpression.Value;
				if (val is bool)
					return new java.lang.Boolean((bool)val);
				if (val is int)
					return new java.lang.Integer((int)val);
				if (val is uint)
					return new java.lang.Long((uint)val);
				if (val is long)
					return new java.lang.Long((long)val);
				if (val is ulong)
					return new java.lang.Long((long)(ulong)val);
				if (val is float)
					return new java.lang.Float((float)val);
				if (val is double)
					return new java.lang.Double((double)val);
				if (val is decimal)
					return null; // not supported, there is no direct correspondint type in java
				if (val is char)
					return new java.lang.Character((char)val);
				if (val is string)
					return val;

				return null; // not supported, there is no direct correspondint type in java
			}

			int com.elrevia.tg.sci.SciExpression.getKind()
			{
				return (int)AsSciExpression.Kind;
			}

			com.elrevia.tg.sci.enums.SciExpressionEnumeration com.elrevia.tg.sci.SciExpression.operands()
			{
				return new Elrevia.SCI.Impl.JSciEnum.SciExpressionEnumerationAdapter(AsSciExpression.Operands);
			}

			com.elrevia.tg.sci.SciExpression com.elrevia.tg.sci.SciExpression.getParent()
			{
				return (com.elrevia.tg.sci.SciExpression)AsSciExpression.Parent;
			}

			com.elrevia.tg.sci.SciObject com.elrevia.tg.sci.SciExpression.getOwner()
			{
				return (com.elrevia.tg.sci.SciObject)AsSciExpression.Owner;
			}

			com.elrevia.tg.sci.SciType com.elrevia.tg.sci.SciExpression.getType()
			{
				return (com.elrevia.tg.sci.SciType)AsSciExpression.Type;
			}

			object com.elrevia.tg.sci.SciExpression.accept(com.elrevia.tg.sci.visitor.SciExpressionVisitor visitor)
			{
				return null;
			}

			void com.elrevia.tg.sci.SciExpression.visitReferences(com.elrevia.tg.sci.visitor.SciReferenceVisitor visitor)
			{
			}

			void com.elrevia.tg.sci.SciExpression.visitReferences(com.elrevia.tg.sci.visitor.SciReferenceVisitor visitor, com.elrevia.tg.sci.SciElement referencedElement)
			{
			}
		}
	}
}
