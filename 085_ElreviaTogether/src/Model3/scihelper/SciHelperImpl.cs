/*
 * Maps between SCI code objects and model elements in both directions. Toward the model,
 * FindModelNode first tries the model id stored in the object's UserData by BindSciObject, then
 * falls back to the uin from getUin, "source:<project>:<qualified name>" or "project:<name>".
 * Toward SCI, FindSciElement and FindSciProject read the source code object kept by the element's
 * registry item. Links use the same uin behind the link domain prefix, and the id lookups return
 * -1 when nothing is found.
 */
using System;

using Elrevia.SCI;

using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.SCI;


namespace Elrevia.Together.Model3.scihelper
{
	public class SciHelperImpl : SciHelper, SciHelperEx
	{
		/// <summary>
		/// UserData keys for the bound model id and the linked UniqueName descriptor.
		/// </summary>
		public static String KEY_MODELID = "modelId";
		public static String KEY_LINKEDDESCRIPTOR = "linkedDescriptor";

		public SciHelperImpl() : base()
		{
			// Registers this instance as the global helper; constructing another replaces it.
			SciHelperAccess.SciHelper = this;
		}

		public override void BindSciObject(SciObject sciObject, int modelId)
		{
			// Stored boxed; FindModelNode unboxes it as int.
			sciObject.UserData[KEY_MODELID] = modelId;
		}

		public void setLinkedDescriptor(SciElement sciElement, UniqueName descriptor)
		{
			sciElement.UserData[KEY_LINKEDDESCRIPTOR] = descriptor;
		}

		public UniqueName getLinkedDescriptor(SciObject sciObject)
		{
			return sciObject.UserData[KEY_LINKEDDESCRIPTOR] as UniqueName;
		}

		public override Element FindModelNode(SciObject sciObject)
		{
			Element modelElement = null;
			if (sciObject != null)
			{
				// -1 stands for no bound id; a missing UserData or a null entry leaves it.
				int modelId = -1;
				try
				{
					SciUserData  userData = sciObject.UserData;
					if ( userData != null )
					{
						Object objId = userData[KEY_MODELID];
						if ( objId != null )
						{
						    // A value of another type makes this cast throw; the empty catch then
						    // keeps -1 and the uin fallback decides.
						    modelId = (int) objId;
						}
					}
				}
				catch (Exception)
				{}
				modelElement = ModelAccess.getInstance().findElement(modelId);
			}
			// No element by id falls back to the uin; a null sciObject, or one that is neither
			// SciElement nor SciProject, returns null.
			if (modelElement == null)
			{
				if ( sciObject is SciElement )
				{
					modelElement = ModelAccess.getInstance().findElement( getUin( ( SciElement)sciObject ) );
				}
				else if ( sciObject is SciProject )
				{
					modelElement = ModelAccess.getInstance().findElement( getUin( ( SciProject)sciObject ) );
				}
			}
			return modelElement;
		}

		public override Element FindModelLink(SciElement sciElement)
		{
			return sciElement == null ? null : ModelAccess.getInstance().findElement(getLinkUin(sciElement));
		}

		/// <summary>
		/// Null unless the element's source object is a SciElement.
		/// </summary>
		public override SciElement FindSciElement(Element element)
		{
			Object sciObject = GetSciObject( element );
			if (sciObject == null || ((sciObject is SciElement)==false))
			{
				return null;
			}
			return (SciElement)sciObject;
		}

		public override SciProject FindSciProject(Element element)
		{
			Object sciObject = GetSciObject( element );
			if (sciObject==null || ((sciObject is SciProject)==false))
			{
				return null;
			}
			return (SciProject)sciObject;
		}

		public override SciProject FindSciProject(string projectName)
		{
			// Project elements are found by the "project:" uin, so project P resolves through
			// "project:P".
			Element project = ModelAccess.getInstance().findElement("project:" + projectName);
			return project == null ? null : FindSciProject(project);
		}

		/// <summary>The class with this qualified name in the project of anchor, by its uin (see getUin).</summary>
		public override Entity FindClassByFQName(string fqName, Element anchor)
		{
			SciElement sciAnchor = FindSciElement(anchor);
			// The anchor's project comes from its SCI element or, when the anchor is itself a
			// project node, from that project.
			SciProject project = sciAnchor != null ? sciAnchor.Project : FindSciProject(anchor);
			if (project == null)
				return null;
			return ModelAccess.getInstance().findElement("source:" + project.Name + ":" + fqName) as Entity;
		}

		/// <summary>
		/// Produces "source:" followed by the project name, a colon and the qualified name; for
		/// example, project P and element a.B give "source:P:a.B". The root namespace stands for its
		/// project in the model (070's BindNodeWithModel, SciDeltaProvider) and has the project's uin.
		/// </summary>
		public override string getUin(SciElement sciElement)
		{
			if (sciElement == sciElement.Project.RootNamespace)
				return getUin(sciElement.Project);
			String projectName = sciElement.Project.Name;
			System.Text.StringBuilder sb = new System.Text.StringBuilder( "source:" );
			sb.Append( projectName );
			sb.Append(":");
			sb.Append( sciElement.QualifiedName );

			return sb.ToString();
		}

		public override string getUin(SciProject sciProject)
		{
			String processedProjectName;

			processedProjectName = "project:"+sciProject.Name;
			return processedProjectName;
		}

		/// <summary>The element's uin in the link domain: "link:source:P:a.B".</summary>
		public override string getLinkUin(SciElement sciElement)
		{
			return Elrevia.Together.OpenAPI3.Model.Utils.UniqueName.UniqueNameDescriptorAdapter.UIN_DOMAIN_LINK + getUin(sciElement);
		}

		public string getAssociationClassLinkAspectUin(SciElement sciElement)
		{
			return getLinkUin(sciElement);
		}

		public int getModelNodeId(SciElement sciElement)
		{
			Element node = FindModelNode(sciElement);
			// -1 when no model node is found by id or by uin.
			return node == null ? -1 : node.getUniqueName().getID();
		}

		public int getModelLinkId(SciElement sciElement)
		{
			// Looks up the link uin directly, without the UserData id route.
			Element link = ModelAccess.getInstance().findElement(getLinkUin(sciElement));
			return link == null ? -1 : link.getUniqueName().getID();
		}

		public int getModelProjectId(SciProject sciProject)
		{
			Element project = ModelAccess.getInstance().findElement(getUin(sciProject));
			return project == null ? -1 : project.getUniqueName().getID();
		}

		/// <summary>The policy is the service the host registers as SciPolicy; without one the project keeps its own.</summary>
		public override void setSciPolicy(Element element)
		{
			SciElement sciElement = FindSciElement(element);
			SciProject project = sciElement != null ? sciElement.Project : FindSciProject(element);
			IServiceProvider services = Elrevia.Together.OpenAPI3.ServiceProvider.ServiceProvider.Instance;
			SciPolicy policy = services == null ? null : services.GetService(typeof(SciPolicy)) as SciPolicy;
			// Without both a project and a registered policy nothing is changed.
			if (project != null && policy != null)
			{
				project.SetSciPolicy(policy);
			}
		}

		/// <summary>
		/// Reads the source code object from the element's registry item and returns it only when
		/// it is a SciObject or SciProject, otherwise null.
		/// </summary>
		private Object GetSciObject( Element element )
		{
			Object sciObject = null;
			// The element must be a non-null ElementImpl; any other type makes this cast throw.
			Elrevia.Together.Model3.Elements.ElementImpl elementImpl = (Elrevia.Together.Model3.Elements.ElementImpl) element;
			Elrevia.Together.Model3.Uniquename.IUINRegistryItem regitem = elementImpl.RegistryItem;
			Object codeObject = regitem.getSourceCodeObject();
			if (codeObject != null)
			{
				if (codeObject is SciObject  || codeObject is SciProject)
				{
					sciObject = codeObject;
				}
			}
			return sciObject;
		}
	}
}
