/*
 * Exposes a design-model property through the OpenAPI Property interface. Name and value are read
 * straight from the wrapped source, and writes reach it only through setValue when the wrapped
 * element matches the property's owner.
 */
namespace Elrevia.Together.DesignModel.DSModel.Impl
{
	/// <summary>
	/// Summary description for ModelPropertyAdapter.
	/// </summary>
	internal class ModelPropertyAdapter : Elrevia.Together.OpenAPI3.Model.Elements.Property
	{
		private IDSProperty src;
		private Elrevia.Together.OpenAPI3.Model.Elements.Element p;

		public ModelPropertyAdapter(IDSProperty source, Elrevia.Together.OpenAPI3.Model.Elements.Element element)
		{
			src = source;
			p = element;
		}

		#region IProperty members
		public string getName()
		{
			return src.Name;
		}
		public string getValue()
		{
			return src.Value;
		}

		public bool isWritable()
		{
			return true;
		}
		public bool canSetValue(string newValue)
		{
			// A value is accepted only when the owning element does not already report holding it.
			return !src.Owner.HasValue(newValue);
		}


		public void setValue(string newValue)
		{
			if (getElement() == null)
				return;

			// Writes are dropped silently unless the element's unique-name ID equals the owner's
			// design-model element Id.
			if(getElement().getUniqueName().getID() != src.Owner.DSElement.Id)
				return;

			src.Value = newValue;
		}

		public Elrevia.Together.OpenAPI3.Model.Elements.PropertyMap getSubproperties()
		{
			return null;
		}

		public Elrevia.Together.OpenAPI3.Model.Elements.Element getElement()
		{
			return this.p;
		}
		#endregion
	}
}
