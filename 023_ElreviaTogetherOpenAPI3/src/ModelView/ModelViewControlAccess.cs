namespace Elrevia.Together.OpenAPI3.ModelView
{
	/// <summary>
	/// This class gives access for the model view creation through the property <c>Factory</c>.
	/// </summary>
	/// <remarks>
	/// Client can set there own <see cref="IModelViewFactory">model view factory implementation</see> with the <c>Factory</c> property.
	/// </remarks>
	public class ModelViewControlAccess
	{
        #region Accesseurs

        /// <summary>
        /// Accessor of IModelViewFactory implementation instance.
        /// </summary>
        /// <value>
        /// IModelViewFactory implementation instance.
        /// </value>
        public static IModelViewFactory Factory
        {
            get
            {
                return m_factory;
            }
            set
            {
                // Only the first non-null assignment takes effect. Later sets are silently ignored
                // and the factory cannot be replaced or cleared.
                if (m_factory == null)
                {
                    m_factory = value;
                }
            }
        }

        #endregion Accesseurs

        /// <summary>
        /// Creates a model view control.
        /// </summary>
        /// <returns>The new created model view control. <c>Null</c> if no factory is defined.</returns>
        public static IModelView CreateControl()
        {
            IModelView control = null;
            if (m_factory != null)
            {
                // Null is returned when no factory has been set yet.
                control = m_factory.CreateModelView();
            }

            return control;
        }

        /// <summary>
        /// The default model view factory.
        /// </summary>
        static private IModelViewFactory m_factory = null;
	}
}
