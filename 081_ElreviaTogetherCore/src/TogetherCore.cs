using System;
using Elrevia.Together.Core.Plugin;

namespace Elrevia.Together.Core {
	/// <summary>
	/// The entry point to the Core component 
	/// </summary>
	public sealed class TogetherCore {
		private static IServiceProvider theServiceProvider;

		/// <summary>
		/// gets the service provider, creating it on first use
		/// </summary>
		/// <returns></returns>
		public static IServiceProvider GetServiceProvider()
		{
			// Lazily created without locking; concurrent first calls could create two providers.
			if (theServiceProvider == null)
			{
				theServiceProvider = new ServiceProviderBase();
			}
			
			return theServiceProvider;
		}

		/// <summary>
		/// Method Name : Start
		/// Description : Everything starts from here. This static method starts the plugin manager 
		/// that will start the Core
		/// </summary>
		public static void Start() {
			PluginManager.Start();
		}
	}
}
