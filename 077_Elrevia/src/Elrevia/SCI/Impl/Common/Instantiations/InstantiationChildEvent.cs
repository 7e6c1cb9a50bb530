/*
 * Presents a template event under an instantiation as a field or variable, reusing the property
 * wrapper's type and accessor handling.
 */
using System;

using com.elrevia.tg.sci;

namespace Elrevia.SCI.Impl.Common.Instantiations
{
	internal class InstantiationChildEvent : InstantiationChildProperty, SciField, com.elrevia.tg.sci.SciVariable
	{
		internal InstantiationChildEvent( SciElement owner, SciCompoundMember element )
			: base( owner, element )
		{
		}

		#region SciVariable Members

		/// <summary>
		/// Type is the compound member's Type, so reads return the template type re-created by
		/// InstantiationType. Writes and CanSetType follow the compound member's rules, and its
		/// CanSetType returns false.
		/// </summary>
		SciType SciVariable.Type
		{
			get
			{
				return AsSciCompoundMember.Type;
			}
			set
			{
				AsSciCompoundMember.Type = value;
			}
		}

		bool SciVariable.CanSetType(SciType type)
		{
			return AsSciCompoundMember.CanSetType( type );
		}


		/// <summary>
		/// Events carry no initial value: the getter and getInitialValue return null, and both
		/// can-set checks return false.
		/// </summary>
		SciExpression SciVariable.InitialValue
		{
			get
			{
				return null;
			}
			set
			{
				throw new Exception("The method or operation is not implemented.");
			}
		}

		bool SciVariable.CanSetInitialValue(SciExpression expression)
		{
			return false;
		}

		#endregion

		/// <summary>
		/// The Java-style members below call back through this view to reach the explicit
		/// SciVariable members.
		/// </summary>
		private SciVariable AsSciVariable{ get { return this; } }

		#region SciVariable Members


		com.elrevia.tg.sci.SciType com.elrevia.tg.sci.SciVariable.getType()
		{
			return  (com.elrevia.tg.sci.SciType)(AsSciVariable.Type);
		}

		void com.elrevia.tg.sci.SciVariable.setType(com.elrevia.tg.sci.SciType type)
		{
			AsSciVariable.Type = (SciType)type;
		}

		bool com.elrevia.tg.sci.SciVariable.canSetType(com.elrevia.tg.sci.SciType type)
		{
			return AsSciVariable.CanSetType( (SciType)type );
		}

		com.elrevia.tg.sci.SciExpression com.elrevia.tg.sci.SciVariable.getInitialValue()
		{
			return  null;
		}

		void com.elrevia.tg.sci.SciVariable.setInitialValue(com.elrevia.tg.sci.SciExpression expr)
		{
			AsSciVariable.InitialValue = (SciExpression)expr;
		}

		bool com.elrevia.tg.sci.SciVariable.canSetInitialValue(com.elrevia.tg.sci.SciExpression expr)
		{
			return false;
		}
		#endregion
	}
}
