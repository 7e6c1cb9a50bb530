/*
 * A minimal ISite that attaches a component to a service provider: GetService forwards every
 * request to that provider, while Container and Name are always null, DesignMode is false, and
 * setting Name does nothing.
 */
using System.ComponentModel;

namespace Elrevia.Studio.TypeMappings
{
	internal class PropertyGridSite : ISite, System.IServiceProvider
	{
		private IComponent component;

		private System.IServiceProvider serviceProvider;

		public PropertyGridSite(System.IServiceProvider provider, IComponent component)
		{
			this.serviceProvider = provider;
			this.component = component;
		}

		public IComponent Component
		{
			get
			{
				return this.component;
			}
		}

		public IContainer Container
		{
			get
			{
				return null;
			}
		}

		public bool DesignMode
		{
			get
			{
				return false;
			}
		}

		public string Name
		{
			get
			{
				return null;
			}
			set
			{
			}
		}

		public object GetService(System.Type type)
		{
			return this.serviceProvider.GetService(type);
		}
	}
}
