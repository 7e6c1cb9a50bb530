using System.Drawing;
using System.Windows.Forms;
using System.Reflection;

using Elrevia.Together.OpenAPI3.Resources;
using System.Globalization;

namespace Elrevia.Together.Core.Resources
{
	/// <summary>
	/// Reads resources of one assembly for the culture fixed at construction.
	/// </summary>
	internal class ResProviderImpl : IResProvider
	{
		private AsmResourcesCache objResCache;
		
		private CultureInfo currCultureInfo;


		public ResProviderImpl(Assembly objAssembly, CultureInfo objCultureInfo)
		{
			//get the cache
			objResCache = new AsmResourcesCache(objAssembly);

			this.currCultureInfo = objCultureInfo;
		}
		
		#region IResProvider Implementation
		
		/// <summary>
		/// get the string resource indexed by the sKey from the current culture
		/// </summary>
		/// <param name="sKey"></param>
		/// <returns></returns>
		public string GetString(string sKey)
		{
			// A missing key yields the text "Error loading resource" rather than null, so callers
			// cannot tell it apart from a real value with that text.
			string strValue = objResCache.GetString(sKey, currCultureInfo);
			if (strValue == null) {
				strValue = "Error loading resource";
			}
			return strValue;
		}


		public object GetObject(string sKey) {
			return objResCache.GetObject(sKey, currCultureInfo);
		}

		/// <summary>
		/// gets the image with the specified key from the resources file.
		/// </summary>
		/// <param name="sKey">the key of the image</param>
		/// <returns>the image with the specified name or null</returns>
		public Bitmap GetBitmap(string sKey) {
			// Returns null when the key is missing or the object is not a Bitmap; GetIcon and
			// GetImageList do the same for their types.
			return objResCache.GetObject(sKey, currCultureInfo) as Bitmap;
		}

		/// <summary>
		/// <see cref="GetBitmap(string)">Method GetBitmap</see>
		/// </summary>
		/// <param name="sKey"></param>
		/// <returns></returns>
		public Icon GetIcon(string sKey) {
			return objResCache.GetObject(sKey, currCultureInfo) as Icon;
		}
		
		/// <summary>
		/// <see cref="GetBitmap(string)">Method GetBitmap</see>
		/// </summary>
		/// <param name="sKey"></param>
		/// <returns></returns>
		public ImageList GetImageList(string sKey) {
			return objResCache.GetObject(sKey, currCultureInfo) as ImageList;
		}
		
		public string ErrorString
		{
			get
			{
				return "Error loading resource";
			}
		}
		#endregion
	}
}
