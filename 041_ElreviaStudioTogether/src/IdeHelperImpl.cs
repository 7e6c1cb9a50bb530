/*
 * Connects the model's IDE helper calls to Elrevia Studio services. Opening an element's source
 * finds the element through the SCI helper, reads its containing file and start offset, opens that
 * file as a module and moves its .NET code view to that offset. Help lookups go to the interop
 * help service. Check-out always reports success, and the model explorer request does nothing.
 */
using Elrevia.Together.OpenAPI3.IDECore;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Studio.ToolsAPI;
using Elrevia.SCI;
using Elrevia.Studio.Interop;

namespace Elrevia.Studio.Together {
	/// <summary>
	/// Implementation of IIdeHelper using the Elrevia Studio API.
	/// </summary>
	internal class IdeHelperImpl : IIdeHelper {

		/// <summary>
		/// Element type value of a reference.
		/// </summary>
		private const int ElementTypeReference = 4;

		public IdeHelperImpl() {
		}

		/// <inheritdoc/>
		public bool CheckOutProjectFor(Element element) {
			bool ret = true;
			return ret;
		}

		/// <inheritdoc/>
		void IIdeHelper.OpenSourceFile(Element element) {
			// A reference element is replaced by the entity it refers to, so the source shown is
			// the entity's rather than the reference's.
			if (element.getElementType() == ElementTypeReference) {
				element = ((Reference)element).getEntity();
			}
			SciObject sO = Elrevia.Together.OpenAPI3.SCI.SciHelperAccess.SciHelper.FindSciElement(element);
			if (sO == null) {
				return;
			}
			SciFile file = sO.ContainingFile;
			if (file == null || file.QualifiedName == "") {
				return;
			}
			// The offset is read before the module opens. If the module can't be opened, nothing
			// is shown and no error is raised.
			int iOffset = sO.Positions.StartOffset;

			IOTAModuleServices oMs = ElreviaIDE.GetService(typeof(IOTAModuleServices)) as IOTAModuleServices;
			IOTAModule oM = oMs.OpenModule(file.QualifiedName);
			if (oM == null) {
				return;
			}
			oM.ShowFileName(file.QualifiedName);
			IOTADotNetModule oDnm = oM.GetService(typeof(IOTADotNetModule)) as IOTADotNetModule;
			if (oDnm != null) {
				oDnm.ShowCodeOffset(iOffset);
			}
		}

		/// <inheritdoc/>
		public void ShowModelExplorer(bool Activate) {
		}

		/// <inheritdoc/>
		public void ShowHelpTopicFromKeyword(string keyword) {
			IInteropHelpService helpService =
				    (IInteropHelpService)ElreviaIDE.GetService(typeof(IInteropHelpService));
			if (helpService != null) {
				helpService.HelpKeyword(keyword);
			}
		}
	}
}
