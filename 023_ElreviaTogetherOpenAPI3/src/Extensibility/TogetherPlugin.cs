namespace Elrevia.Together.OpenAPI3.Extensibility
{
	/// <summary>
	/// <code>TogetherPlugin</code> provide all life circle methods for a plugin called by Together.
	/// If plugin wants to extend Together it has to override <code>OnLoad</code> metohod of
	/// <code>TogetherPlugin</code>. Read a description for the method to see data that could be recieved and used
	/// during plugin initialization at load time.
	/// </summary>
	public abstract class TogetherPlugin : ITogetherPlugin
	{

		/// <summary>
		/// Called after a plugin is loaded. All plugin extensions should be installed in this method. After the
		/// installation the appropriate method in a plugin will be called when one of installed extension will be called by
		/// Together. See extensions description for the details of how the extensions are called.
		/// This method should be overridden by any plugin.
		/// </summary>
		public abstract void OnLoad();


		/// <summary>Executed when Together is started for the first time and after each following time.</summary>
		public virtual void OnInstall()
		{
		}

		/// <summary>This method is called whenever a plugin is unloaded, e.g. when Together is terminated.</summary>
		public virtual void OnUnload()
		{
		}

		/// <summary>
		/// This method is called during the intialization phase. This phase is performed before loading a plugin
		/// and could be used to perfrom preliminary tasks that require the execution order to be specified precisely.
		/// </summary>
		///	<seealso cref="ITogetherPlugin.OnPreload">;</seealso>
		public virtual void OnPreload()
		{
		}

		/// <summary>
		/// This method is called during the intialization phase. This phase is performed when all plugins are loaded
		/// and Together is ready for invoking menu commands.
		/// </summary>
		public virtual void OnPostload()
		{
		}
	}
}
