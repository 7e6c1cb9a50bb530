/*
 * Updates ordinary nodes by filling them from their property references and then their references,
 * with events held back until both are done.
 */
using Elrevia.Together.Diagram.Basics.Diagram;

namespace Elrevia.Together.Diagram.Core.Update
{
	internal class NodeUpdater : ElementUpdater
	{
		private static NodeUpdater instance;

		internal static NodeUpdater Instance
		{
			get
			{
				if (instance == null)
				{
					instance = new NodeUpdater();
				}
				return instance;
			}
		}

		/// <summary>
		/// Events are locked so that the single changed() call at the end is the only notification;
		/// no progress is reported.
		/// </summary>
		internal override void updateElement(IDiagramElement diagel)
		{
			diagel.willChange();
			diagel.EventsLocked = true;
			updatePropertyReferences(diagel, updateProgressIndicator: false);
			this.updateReferences(diagel, updateProgressIndicator: false);
			diagel.EventsLocked = false;
			diagel.changed();
		}
	}
}
