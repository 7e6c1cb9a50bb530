/*
 * Declares service registration, either with a ready implementer or with an implementer type plus
 * singleton and startup flags.
 */
using System;


namespace Elrevia.Together.InternalAPI.IDEInterop
{
	/// <summary>
	/// Summary description for IServiceProviderManager.
	/// </summary>
	public interface IServiceProviderManager
	{
		void Startup();
		void AddService(Type ServiceType, object Implementer);
		void AddService(Type ServiceType, Type ImplementerType, bool Singleton, bool NeedStartup);
	}
}
