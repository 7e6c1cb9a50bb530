



/*
 * Supplies unified diagram loaders and savers, and only the saver choice depends on its arguments.
 */
namespace Elrevia.Together.DesignModel.DSModel.Impl.unified
{
	/// <summary>
	/// Creates the loaders and savers of unified diagram files.
	/// </summary>
	public class PersistenceFactory
	{
		internal static UnifiedDiagramDataLoader getDiagramLoader(IDSStorage storage, string filepath, bool override3)
		{
			return new UnifiedDiagramDataLoader(storage, filepath, override3);
		}

		internal static UnifiedDiagramDataLoader getDiagramLoader(string filepath)
		{
			return new UnifiedDiagramDataLoader(filepath);
		}

        /// <summary>
        /// Only the exact string "Interaction Diagram" selects the saver that lists references
        /// flat; every other type, including null, gets the base saver.
        /// </summary>
        internal static UnifiedDiagramDataSaver getDiagramSaver(string diagramType, IDSStorage storage, string filepath)
        {
            if (diagramType == "Interaction Diagram")
                return new InteractionDiagramSaver(storage, filepath);
            return new UnifiedDiagramDataSaver(storage, filepath);
        }

	}
}
