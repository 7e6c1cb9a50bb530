/*
 * A minimal site that keeps the component, container and name given at construction. The name can
 * be changed later, design mode is always false, and no services are offered.
 */
using System;
using System.ComponentModel.Design;
using System.ComponentModel;
using Elrevia.Studio.Host.Serialization;

namespace Elrevia.Studio.Host.Serialization {
	/// Basic site for our basic container
	internal class BasicSite : ISite  {
		private IComponent component;
		private IContainer container;
		private string name;

		public BasicSite(IContainer container, IComponent component, string name) {
			this.component = component;
			this.container = container;
            this.name = name;
		}

		IComponent ISite.Component {
            get {
                return component;
            }
        }
		IContainer ISite.Container {
            get {
                return container;
            }
        }
		bool ISite.DesignMode {
            get {
                return false;
            }
        }

		string ISite.Name {
			get {
				return name;
			}
			// BasicContainer.Add uses this setter to rename a component that is added again.
			set {
				name = value;
			}
		}

        /// <summary>
        /// Returns null for every service type.
        /// </summary>
        object IServiceProvider.GetService(Type serviceType) {
            return null;
        }
    }
}
