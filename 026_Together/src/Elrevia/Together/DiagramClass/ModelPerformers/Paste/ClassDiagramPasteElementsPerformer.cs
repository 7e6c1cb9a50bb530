/*
 * Tells the base paste performer to skip setting locations when more than one element is pasted
 * and at least one of them is an Entity or a ReferenceCollection.
 */
namespace Elrevia.Together.DiagramClass.ModelPerformers.Paste
{
	using Elrevia.Together.ModelBasics.BasicPerformers;
	using Elrevia.Together.OpenAPI3.Model.Elements;

	/*PROTECTED REGION ID(Elrevia.Together.DiagramClass.ModelPerformers.Paste.ClassDiagramPasteElementsPerformer) ENABLED START*/
	public class ClassDiagramPasteElementsPerformer : PastePerformer
	{

		public ClassDiagramPasteElementsPerformer() : base() 
		{
		}

		#region Overrides PastePerformer         

		protected override bool SkipSetLocation(Element[] elements)
		{
			bool skip = false;
			// A null array, an empty one or a single element never skips. For example, two
			// elements with one Entity among them give true at the first Entity found.
			if (elements != null && elements.Length > 1)
			{
				foreach (Element element in elements)
				{
					if (element is Entity || element is ReferenceCollection)
					{
						skip = true;
						break;
					}
				}
			}
			return skip;
		}
		#endregion
	}

	/*PROTECTED REGION END*/
}
