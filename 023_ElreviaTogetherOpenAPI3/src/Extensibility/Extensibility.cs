namespace Elrevia.Together.OpenAPI3.Extensibility
{
	/// <summary>
	///  <code>Extensibility</code> is used to track whether the plugins are loaded and to notify subscribers
	///  when the plugins are unloaded.
	/// </summary>
	public class Extensibility
	{
		private static bool m_isLoaded = false;
		private static UnloadHandler m_unloadHandler = null;

		/// <value>
		/// Gets or sets whether the plugins are loaded. Setting it to false raises the <code>Unload</code> event.
		/// </value>
		/// <seealso cref="ITogetherPlugin"></seealso>
		public static bool IsLoaded
		{
			get{ return m_isLoaded; }
			set
			{ 
				// The new value is stored before the handlers run, so handlers that read IsLoaded
				// see false.
				m_isLoaded = value;
				// Handlers run on every assignment of false, including repeated ones. Setting true
				// never notifies. This setter does not take the lock used by add and remove.
				if(m_isLoaded == false && m_unloadHandler != null)
				{
					m_unloadHandler();
				}
			}
		}

		/// <summary>
		/// This event is used to track the time when all Together plugins get to unloaded.
		/// <code>UnloadHandler</code> delegate will be called when Together will be unloading and all plugins have
		/// to be unloaded.
		/// </summary>
		///	<seealso cref="UnloadHandler">;</seealso>
		public static event UnloadHandler Unload
		{
			// Synchronized locks on the type for a static member, so concurrent subscribe and
			// unsubscribe calls cannot lose delegates.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]  
				add { m_unloadHandler += value; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]  
				remove { m_unloadHandler -= value; }
		}
	}
}
