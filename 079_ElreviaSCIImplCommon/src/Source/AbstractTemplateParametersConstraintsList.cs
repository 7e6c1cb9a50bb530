/*
 * Base class for lists of template-parameter constraints. Subclasses supply Constraints, and this
 * class exposes them through the constraint-list, container and com.elrevia.tg.sci interfaces. The
 * text is built by joining each constraint's text with single spaces. Setting text goes to
 * SetText, which does nothing unless overridden, and CanSetText allows any value by default.
 * Pasting is not supported.
 */
using System.Text;
using System.Collections;

namespace Elrevia.SCI.Impl.Common.Source
{
	internal abstract class AbstractTemplateParametersConstraintsList : SciTemplateParameterConstraintsList, SciContainer, com.elrevia.tg.sci.SciTemplateConstraintsList
	{
		protected abstract IEnumerable Constraints { get; }

		#region SciTemplateParameterConstraintsList Members

		IEnumerable SciTemplateParameterConstraintsList.Constraints
		{
			get { return this.Constraints; }
		}

		/// <summary>
		/// For example, constraints whose texts are "a" and "b" give "a b"; an empty list gives "".
		/// </summary>
		string SciTemplateParameterConstraintsList.Text
		{
			get 
			{
				StringBuilder res = new StringBuilder();
				foreach(SciTemplateParameterConstraint constraint in this.Constraints)
				{
					if (res.Length != 0)
					{
						res.Append(" ");
					}
					res.Append(constraint.GetText());
				}
				return res.ToString();
			}
			set {this.SetText(value);}
		}

		protected virtual void SetText(string value)
		{
		}
		
		bool SciTemplateParameterConstraintsList.CanSetText(string value)
		{
			return this.CanSetText(value);
		}
		
		protected virtual bool CanSetText(string value)
		{
			return true;
		}

		#endregion

		#region SciContainer Members

		IEnumerable SciContainer.Objects
		{
			get
			{
				return this.Constraints;
			}
		}

		/// <summary>
		/// Pasting into the list is refused: CanPaste is always false and Paste returns null.
		/// </summary>
		SciObject SciContainer.Paste(SciObject obj, SciObject anchor, bool before)
		{
			return null;
		}

		bool SciContainer.CanPaste(SciObject obj, SciObject anchor, bool before)
		{
			return false;
		}

		#endregion

       /// <summary>
       /// Lets the wrapper methods reach the explicit interface members of this class.
       /// </summary>
       private SciTemplateParameterConstraintsList AsSciTemplateParameterConstraintsList => this;

        com.elrevia.tg.sci.enums.SciTemplateConstraintEnumeration com.elrevia.tg.sci.SciTemplateConstraintsList.getConstraints()
        {
            return new Elrevia.SCI.Impl.JSciEnum.SciTemplateConstraintEnumeration(AsSciTemplateParameterConstraintsList.Constraints);
        }
		
		string com.elrevia.tg.sci.SciTemplateConstraintsList.getText()
        {
            return AsSciTemplateParameterConstraintsList.Text;
        }

        void com.elrevia.tg.sci.SciTemplateConstraintsList.setText(string value)
        {
            AsSciTemplateParameterConstraintsList.Text = value;
        }

        bool com.elrevia.tg.sci.SciTemplateConstraintsList.canSetText(string value)
        {
            return AsSciTemplateParameterConstraintsList.CanSetText(value);
        }
    }
}
