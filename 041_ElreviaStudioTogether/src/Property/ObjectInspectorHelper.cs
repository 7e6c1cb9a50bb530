/*
 * A lazily created singleton that forwards selections to the IDE's object-inspector service, which
 * is looked up again on every access. A flag marks when a selection is being pushed, so reentrant
 * calls made during that push are ignored.
 */
namespace Elrevia.Studio.Together.Property {
  using System.Windows.Forms;
  
	using Elrevia.Studio.ToolsAPI;
	using Elrevia.Together.OpenAPI3.Inspector;

	public class ObjectInspectorHelper	{
		private static ObjectInspectorHelper inspectorHelper = null;
		private bool updateInProcess = false;
		
		private ObjectInspectorHelper() {			
		}
	
    private IOTADotNetObjectInspectorService InspectorService {
			get {
				return ElreviaIDE.GetService(typeof(IOTADotNetObjectInspectorService)) as IOTADotNetObjectInspectorService;
			}
		}
		
		public static ObjectInspectorHelper Instance {
			get {
				if (inspectorHelper == null) {
					inspectorHelper = new ObjectInspectorHelper();
				}
				return inspectorHelper;
			}
		}
				
		/// <summary>
		/// While a push is in progress, a nested call returns at once and SelectedObjects reports
		/// an empty array. The finally block clears the flag even if the service throws.
		/// </summary>
		public void SelectObjects(object[] objects) {
			if (updateInProcess) {/* to prevent double calling */					
				return;
			}

			try {
				updateInProcess = true;
				
				InspectorService.SelectObjects(objects);
				
			} finally {
				updateInProcess = false;
			}
		}

		public object[] SelectedObjects {
			get {
				if (updateInProcess) {/* to prevent double calling */
					return new object[0];
				}
				return InspectorService.SelectedObjects;	
			}
		}
	}
}
