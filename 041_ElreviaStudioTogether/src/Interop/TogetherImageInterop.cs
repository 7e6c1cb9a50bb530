namespace Elrevia.Studio.Together.Interop
{
	using System;
	using System.Drawing;
    using System.Runtime.InteropServices;
	using System.Collections;

	using Elrevia.Together.InternalAPI.Util.Persistence;
	using Elrevia.Together.OpenAPI3.Resources;

	/// <summary>
	/// This class loads all diagram images from the resource manager and
	/// passes them to the native part of the Integrator.
	/// </summary>
    [ComVisible(true)]
    [Guid("11AC3EDD-973F-4bda-AF73-D356B98ABDF3")]
    public class TogetherImageInterop : ITogetherImageInterop
	{
		// config
		private static IDictionary diagramImages = new Hashtable();
		/// <summary>
		/// All availlable diagram metaclasses
		/// </summary>
		private static IList diagramImageOrder = null;
		/// <summary>
		/// All availlable images
		/// </summary>
		private static IList images = null;

		static TogetherImageInterop()
		{
			diagramImageOrder = new ArrayList();
			images = new ArrayList();

			// Metaclasses without an icon are skipped, so an image index counts only metaclasses
			// that have one, in ALL_DIAGRAM_METACLASSES order.
			foreach(String metaclass in DiagramFileExtension.ALL_DIAGRAM_METACLASSES) 
			{
				Bitmap bitmap = GetBitmap(metaclass);
				if(bitmap != null) 
				{
					diagramImageOrder.Add(metaclass);
					images.Add(bitmap);
				}
			}
		}

		public TogetherImageInterop()
		{
		}
		#region ITogetherImageInterop
		public int GetDiagramImageCount() 
		{
			return diagramImageOrder.Count;
		}
		
		public IntPtr GetDiagramImage(int index) 
		{
			// Each call fetches the bitmap again and makes a new GDI handle, which the caller owns
			// and must free with DeleteObject.
			return GetBitmap((String)diagramImageOrder[index]).GetHbitmap();
		}
		
		public int GetDiagramImageIndex(String fileName) 
		{
			String metaclass = ModelSupportFiles.Instance.guessDiagramMetaclass(fileName);
			int  index = diagramImageOrder.IndexOf(metaclass);
			// IndexOf gives -1 for a metaclass without an image; that case and index 0 both return
			// 0.
			if(index <= 0) 
			{
				//return the package image
				return 0;
			}
			return index;
		}
		#endregion
		private static Bitmap GetBitmap(String metaclass) 
		{
            ResourceKey resourceKey = new ResourceKey();
            resourceKey.Language = "design";
            resourceKey.Metaclass = metaclass;
            resourceKey.Size = BitmapType.ResourceIcon16;
			return ResourcesAccess.ResManager.GetObject(resourceKey) as Bitmap;
		}
    }
}
