/*
 * Builds a model entity for a design-store element, given its id. Init stores the input. Perform
 * reads the id from input slot 1 and finds the design element in the cache, loading package
 * diagrams if it is missing. It then locates the element's owner and asks the owner's entity to
 * create a child entity from a template. The template carries the design element and, for links,
 * their client and supplier IDs. getResult returns the shared output, which holds the created
 * entity or null if any step fails.
 */
using Elrevia.Together.DesignModel.DSModel;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Extension.Performers;
using Elrevia.Together.OpenAPI3.SCI;
using Elrevia.SCI;

using System.Collections;
using System.IO;

namespace Elrevia.Together.ModelBasics.DesignPerformers {
	public class DesignElementPerformerFactory : PerformerFactory {
		public Performer createPerformer() {
			return new DesignElementPerformer();
		}
	}

	public class DesignElementPerformer : Performer {

		private PerformerInput performerInput;
		/// <summary>
		/// Created once per performer; each Perform call overwrites its value.
		/// </summary>
		private PerformerOutput outputParams = PerformerOutput.Create();

		internal DesignElementPerformer() {
		}

		public void Init(PerformerInput data) {
			performerInput = data;
		}

		/// <summary>
		/// Only action 1 is supported, but Perform does not check the action it receives.
		/// </summary>
		public bool canPerform(int action) {
			return action == 1;
		}

		public void Perform(int action) {
			string strId = (string) performerInput.getData(1);
			string strUid = DSUtils.getUid(strId);
			Entity objEntity = null;
			IDSElement dsElement = null;
			IDSElement objOwner = null;
			// A cache miss triggers one load of package diagrams and one retry. A second miss
			// leaves dsElement null.
			if( null == (dsElement = DSDiagramStorageAccess.getInstance().DSModelCache.FindByUid(strUid)) ) {
				loadPackage(strUid);
				dsElement = DSDiagramStorageAccess.getInstance().DSModelCache.FindByUid(strUid);
			}
			if( null != dsElement ) {
				if( dsElement is IDSDiagram ) {
					// A diagram's owner is taken from its own Diagram property. A diagram
					// element's owner is its parent element, or its diagram when it has no parent.
					objOwner = ((IDSDiagram)dsElement).Diagram;
				}
				else {
					IDSDiagramElement dsDiagramElement = (IDSDiagramElement) dsElement;
					objOwner = dsDiagramElement.Parent;
					if( null == objOwner) {
						objOwner = dsElement.Diagram;
					}
				}
				if( null != objOwner ) {
					Element objOwnerEntity = ModelAccess.getInstance().findElement(DSUtils.getUin(objOwner.getUid()));
					if( (null != objOwnerEntity) && (objOwnerEntity is Entity) ) {
						string strMc = getMetaclass( dsElement );
						// The owner entity is cast to Container, and the metaclass comes from the
						// design element's "$metaclass" property.
						objEntity = ((Container)((Entity)objOwnerEntity)).createChildEntity(strMc, newTemplateData((Entity)objOwnerEntity, dsElement));
					}
				}
			}
			outputParams.AsObject = objEntity;
		}

		public PerformerOutput getResult() {
			return outputParams;
		}

		public void AfterPerform(UniqueName uin, int id) {
		}

		protected string getMetaclass( IDSElement dsElement ) {
			return dsElement.getProperty("$metaclass");
		}

		private Entity newTemplateData(Entity objOwner, IDSElement dsElement) {
			// The template always carries the design element under "DSElement", so the created
			// entity can be tied to it.
			Entity objEntityTemplate = objOwner.getModel().createEntityTemplate();
			objEntityTemplate.setObjectPropertyValue("DSElement", dsElement);
			int clientId = -1;
			int supplierId = -1;
			if (dsElement is IDSDiagramElement) {
				IDSDiagramElement dsDE = (IDSDiagramElement)dsElement;
				IDSParticipants Participants = dsDE.getParticipants();
				IList Clients = Participants.getParticipants("Client");
				IList Suppliers = Participants.getParticipants("Supplier");
				// Only the first Client and the first Supplier are used.
				if (Clients.Count > 0 && Suppliers.Count > 0) {
					IDSParticipant Client = (IDSParticipant)Clients[0];
					IDSParticipant Supplier = (IDSParticipant)Suppliers[0];
					Element cE = ModelAccess.getInstance().findElement(DSUtils.getUin(Client.getUid()));
					Element cS = ModelAccess.getInstance().findElement(DSUtils.getUin(Supplier.getUid()));
					if (cE != null	) {
						clientId = cE.getUniqueName().getID();
					}
					if (cS != null) {
						supplierId = cS.getUniqueName().getID();
					}
					// IDs are written back only when both ends resolve; client 12 and supplier 30
					// become "12" and "30". If either ID stays -1, the template gets no
					// participant properties.
					if (clientId != -1 && supplierId != -1) {
						Client.setId(clientId);
						Supplier.setId(supplierId);
						objEntityTemplate.setPropertyValue("Client", clientId.ToString());
						objEntityTemplate.setPropertyValue("Supplier", supplierId.ToString());
					}
				}
			}
			return objEntityTemplate;
		}

		private void loadPackage(string strUid) {
			ArrayList packages = new ArrayList();
			ArrayList currentLevel = new ArrayList();
			ArrayList nextLevel = new ArrayList();
			// Breadth-first walk for each project. currentLevel is empty when the while loop ends,
			// so each project starts from its own root namespace.
			foreach (SciProject curProject in SciModelAccess.Model.Projects()) {
				currentLevel.Add(curProject.RootNamespace);
				while (currentLevel.Count > 0) {
					for (int i = 0; i < currentLevel.Count; i++) {
						SciNamespace curNS = (SciNamespace)currentLevel[i];
						packages.Add(curNS);
						foreach (SciNamespace childNS in curNS.Namespaces) {
							nextLevel.Add(childNS);
						}
					}
					currentLevel.Clear();
					currentLevel.AddRange(nextLevel);
					nextLevel.Clear();
				}
			}
			// The list is walked backwards, so within each project deeper namespaces load before
			// their parents. Namespaces that have no model element are skipped.
			for (int i = packages.Count -1; i >= 0; i--) {
				SciNamespace aPackage = (SciNamespace)packages[i];
				string uin = SciHelperAccess.SciHelper.getUin(aPackage);
				Element pkgE = ModelAccess.getInstance().findElement(uin);
				if (pkgE != null) {
					// The storage path is the project name, then a directory separator, then the
					// namespace as converted by DSUtils.NamespaceToPath.
					string strPackagePath = aPackage.Project.Name + System.IO.Path.DirectorySeparatorChar
						+ DSUtils.NamespaceToPath(aPackage.QualifiedName);
					Elrevia.Together.DesignModel.DSModel.DSDiagramStorageAccess.getInstance().LoadPackageDiagrams(strPackagePath, pkgE.getUniqueName().getID(), null);
				}
			}
		}
	}
}
