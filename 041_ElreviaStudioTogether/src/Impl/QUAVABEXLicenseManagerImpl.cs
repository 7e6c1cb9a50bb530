using System;
using Elrevia.Together.InternalAPI.License;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Studio.Interop;
using Elrevia.Studio.ToolsAPI;

namespace Elrevia.Studio.Together.Impl
{
	public class QUAVABEXLicenseManagerImpl : ILicenseManager
	{
        /// <summary>
        /// A feature is allowed when the IDE's licence service grants it.
        /// </summary>
        public bool IsFeatureAllowed(string feature) {
			ILicenseService service = ElreviaIDE.GetService(typeof(ILicenseService)) as ILicenseService;
			return service != null && service.CheckFeature(feature);
        }
        
		/// <summary>
		///   <p>Checks if the specified diagram type is supported by the current distribution.</p>
		///   <p>By default all diagram types are supported.</p>
		/// </summary>
		/// <param name="metaclass">the diagram type to be checked</param>
		/// <returns>
		///   <c>true</c> if the specified diagram type is supported; <c>false</c> otherwise.
		/// </returns>
		/// <seealso cref="Elrevia.Together.OpenAPI3.Model.DiagramModel.GetDiagramTypes()"/>
		public bool IsDiagramAllowed(string metaclass)
		{
			if (!IsValid())
				return false;
			// check the required action
			ActionsAccess.ContextCreator.CreateContext(ActionUseArea.InNewDiagramDialog);
			// Creating the metamodel-diagram context first is presumably needed for the registry
			// lookup below. If the sequence action is registered, every diagram type is allowed.
			IAction action = ActionsAccess.ActionRegistry.GetAction("$create_sequence_diagram");

			// the built-in sequence
			if (action != null) {
				return true;
			}

			// otherwise only class and package diagrams
			return "Class Diagram" == metaclass || "Package Diagram" == metaclass;
		}

		public string GetPatternList() {
            // The pattern "*" accepts all patterns.
            return "*";
		}
		public string GetLicenseProperty(string propertyName) {
            return null;
		}
		public void RegisterLicense() {
		}
		public void RunLicenseManager() {   // not applicable
		}
		public void DoCheckOutBelise() {  
		}
		public void DoCheckInFully() {  
		}
		public bool IsCheckOutPossible() {  
            return true;
		}
		public bool IsCheckInPossible() {  
            return true;
		}
		public void CaptureLicense() {  // not applicable
		}
		public void ReleaseLicense() {  // not applicable
		}
		public bool IsValid() {
			return IsFeatureAllowed(Feature.DEVELOPER_SKU) || IsFeatureAllowed(Feature.DESIGNER_SKU);
		}

		public void CaptureLicense(string license_type) {}
		public bool IsReleasePossible() {
		    throw new Exception("The method or operation is not implemented.");
	    }
    }
}
