using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.SCI;
using Elrevia.Together.ModelBasics.DesignPerformers.Adapters;
using Elrevia.SCI;

namespace Elrevia.Together.ModelPerformers.Properties.Adapters
{
	// $generic_parameters [List] Property Tree
	// +-$g$name                            //name of the generic parameter
	// +-$g$spec							//refUin of the generic element

	class GenericSpecializedParameterPropertyAdapter : BaseGenericParameterPropertyAdapter
	{
		private readonly SciTemplateSpecializedParameter _templateParameter;

		internal GenericSpecializedParameterPropertyAdapter(SciTemplateSpecializedParameter parameter)
			: base("$generic_parameters", null, null)
		{
			_templateParameter = parameter;
		}

		/// <summary>
		/// The name and value subproperties both read back through this adapter, so each reflects
		/// the current parameter rather than a snapshot.
		/// </summary>
		public override PropertyMap getSubproperties()
		{
			Property name = new GenericPropertyAdapter("$g$name", this);
			Property value = new GenericPropertyAdapter("$g$spec", this);

			string[] names = { "$g$name", "$g$spec" };
			Property[] properties = { name, value };
			return new PropertyMapAdapter(names, properties);
		}

		/// <summary>
		/// A specialized parameter has no constraint and its name comes from the template, so only
		/// the value can be edited.
		/// </summary>
		public override bool canSetConstraintText(string text)
		{
			return false;
		}

		public override bool canSetConstraintUin(string uin)
		{
			return false;
		}

		public override bool canSetParameterName(string name)
		{
			return false;
		}

		/// <summary>
		/// Checks the model element first, and only then looks up its SCI counterpart. A uin that
		/// finds no entity, or an entity with no SCI element, is refused.
		/// </summary>
		public override bool canSetParameterValue(string uin)
		{
			bool result = false;

			// Optimization: validate the OpenAPI3 element before trying to convert to SciModel

			Entity entity = ModelAccess.getInstance().findElement(uin) as Entity;
			if (entity != null)
			{
				SciElement sciElement = SciHelperAccess.SciHelper.FindSciElement(entity);
				if (sciElement != null)
				{
					// Only a value that is a type reference can be retargeted; any other kind of
					// value makes the parameter read-only.
					SciType sciType = _templateParameter.Value as SciType;
					if (sciType != null && sciType.CanSetReferencedElement(sciElement))
					{
						result = true;
					}
				}
			}

			return result;
		}

		/// <summary>
		/// Gets the name of the referenced parameter (null).
		/// </summary>
		public override string ParameterConstraintText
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
		/// Gets the UIN of the referenced parameter (null).
		/// </summary>
		public override string ParameterConstraintUin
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
		/// Gets the name of the parameter.
		/// </summary>
		public override string ParameterName
		{
			get
			{
				return _templateParameter.Name;
			}
			set {
			}
		}

		/// <summary>
		/// Gets the refUin of the referenced element.
		/// </summary>
		public override string ParameterValue
		{
			get
			{
				//Get the UIN of the spcialized parameter value
				
				string result = null;

				// As in canSetParameterValue, a value that is not a type reference yields null.
				SciType sciType = _templateParameter.Value as SciType;
				if(sciType == null) {
					return result;
				}
				SciElement sciElement = sciType.ReferencedElement;
				Entity entity = SciHelperAccess.SciHelper.FindModelNode(sciElement) as Entity;
				
				// An element with no model node yields null rather than a uin.
				if(entity != null) {
					result = entity.getUniqueName().getUin();
				}
								
				return result;
			}
			// Unknown uins and elements the type refuses are ignored without any error, so callers
			// should ask canSetParameterValue first.
			set
			{
				//Set the new used element
				
				//Get the new class
				Entity newTypeElement = ModelAccess.getInstance().findElement(value) as Entity;
				
				if(newTypeElement != null) {
					SciElement newSciElement = SciHelperAccess.SciHelper.FindSciElement(newTypeElement);
			
					if(newSciElement != null) {
						//Get the type of the specialized parameter
						SciType refSciType = _templateParameter.Value as SciType;
						
						//Set the new evaluated type
						if	(refSciType != null && refSciType.CanSetReferencedElement(newSciElement)) {
							refSciType.ReferencedElement = newSciElement;
						}
					}
				}
			}
		}
	}
}
