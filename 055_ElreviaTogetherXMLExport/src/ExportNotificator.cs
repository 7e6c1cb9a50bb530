using System.Collections;

using Elrevia.Together.OpenAPI3.Model.Elements;

namespace Elrevia.Together.XMLExport
{
	/// <summary>
	/// Follows an export: told when it starts, of each entity it exports and when it stops.
	/// </summary>
	public interface ExportListener
	{
		void startExport();
		void exportEntity(Entity entity);
		void stopExport();
	}

	/// <summary>
	/// Hands the exporter's progress to the listeners added to it (ModelExporter.addExportListener).
	/// </summary>
	public class ExportNotificator
	{
		private readonly ArrayList listeners = new ArrayList();

		public void addListener(ExportListener listener) { listeners.Add(listener); }
		public void removeListener(ExportListener listener) { listeners.Remove(listener); }

		public void startExport()
		{
			foreach (ExportListener listener in listeners.ToArray()) listener.startExport();
		}

		public void exportEntity(Entity entity)
		{
			foreach (ExportListener listener in listeners.ToArray()) listener.exportEntity(entity);
		}

		public void stopExport()
		{
			foreach (ExportListener listener in listeners.ToArray()) listener.stopExport();
		}
	}
}
