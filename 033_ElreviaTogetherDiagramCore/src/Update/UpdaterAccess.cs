/*
 * Picks the updater for a diagram element, so that roots, nodes and links each get the right add,
 * remove and update behaviour.
 */
using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.OpenAPI3.Model.Elements;

namespace Elrevia.Together.Diagram.Core.Update
{
	internal class UpdaterAccess
	{
		private static UpdaterAccess instance;

		internal static UpdaterAccess Instance
		{
			get
			{
				if (instance == null)
				{
					instance = new UpdaterAccess();
				}
				return instance;
			}
		}

		private UpdaterAccess()
		{
		}

		/// <summary>
		/// Links that carry "referenced_property" are updated as nodes, and the diagram's root node
		/// gets DiagramUpdater. Elements that are neither links nor nodes get null.
		/// </summary>
		internal ElementUpdater getUpdater(IDiagramElement diagel)
		{
			ElementUpdater elementUpdater = null;
			if (diagel is IDiagramLink)
			{
				if (diagel.ElementReference.hasProperty("referenced_property"))
				{
					elementUpdater = NodeUpdater.Instance;
				}
				else
				{
					elementUpdater = LinkUpdater.getInstance();
				}
			}
			else if (diagel is IDiagramNode)
			{
				if (diagel == diagel.Diagram.RootDiagramNode)
				{
					elementUpdater = DiagramUpdater.Instance;
				}
				else
				{
					elementUpdater = NodeUpdater.Instance;
				}
			}
			return elementUpdater;
		}
	}
}
