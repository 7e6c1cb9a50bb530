using System;
using Cbuilder = com.elrevia.cbuilder;
using Com = com;
using Collections = java.util;
namespace com.elrevia.cbuilder.properties
{
	/// <summary>
	/// <p>Common base for the properties application settings.  The
	/// PropertyManager manages the concepts of categories of applications
	/// settings.</p>
	/// </summary>
	/// <version>
	/// 	2.0
	/// </version>
	public  class PropertyManager
	{
		public PropertyManager()
		{
		}
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public static System.String[] getCategories()
		{
			// The lock on the type is re-entrant with the Synchronized attribute, which locks the
			// same object.
			lock (typeof(PropertyManager))
			{
				Collections.ArrayList categories = new Collections.ArrayList();
				// Always returns an empty array.
				return (System.String[]) categories.toArray(new System.String[categories.size()]);
			}
		}
        public static java.io.File getSettingsUrl(System.String name)
        {
            // Always returns null.
            return null;
        }
	}
}
