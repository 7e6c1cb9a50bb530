/*
 * Shows one generic template parameter, together with its optional constraint, as a
 * "$generic_parameters" entry whose name, constraint text and constraint UIN can be read, checked
 * and changed. Each canSet method mirrors the matching setter: a non-blank value is checked
 * against the template parameter or constraint object, and a blank or null value is checked as a
 * deletion. The parameter itself has no value, so canSetParameterValue refuses and ParameterValue
 * reads null and ignores writes. When no constraint was supplied, every constraint check returns
 * false, every constraint getter returns null and every constraint setter does nothing.
 */
using System;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.SCI;
using Elrevia.Together.ModelBasics.DesignPerformers.Adapters;
using Elrevia.SCI;

namespace Elrevia.Together.ModelPerformers.Properties.Adapters
{
	class GenericParameterPropertyAdapter : BaseGenericParameterPropertyAdapter
	{
		private readonly SciTemplateNonSpecializedParameter _templateParameter;

		private readonly SciTemplateConstraintItem _parameterConstraint;

		public GenericParameterPropertyAdapter(SciTemplateNonSpecializedParameter templateParameter, SciTemplateConstraintItem parameterConstraint)
			: base("$generic_parameters", null, null)
		{
			_templateParameter = templateParameter;
			_parameterConstraint = parameterConstraint;
		}

		/// <summary>
		/// Each of the three children is created with its key and this adapter, and the name array
		/// lists the keys in the same order as the children.
		/// </summary>
		public override PropertyMap getSubproperties()
		{
			Property name = new GenericPropertyAdapter("$g$name", this);
			Property value = new GenericPropertyAdapter("$g$constraint", this); //value refers to the constraint
			Property refuin = new GenericPropertyAdapter("$g$constraint_refuin", this);

			string[] names = { "$g$name", "$g$constraint", "$g$constraint_refuin"};
			Property[] properties = { name, value, refuin };
			return new PropertyMapAdapter(names, properties);
		}
		
		public override bool canSetParameterName(string name)
		{
			// A blank name means deletion, so it is checked with CanDelete, matching the
			// ParameterName setter.
			if (name != null && name.Trim().Length > 0)
			{
				return _templateParameter.CanSetName(name);
			}
			else
			{
				return _templateParameter.CanDelete();
			}
		}

		public override bool canSetParameterValue(string uin)
		{
			//Template parameters do not have values
			return false;
		}

		public override bool canSetConstraintText(string text)
		{
			if (_parameterConstraint == null)
			{
				return false;
			}

			// Whitespace-only text counts as blank, so "  " is checked as a deletion of the
			// constraint rather than as new reference text.
			if (text != null && text.Trim().Length > 0)
			{
				return _parameterConstraint.CanSetReferenceText(text);
			}
			else
			{
				return _parameterConstraint.CanDelete();
			}
		}

		public override bool canSetConstraintUin(string uin)
		{
			bool result;

			if (_parameterConstraint == null)
			{
				return false;
			}

			// A non-blank UIN resolves in two steps: UIN to model element, then model element to
			// SCI element. If either step finds nothing, the answer is false. Only then is the
			// constraint asked whether it accepts that element.
			if (uin != null && uin.Trim().Length > 0)
			{
				Element element = ModelAccess.getInstance().findElement(uin);
				if (element != null)
				{
					SciElement sciElement = SciHelperAccess.SciHelper.FindSciElement(element);

					if (sciElement != null)
					{
						result = _parameterConstraint.CanSetReferencedElement(sciElement);
					}
					else
					{
						result = false;
					}
				}
				else
				{
					result = false;
				}
			}
			else
			{
				result = _parameterConstraint.CanDelete();
			}

			return result;
		}

		#region Properties

		/// <summary>
		/// Gets the name of the parameter.
		/// </summary>
		public override string ParameterName
		{
			get { return _templateParameter.Name; }
			set
			{
				// A non-blank name renames the parameter only while it is not deleted. A blank or
				// null name deletes it, and so does any name given after the parameter has been
				// deleted.
				if (value != null && value.Trim() != string.Empty && !_templateParameter.Deleted)
				{
					_templateParameter.Name = value;
				}
				else
				{
					_templateParameter.Delete();
				}
			}
		}

		/// <summary>
		/// Gets the refUin of the referenced element (null).
		/// </summary>
		public override string ParameterValue
		{
			get
			{
				return null;
			}
			set
			{
			}
		}

		/// <summary>
		/// Gets the name of the referenced parameter.
		/// </summary>
		public override string ParameterConstraintText
		{
			get
			{
				if (_parameterConstraint == null)
				{
					return null;
				}
				else
				{
					return _parameterConstraint.ReferenceText;
				}
			}
			set
			{
				if (_parameterConstraint != null)
				{
					_parameterConstraint.ReferenceText = value;
				}
			}
		}

		/// <summary>
		/// Gets the UIN of the referenced parameter.
		/// </summary>
		public override string ParameterConstraintUin
		{
			get
			{
				string result = null;

				// The UIN is found by walking from the constraint to its referenced SCI element
				// and then to the model node. If any step finds nothing, the result is null.
				if (_parameterConstraint != null)
				{
					SciElement sciElement = _parameterConstraint.ReferencedElement;
					if (sciElement != null)
					{
						Element element = SciHelperAccess.SciHelper.FindModelNode(sciElement);
						if (element != null)
						{
							result = element.getUniqueName().getUin();
						}
					}
				}

				return result;
			}
			set
			{
				if (_parameterConstraint != null)
				{
					// A non-blank UIN retargets the constraint only when it resolves to an SCI
					// element; otherwise nothing changes. A blank or null UIN deletes the
					// constraint.
					if (value != null && value.Trim() != string.Empty)
					{
						Element element = ModelAccess.getInstance().findElement(value);
						SciElement sciElement = SciHelperAccess.SciHelper.FindSciElement(element);

						if (sciElement != null)
						{
							_parameterConstraint.ReferencedElement = sciElement;
						}
					}
					else
					{
						_parameterConstraint.Delete();
					}
				}
			}
		}

		#endregion
	}
}
