/*
 * Class-diagram paste that skips setting locations when more than one element is pasted and at
 * least one of them is an entity or reference collection.
 */
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.ModelBasics.BasicPerformers;
using Elrevia.Together.ModelPerformers;

namespace Elrevia.Together.DiagramClass.ModelPerformers
{
	public class ClassDiagramPasteElementsPerformer : PastePerformer
	{
		public ClassDiagramPasteElementsPerformer()  : base()
		{
		}

		/// <summary>
		/// A null, empty or single-element array always returns false; two elements of which one is
		/// an Entity return true.
		/// </summary>
		protected override bool SkipSetLocation(Element[] elements)  
		{
			bool result = false;

			if((elements != null) && (elements.Length > 1))
			{
				foreach(Element e in elements)
				{
					if(e is Entity || e is ReferenceCollection)
					{
						result = true;
						break;
					}
				}
			}

			return result;
		}
	}
}
