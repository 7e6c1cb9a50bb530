/*
 * Fills a ModelClipboard with one item per given element. The target is either a new clipboard for
 * the model or an existing one that is cleared first. IsCopying records whether the entries were
 * gathered for a copy.
 */
using System;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Extension.ModelClipboard;

namespace Elrevia.Together.Model3.Elements.Clipboard
{
	internal class ClipboardBuilder
	{
		private ModelClipboard _objBuffer = null;
		
		public ClipboardBuilder(IModelEx model, bool blnForCopy, Element[] arrElements)
		{
			_objBuffer = new ModelClipboard(model);
			_objBuffer.IsCopying = (blnForCopy);
			Add(arrElements);
		}

        public ClipboardBuilder(ModelClipboard objClipboard, bool blnForCopy, Element[] arrElements)
        {
            this._objBuffer = objClipboard;
            // Clearing before Add leaves the reused buffer holding only the new elements, never a
            // mix with earlier contents.
            _objBuffer.Clear();
            _objBuffer.IsCopying = (blnForCopy);
            Add(arrElements);
        }
        
        public ModelClipboard Buffer
		{
			get
			{
				return _objBuffer;
			}
		}
		
		private void  Add(Element[] arrElements)
		{
			// Items follow the array order, and a repeated element gets its own item each time; a
			// null array throws at Length.
			for (int i = 0; i < arrElements.Length; i++)
			{
				ModelClipboardItem objItem = new ModelClipboardItem(arrElements[i]);
				_objBuffer.ClipboardItems.Add(objItem);
			}
		}
	}
}
