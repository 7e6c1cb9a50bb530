namespace Elrevia.Together.OpenAPI3.ModuleManager
{
	/// <summary>
	/// This class is the IModuleManager implementation instance locator.
	/// </summary>
	public class ModuleManagerAccess
	{
        /// <summary>
        /// Accessor of IModuleManager implementation instance.
        /// </summary>
        /// <value>
        /// IModuleManager implementation instance.
        /// </value>
        public static IModuleManager Manager
        {
            get
            {
                return m_manager;
            }
            set
            {
                // This is set once. Later assignments are ignored without an error, so the first
                // registered manager stays in place.
                if (m_manager == null)
                {
                    m_manager = value;
                }
            }
        }

		#region Members

		static IModuleManager m_manager = null;

		#endregion Members
	}
}
