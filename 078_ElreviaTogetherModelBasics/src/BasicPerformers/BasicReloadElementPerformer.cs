using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Extension.Performers;

namespace Elrevia.Together.ModelBasics.BasicPerformers
{
	/// <summary> The ReloadPerformer is used to reload an element.An example of 
	/// when this happens is when IIO reparsed a XMI file.
	/// </summary>
	public abstract class BasicReloadElementPerformer : IPerformer
	{
		#region IPerformer Members

		/// <summary>
		/// Only Reload is handled; every other action returns null.
		/// </summary>
		public virtual object Perform(PerformerAction nAction, params object[] data)
		{
			object ret = null;
			switch (nAction)
			{
				case PerformerAction.Reload :
					// A non-Entity argument is passed on as null, so implementations must accept a
					// null entity.
					ret = Reload(data[0] as Entity);
					break;
			}
			return ret;
		}

		#endregion

		/// <summary> Implementors should reload the passed entity. The entity will have been
		/// deleted/changed on disk so all PropertyMap values have to be got again.
		/// </summary>
		protected abstract UniqueNameDescriptor Reload(Entity entity);
	}
}
