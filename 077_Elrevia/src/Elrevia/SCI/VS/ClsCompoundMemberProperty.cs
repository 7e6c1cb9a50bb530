/*
 * Represents a property or event from the code model as a compound member that can also be used as
 * a variable. The kind comes from the parameterless constructor or is set when AssociateWith
 * inspects the code element. The variable type is read and written through the base element site's
 * Type. There is no initial value: it reads as null, cannot be set, and assignments are ignored.
 * The com.tormera methods forward through the variable property to the native interface members.
 */
using System;
using EnvDTE;

namespace Elrevia.SCI.VS
{
	public class ClsCompoundMemberProperty : ClsCompoundMember, SciVariable, com.tormera.openapi.sci.SciVariable
	{
		private SciElementKind kind;

		/// <summary>
		/// This constructor leaves kind at its default until AssociateWith runs.
		/// </summary>
		internal ClsCompoundMemberProperty (IDependencyProject clsProject, CodeProperty codeProperty)
			: base (clsProject, (CodeElement)codeProperty)
		{
		}

		internal ClsCompoundMemberProperty (SciElementKind kind)
		{
			this.kind = kind;

		}

		/// <summary>
		/// Returning null means no reason blocks a paste.
		/// </summary>
		protected override String WhyPasteNotSupported ()
		{
			return null;
		}

		/// <summary>
		/// Property elements are tagged as properties and events as events; anything else throws
		/// before the base association runs.
		/// </summary>
		internal override ClsObject AssociateWith (IDependencyProject clsElementSite, CodeElement codeElement)
		{
			// The kind must be set before the base association, because an unsupported element
			// throws here and the base step never runs.
			switch (codeElement.Kind)
			{
				case vsCMElement.vsCMElementProperty:
					this.kind = SciElementKind.Property;
					break;
				case vsCMElement.vsCMElementEvent:
					this.kind = SciElementKind.Event;
					break;
				default:
					throw new NotSupportedException ("Unknown kind: " + ((ClsObject)this).GetCodeElement ().Kind);
			}

			return base.AssociateWith (clsElementSite, codeElement);
		}

		public override SciElementKind Kind
		{
			get
			{
				return this.kind;
			}
		}

		private SciVariable variable
		{
			get
			{
				return this;
			}
		}

		#region SciVariable Members

		bool SciVariable.CanSetInitialValue (SciExpression expression)
		{
			return false;
		}

		/// <summary>
		/// Any type is accepted.
		/// </summary>
		bool SciVariable.CanSetType (SciType type)
		{
			return true;
		}

		SciExpression SciVariable.InitialValue
		{
			get
			{
				return null;
			}
			// Assignments are discarded.
			set
			{
			}
		}

		SciType SciVariable.Type
		{
			get
			{
				return base.GetElementSite ().Type;
			}
			set
			{
				base.GetElementSite ().Type = value;
			}
		}

		com.tormera.openapi.sci.SciExpression com.tormera.openapi.sci.SciVariable.getInitialValue ()
		{
			return (com.tormera.openapi.sci.SciExpression)this.variable.InitialValue;
		}

		bool com.tormera.openapi.sci.SciVariable.canSetType (com.tormera.openapi.sci.SciType type)
		{
			return this.variable.CanSetType ((SciType)type);
		}

		bool com.tormera.openapi.sci.SciVariable.canSetInitialValue (com.tormera.openapi.sci.SciExpression expr)
		{
			return this.variable.CanSetInitialValue ((SciExpression)expr);
		}

		void com.tormera.openapi.sci.SciVariable.setType (com.tormera.openapi.sci.SciType type)
		{
			this.variable.Type = (SciType)type;
		}

		void com.tormera.openapi.sci.SciVariable.setInitialValue (com.tormera.openapi.sci.SciExpression expr)
		{
			this.variable.InitialValue = (SciExpression)expr;
		}

		com.tormera.openapi.sci.SciType com.tormera.openapi.sci.SciVariable.getType ()
		{
			return (com.tormera.openapi.sci.SciType)this.variable.Type;
		}

		#endregion
	}
}
