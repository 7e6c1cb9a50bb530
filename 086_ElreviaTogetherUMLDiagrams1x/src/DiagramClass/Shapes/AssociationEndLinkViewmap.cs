using System.Collections;
using Elrevia.Together.Diagram.Basics.Diagram.Viewmap;
using Elrevia.Together.DrawingSurface.Shapes.Link;

namespace Elrevia.Together.UMLDiagrams1x.DiagramClass.Shapes
{
	/// <summary>
	/// Creates the links from an association class's link aspect to the classifiers at its ends
	/// (written from its callers, this diagram provider and 052's class diagram 2.0 provider) and
	/// lists their labels: the role and multiplicity the model provider keeps as the end's child
	/// references, both at the classifier's end.
	/// </summary>
	public class AssociationEndLinkViewmap : LinkViewmap
	{
		private static ArrayList satVMDescriptors;

		public AssociationEndLinkViewmap()
		{
		}

		/// <summary>
		/// Built on the first call and then shared.
		/// </summary>
		public static ICollection getSatelliteViewmapDescriptors()
		{
			if (satVMDescriptors == null)
			{
				satVMDescriptors = new ArrayList();
				satVMDescriptors.Add(new LinkSatelliteViewmapDescriptor("@role", null, LinkLabelPosition.ET_POSITION));
				satVMDescriptors.Add(new LinkSatelliteViewmapDescriptor("@multiplicity", null, LinkLabelPosition.EB_POSITION));
			}
			return satVMDescriptors;
		}
	}
}
