/*
 * Captures only the element's registry ID at construction, so the clipboard item holds a number
 * rather than a reference to the element.
 */
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Extension.ModelClipboard;

namespace Elrevia.Together.Model3.Elements.Clipboard
{
	internal class ModelClipboardItem : IModelClipboardItem
	{
        private int _nElementId = -1;
		
		public ModelClipboardItem(Element element)
		{
            this._nElementId = element.getUniqueName().getID();
		}
		
		public int ElementId
		{
			get
			{
                return _nElementId;
			}
		}
	}
}
