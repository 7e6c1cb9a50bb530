using System;
using System.Collections;
using System.Reflection;
using Elrevia.Globalization;

using com.elrevia.cbuilder.build.platform;

namespace com.elrevia.cbuilder
{
    /// <summary>
    /// Provides access to the platform-specific localization resources.
    /// </summary>
	public class PlatformResources
	{
        // cache of ResourceStringManager for each one requested (done for performance)
        private static readonly System.Collections.Hashtable rmHash = new System.Collections.Hashtable();

		private PlatformResources()
		{}
		
		/// <summary>
		/// One resource manager is cached per platform key and kept for the life of the process.
		/// The base name is "com.elrevia.cbuilder.build." plus the key.
		/// </summary>
		public static System.String GetString(System.String platformKey, System.String name)
		{
			Interop.outputMessage("PlatformResources.GetString("+platformKey+", "+name+")");
            Elrevia.Globalization.ResourceStringManager rm = 
                (Elrevia.Globalization.ResourceStringManager)rmHash[platformKey];
            if (rm == null)
            {
                System.Reflection.Assembly cbuilderbuild = System.Reflection.Assembly.GetExecutingAssembly();

                rm = new ResourceStringManager("com.elrevia.cbuilder.build."+platformKey, 
                    cbuilderbuild);

                rmHash[platformKey] = rm;
            }
           return GetString(rm, name);
		}

        private static System.String GetString(Elrevia.Globalization.ResourceStringManager rm, System.String name)
		{
            if(rm == null) { return name; }
			try {
				System.String result = rm.GetString(name);
				Interop.outputMessage("Retrieved value: "+result);
				// An empty or failed lookup returns the name itself, so a missing resource falls
				// back to its lookup name.
				return (result == null || "".Equals(result)) ? name : result;
			}catch (System.Exception e){
				Interop.outputMessage("Exception: "+e.Message);
				return name;
			}
		}
    }
}
