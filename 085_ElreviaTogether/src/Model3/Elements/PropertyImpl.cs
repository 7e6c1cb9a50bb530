/*
 * Wraps a model Property and passes reads straight to it, while each value write becomes a tracked
 * model change. After the write, the launcher is notified, a transaction entry records the old and
 * new values, and dependants of the owning element are updated.
 */
namespace Elrevia.Together.Model3.Elements
{
	using System;

	internal class PropertyImpl : Elrevia.Together.OpenAPI3.Model.Elements.Property
	{
		Elrevia.Together.OpenAPI3.Model.Elements.Property prop;
		IModelEx model;

		public PropertyImpl(Elrevia.Together.OpenAPI3.Model.Elements.Property prop, IModelEx model)
		{
			this.prop = prop;
			this.model = model;
		}

		public Elrevia.Together.OpenAPI3.Model.Elements.Element getElement()
		{
			return prop.getElement();
		}

		public bool canSetValue(string newValue)
		{
			return prop.canSetValue(newValue);
		}

		public string getName()
		{
			return prop.getName();
		}

		public string getValue()
		{
			// Any exception from the wrapped property is logged and reported as a null value, so
			// callers, including setValue's capture of the old value, never see the failure.
			try
			{
				return prop.getValue();
			}
			catch (Exception e)
			{
				Elrevia.Together.InternalAPI.Diagnostics.GlobalLog.Instance.TraceException("Model", this, e
					, "in PropertyImpl.getValue(), assuming null");
				return null;
			}
		}

		public Elrevia.Together.OpenAPI3.Model.Elements.PropertyMap getSubproperties()
		{
			return prop.getSubproperties();
		}

		public void setValue(string newValue)
		{
			string name = getName();
			// Read before prop.setValue so the notification and the transaction detail carry the
			// value as it was before the change.
			string oldValue = getValue();
			Elrevia.Together.OpenAPI3.Model.Elements.Element owner = getElement();
			prop.setValue(newValue);
			model.Launcher.NotifyPostProperty(owner, name, oldValue, newValue);
			
			Elrevia.Together.Model3.Elements.Transaction.PropertyChangedDetailImpl detail
				= new Transaction.PropertyChangedDetailImpl(name, oldValue, newValue);
			model.TransactionHelper.modifyProperty(owner, detail);
            model.LinkBooster.UpdateDependant(owner);
		}

		public bool isWritable()
		{
			return prop.isWritable();
		}
	}
}
