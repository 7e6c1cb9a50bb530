using System;
using System.Collections;
using System.ComponentModel.Design.Serialization;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.CodeDom;
using Elrevia.Studio.Host.Serialization;
using System.Resources;

namespace Elrevia.Studio.Host.Serialization {
	/// <summary>
	/// This container is a design time container that we assign to our root
	/// component.  When components are created by our serializer we add them
	/// into this and they are automatically sited.  If the user wants to remove
	/// a component by dragging it off our design surface, that operation comes
	/// through here, also.
	/// </summary>
	[DesignerSerializer(typeof(BasicSerializer), typeof(CodeDomSerializer))]
	internal class BasicContainer : Component, IContainer, IDisposable {
		private	ArrayList	components;

		/// <summary>
		/// Adds the given component to the container.
		/// </summary>
		public void Add(IComponent component) {
            Add(component, null);
		}

		/// <summary>
		/// Adds the given component to the container.
		/// </summary>
		public void Add(IComponent component, string name) {

			if (components != null) {
				// Adding a component again only renames it, and only if its site is one of ours;
				// the list never holds duplicates.
				if (components.Contains(component)) {
                    if (component.Site is BasicSite)
                    {
                        component.Site.Name = name;
                    }
				}
				else {
					components.Add(component);
				}
			}
			else {
				components = new ArrayList();
				components.Add(component);
			}

			// A component that already has a site keeps it, so the name given is then not applied.
			if (component.Site == null) {
				component.Site = new BasicSite(this, component, name);
			}
		}

		/// <summary>
		/// Removes the given component from the container.  All
		/// we do is unsite and remove.
		/// </summary>
		public virtual void Remove(IComponent component) {
			if (components != null && components.Contains(component)) {
				components.Remove(component);
				// Only sites this container made are cleared; a foreign site is left in place.
				if (component.Site is BasicSite) {
					component.Site = null;
				}
			}
		}

		/// <summary>
		/// Returns a collection of components that are currently
		/// sited in this container.
		/// </summary>
		public ComponentCollection Components {
			get {
				IComponent[] allComponents;
				if (components != null) {
					allComponents = new IComponent[components.Count];
					// Returns a snapshot, so later Add or Remove calls do not change a collection
					// already handed out.
					components.CopyTo(allComponents);
				}
				else {
					allComponents = new IComponent[0];
				}

				return new ComponentCollection(allComponents);
			}
		}

        // IDisposable implementation
        void IDisposable.Dispose() {

            if (components != null) {
                foreach (IComponent comp in components.ToArray()) {
                    comp.Dispose();
                }
                components.Clear();
                components = null;
            }
        }
	}
}
