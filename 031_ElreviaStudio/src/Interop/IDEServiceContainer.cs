/*
 * Layers a local ServiceContainer over the IDE's services. Lookups try the local container first,
 * then ask the IDE and cache any hit locally. Services added as instances are also registered with
 * the IDE as extensions. The returned handle is kept per type so that RemoveService and Dispose
 * can unregister them.
 */
using System;
using System.ComponentModel.Design;
using System.Collections;
using Elrevia.Studio.ToolsAPI;

namespace Elrevia.Studio.Interop
{
	internal class IDEServiceContainer : IServiceContainer, IServiceProvider, IDisposable
	{
		private IServiceContainer serviceContainer;
		private IElreviaIDEServices ideServices;
		/// <summary>
		/// Maps each service type to the integer extension handle returned by AddOTAExtension.
		/// </summary>
		private Hashtable servicesHash;

		public IDEServiceContainer(IElreviaIDEServices ideServices)
		{
			this.ideServices = ideServices;
			this.servicesHash = new Hashtable();
			this.serviceContainer = new ServiceContainer();
		}

		void IDisposable.Dispose()
		{
			// Unregisters every extension still recorded, disposes the IDE services if they
			// support it, then clears the fields; a second call finds ideServices null and does
			// nothing.
			if (ideServices != null)
			{
				foreach (int extHandle in servicesHash.Values)
					ideServices.RemoveOTAExtension(extHandle);

				if (ideServices is IDisposable)
					((IDisposable)ideServices).Dispose();

				ideServices = null;
				servicesHash = null;
			}
		}
		object IServiceProvider.GetService(Type serviceType)
		{
			object result = serviceContainer.GetService(serviceType);

			if (result == null)
			{
				// COM class types are not forwarded to the IDE; interfaces, including COM
				// interfaces, and ordinary managed types are.
				if (!serviceType.IsCOMObject || serviceType.IsInterface)
            result = ideServices.GetService(serviceType);
        
				// Caching the hit means later requests for the same type are answered locally.
				if (result != null)
					serviceContainer.AddService(serviceType, result);
			}

			return result;
		}
    
		void IServiceContainer.AddService(Type serviceType, ServiceCreatorCallback callback)
		{
			// Callback-based services stay local; only the instance overloads register an
			// extension.
			serviceContainer.AddService(serviceType, callback);
		}

		void IServiceContainer.AddService(Type serviceType, ServiceCreatorCallback callback, bool promote)
		{
			serviceContainer.AddService(serviceType, callback, promote);
		}

		void IServiceContainer.AddService(Type serviceType, object serviceInstance)
		{
			serviceContainer.AddService(serviceType, serviceInstance);

			if (ideServices != null)
				servicesHash[serviceType] = ideServices.AddOTAExtension(serviceInstance);
		}

		void IServiceContainer.AddService(Type serviceType, object serviceInstance, bool promote)
		{
			serviceContainer.AddService(serviceType, serviceInstance, promote);

			if (ideServices != null)
			{
				servicesHash[serviceType] = ideServices.AddOTAExtension(serviceInstance);
			}
		}

		void IServiceContainer.RemoveService(Type serviceType)
		{
			serviceContainer.RemoveService(serviceType);

			if (ideServices != null)
			{
				// Types added by callback or cached from GetService have no entry here, so only
				// the local removal happens for them.
				object extId = servicesHash[serviceType];

				if (extId != null)
				{
					int extHandle = (int)extId;
					ideServices.RemoveOTAExtension(extHandle);
					servicesHash.Remove(serviceType);
				}
			}
		}

		void IServiceContainer.RemoveService(Type serviceType, bool promote)
		{
			serviceContainer.RemoveService(serviceType, promote);
      
			if (ideServices != null)
			{
				object extId = servicesHash[serviceType];
        
				if (extId != null)
				{
					int extHandle = (int)extId;
					ideServices.RemoveOTAExtension(extHandle);
					servicesHash.Remove(serviceType);
				}
			}      

		}
  }
}
