/*
 * Wraps a literal value from the Delphi source as a constant expression. Its type is found by
 * looking up the CLR full name of the value's runtime type among the project's known classes. A
 * null value gets a dedicated null type instead. The Java-facing getValue boxes the value into the
 * matching java.lang wrapper.
 */
using System;

using Elrevia.SCI;
using Elrevia.SCI.Impl.Common.Source;
using Elrevia.SCI.Impl.Delphi.DeepObjects.Factories;


using Elrevia.Studio.Delphi.STAPI;
using Elrevia.Delphi;//Node
using Elrevia.SCI.Impl.Delphi.DeepObjects.DeepResolver;

using java.lang;


namespace Elrevia.SCI.Impl.Delphi.DeepObjects.Expressions
{
	internal class DelphiExpressionLiteral : DelphiExpressionBase, SciConstantExpression, com.elrevia.tg.sci.SciConstantExpression
	{
		/// <summary>
		/// Kept as given; null selects the null type in CalcType and a null result from both Value
		/// accessors.
		/// </summary>
		object literalValue;

		public DelphiExpressionLiteral(IDelphiNode node, ExpressionCreationContext context, object literalValue) : base(node, context)
		{
			this.literalValue = literalValue;
			base._kind = SciExpressionKind.Constant;
		}

		private bool TypeIsNull
		{
			get
			{
				return (null == literalValue);
			}
		}

        /// <summary>
        /// Both branches return the runtime type's FullName, so an int value gives System.Int32
        /// whichever path is taken.
        /// </summary>
        private string getEnclosingTypeName(object o)
        {
            System.Type type = o.GetType();

            if (type.IsValueType)
                return type.FullName;

            return type.FullName;
        }

		object SciConstantExpression.Value
		{
			get
			{
				if(TypeIsNull) return null;
				
				return literalValue;
			}
		}

		/// <summary>
		/// Returns null when the project has no known class for the runtime type name, so such a
		/// literal has no type.
		/// </summary>
		protected override SciType CalcType()
		{
			if(TypeIsNull) 
				return DelphiDeepTypeFactory.Instance.CreateNullType(new DelphiDeepTypeCreationContext(this));
			
			string enclosingTypeName = getEnclosingTypeName(this.AsSciConstantExpression.Value);
			
			SciElement element = ((Elrevia.SCI.SciObject)@file).Project.FindKnownClass(enclosingTypeName);
			if(element!=null)
				return DelphiDeepTypeFactory.Instance.CreateTypeFromReferencedElement(new DelphiDeepTypeCreationContext(this), element);
			return null;
		}
		#region - SciConstantExpression Delegates -
		#region public methods
		
		private SciConstantExpression AsSciConstantExpression{ get{return this;}}

		object com.elrevia.tg.sci.SciConstantExpression.getValue()
		{
			object val = this.AsSciConstantExpression.Value;

		    if (val == null)
			    return null;

            // Unsigned values widen to java.lang.Long. In an unchecked context a ulong above
            // long.MaxValue wraps, so ulong.MaxValue becomes -1. Decimal and any type not listed
            // give null, and strings pass through unchanged.
            System.Type paramType = val.GetType();
            if( typeof(bool) == paramType)
                return new java.lang.Boolean((bool)val);
            if( typeof(int) == paramType)
                return new java.lang.Integer((int)val);
            if( typeof(uint) == paramType)
                return new java.lang.Long((long)(uint)val);
            if( typeof(long) == paramType)
                return new java.lang.Long((long)val);
            if( typeof(ulong) == paramType)
                return new java.lang.Long((long)(ulong)val);
            if( typeof(float) == paramType)
                return new java.lang.Float((float)val);
            if( typeof(double) == paramType)
                return new java.lang.Double((double)val);
            if( typeof(decimal) == paramType)
                return null;
            if( typeof(char) == paramType)
                return new java.lang.Character((char)val);
            if( typeof(string) == paramType)
                return val;

            return null;
		}

		#endregion
		#endregion - SciConstantExpression Delegates -
	}

}
