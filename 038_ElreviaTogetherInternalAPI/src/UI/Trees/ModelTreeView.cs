/*
 * Shows the model's top-level entities as a Windows Forms tree, and gathers library-import
 * projects under one extra "references" node. ModelTreeView only passes a ModelViewTreeModel to
 * the base view. The model decides which root entities and child elements get nodes, appends the
 * references node after the roots, and adds or removes that node as roots are added or removed. An
 * optional anchor element fixes one project, and other projects are kept only if the anchor
 * depends on them through SCI. A flag, set in the constructor or through ShowReferencedDll, turns
 * the references node on.
 */
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.ModelView;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.Resources;
using Elrevia.Together.OpenAPI3.SCI;
using Elrevia.Together.OpenAPI3.IDECore.Project;
using Elrevia.SCI;
using Elrevia.Together.InternalAPI.Util;
using Elrevia.Together.OpenAPI3.IDECore;

namespace Elrevia.Together.InternalAPI.UI.Trees
{
	public class ModelTreeView : ElementTreeView
	{
		#region Constructors
		public ModelTreeView() : this( new ModelViewTreeModel() )
		{
		}

		public ModelTreeView( bool showReferenedDlls
			, Element anchor
			) : this( new ModelViewTreeModel( showReferenedDlls, anchor ) )
		{
		}

		public ModelTreeView( bool showReferenedDlls
			, Element anchor
			, bool skipOptionsLoading
			 ) : this( new ModelViewTreeModel( showReferenedDlls, anchor ), skipOptionsLoading )
		{
		}

		/// <summary>
		/// Every other constructor chains to this one, so each ModelTreeView gets the standard
		/// Click and DoubleClick control behaviour turned on.
		/// </summary>
		public ModelTreeView( ModelViewTreeModel model, bool skipOptionsLoading ) : base( model, skipOptionsLoading )
		{
			this.SetStyle( System.Windows.Forms.ControlStyles.StandardClick, true );
			this.SetStyle( System.Windows.Forms.ControlStyles.StandardDoubleClick, true );
		}

		public ModelTreeView( ModelViewTreeModel model ) : this( model, false )
		{
		}
		#endregion
	}

	public class ModelViewTreeModel : ElementTreeModel
	{
		#region Fields
		/// <summary>
		/// Controls whether the references node can appear; TreeIsNotEmpty and
		/// afterRootElementAdded read it, and it stays false unless the constructor,
		/// ShowReferencedDll or setShowReferencedDll sets it.
		/// </summary>
		bool _isShowReferencedDll;

		/// <summary>
		/// Extra top-level node of kind ReferencedDllNode; the ReferencedDllNode branch of
		/// CanCreateChildNodeForElement decides which elements it may hold, and its label and icon
		/// come from fixed core resources whatever node is passed in.
		/// </summary>
		private class ReferenceDllsNode : ModelTreeNode
		{
			public ReferenceDllsNode( ElementTreeView tree )
				: base( ModelAccess.getInstance(), tree, new UIProvider(), NodeKind.ReferencedDllNode )
			{
			}

			private class UIProvider : INodeUIProvider
			{
				public string GetNodeText( IModelTreeNode node )
				{
					return ResourcesAccess.ResManager.CoreResourceProvider().GetString( "text_references" );
				}

				public Bitmap GetNodeImage( IModelTreeNode node )
				{
					return ResourcesAccess.ResManager.CoreResourceProvider().GetBitmap( "tb_references16" );
				}
			}
		}

		/// <summary>
		/// Project that encloses the anchor element; while it is null, IsReferencedProject accepts
		/// every project.
		/// </summary>
		private Entity _projectAnchor;

		#endregion

		#region Constructors
		public ModelViewTreeModel()
			: base()
		{
		}

		public ModelViewTreeModel( bool showReferencedDlls
			, Element anchor
			)
			: base()
		{
			// When the anchor is in a design project, the flag keeps its default false, so no
			// references node is produced.
			if( anchor == null || !ProjectUtils.IsDesignProject( anchor ) )
				this.setShowReferencedDll( showReferencedDlls );

			this.updateRootElement( anchor );
		}
		#endregion

		#region Methods
		/// <summary>
		/// Returns the IDs of the model's direct child entities that are not deleted and pass
		/// CanCreateRootNodeForElement; with no model instance the collection is empty.
		/// </summary>
		public override IIdCollection GetRootElementIds()
		{
			IdCollection idCollection = new IdCollection();

			if( ModelAccess.getInstance() != null )
			{
				EntityEnumeration entEnum = ModelAccess.getInstance().childEntities();
				while( entEnum.hasMoreElements() )
				{
					Entity entity = entEnum.next();
					if( !entity.isDeleted() )
						if( CanCreateRootNodeForElement( entity ) )
							idCollection.Add( entity.getUniqueName().getID() );
				}
			}
			return idCollection;
		}


		/// <summary>
		/// Looks each ID up again and skips elements that are now missing or deleted; nodes keep ID
		/// order, and the references node, when allowed, is always last.
		/// </summary>
		internal override ICollection GetRootElementNodes()
		{
			ArrayList models = new ArrayList();
			IIdCollection ids = GetRootElementIds();

			foreach( int elementId in ids )
			{
				Element element = ModelAccess.getInstance().findElement( elementId );
				if( element != null && !element.isDeleted() )
				{
					ModelTreeNode treeNode = createNode( element );
					models.Add( treeNode );
				}
			}

			if( TreeIsNotEmpty( models ) )
				models.Add( new ReferenceDllsNode( this.Tree ) );

			return models;
		}
		#endregion

		#region Helpers
		/// <summary>
		/// True only when the flag is set and at least one root node's element has the
		/// $isSourceCode property; an empty list gives false.
		/// </summary>
		private bool TreeIsNotEmpty( ArrayList models )
		{
			bool isNonEmptyTree = false;

			if( models.Count > 0 && _isShowReferencedDll )
			{
				foreach( ModelTreeNode node in models )
				{
					Element elem = ModelAccess.getInstance().findElement( node.ElementId );
					if( elem.hasProperty( "$isSourceCode" ) )
					{
						isNonEmptyTree = true;
						break;
					}
				}
			}

			return isNonEmptyTree;
		}

		/// <summary>
		/// For an entity whose metaclass is Project, its enclosing Project (found by
		/// FindParentByMetaclass) must have no $libraryImport value and be accepted by
		/// IsReferencedProject; any other visible entity is allowed, while a null, hidden or
		/// entity-less element is refused.
		/// </summary>
		internal override bool CanCreateRootNodeForElement( Element element )
		{
			bool allows = false;
			if( element != null && IsElementVisible( element ) )
			{
				Entity entity = ModelSearchHelper.GetEntity( element );
				if( entity != null )
				{
					Entity project = ModelSearchHelper.FindParentByMetaclass( entity, "Project", true );
					if( "Project" == entity.getUniqueName().getMetaclass() )
						allows = project.getPropertyValue( "$libraryImport" ) == null && IsReferencedProject( project );
					else
						allows = true;
				}
			}
			return allows;
		}

		internal override bool CanCreateChildNodeForElement( ModelTreeNode node, Element element )
		{
			// Starts false, so node kinds other than the three tested, and null or hidden elements
			// under the references node, get no children.
			bool allows = false;

			// Regular and select nodes defer to the base rule; the references node has its own.
			if( node.Kind == NodeKind.Select || node.Kind == NodeKind.RegularNode )
				allows = base.CanCreateChildNodeForElement( node, element );

			else if( node.Kind == NodeKind.ReferencedDllNode && element != null && IsElementVisible( element ) )
			{
				// Reverse of the root rule: a Project goes under the references node only when it
				// does have a $libraryImport value, is referenced, and IsMscorlibProject is false
				// for it.
				Entity entity = ModelSearchHelper.GetEntity( element );
				if( entity != null )
				{
					Entity project = ModelSearchHelper.FindParentByMetaclass( entity, "Project", true );
					if( "Project" == entity.getUniqueName().getMetaclass() )
						allows = project.getPropertyValue( "$libraryImport" ) != null && IsReferencedProject( project ) && !IsMscorlibProject( project );
					else
						allows = true;
				}
			}
			return allows;
		}

		/// <summary>
		/// True only for an SCI project named mscorlib in msil when every project in the SCI model
		/// has a SciDelphiHelper and none of them is Delphi .NET by that helper; the loop clears
		/// the result at the first project that fails either test.
		/// </summary>
		private bool IsMscorlibProject( Entity project )
		{
			bool isDelphiDotNetProject = false;
			
			SciProject sciProject = SciHelperAccess.SciHelper.FindSciProject( project );

			if( sciProject != null && sciProject.Name == "mscorlib"
				&& sciProject.Language == "msil" )
			{
				isDelphiDotNetProject = true;

				//but there can be other projects named mscorlib on .net platform (ex. Delphi projects)
				foreach( SciProject nextProjectInTheModel in SciModelAccess.Model.Projects() )
				{
					SciDelphiHelper helper = nextProjectInTheModel.GetLanguageHelper() as SciDelphiHelper;
					if( helper == null || helper.IsDelphiDotNet( nextProjectInTheModel ) )
					{
						isDelphiDotNetProject = false;
						break;
					}
				}
			}

			return isDelphiDotNetProject;
		}

		private Entity GetProject( Element element )
		{
			Entity project = null;
			Entity entity = ModelSearchHelper.GetEntity( element );

			if( entity != null )
			{
				project = ModelSearchHelper.FindParentByMetaclass( entity, "Project", true );
			}

			return project;
		}

		/// <summary>
		/// True when the SCI project of referencedProject is in the dependency list of the SCI
		/// project of project, compared by reference; false when either lookup returns null.
		/// </summary>
		protected bool IsReferencedProject( Entity project, Entity referencedProject )
		{
			bool isReferenced = false;

			SciProject sciProject = SciHelperAccess.SciHelper.FindSciProject( project );
			SciProject refSciProject = SciHelperAccess.SciHelper.FindSciProject( referencedProject );
			if( sciProject != null && refSciProject != null )
			{
				IEnumerator enumtator = SciModelAccess.Model.GetDependencies( sciProject ).GetEnumerator();
				while( enumtator.MoveNext() )
				{
					SciProject dependency = enumtator.Current as SciProject;
					if( refSciProject == dependency )
					{
						isReferenced = true;
						break;
					}
				}
			}

			return isReferenced;
		}

		/// <summary>
		/// With no anchor, or when the candidate is the anchor's own project, the result is true;
		/// otherwise the candidate must be a dependency of the anchor project. Subclasses may
		/// override this rule.
		/// </summary>
		protected virtual bool IsReferencedProject( Entity referencedProject )
		{
			bool isReferenced = false;

			if( _projectAnchor == null || _projectAnchor == referencedProject )
				isReferenced = true;
			else
				isReferenced = IsReferencedProject( _projectAnchor, referencedProject );

			return isReferenced;
		}

		#endregion

		#region Getters and setters
		/// <summary>
		/// Remembers the project that owns the given element, when an element is given.
		/// </summary>
		internal void updateRootElement( Element anchor )
		{
			// A null anchor keeps whatever project was stored before; GetProject may still store
			// null when the anchor has no enclosing project.
			if( anchor != null )
			{
				_projectAnchor = GetProject( anchor );
			}
		}

		internal bool ShowReferencedDll
		{
			get { return this._isShowReferencedDll; }
			set { this._isShowReferencedDll = value; }
		}

		protected void setShowReferencedDll( bool show )
		{
			this._isShowReferencedDll = show;
		}
		#endregion

		#region Listeners
		/// <summary>
		/// Counts a project with a null TGProject as a design project; unless one exists, including
		/// when the group has no projects at all, the references node is removed.
		/// </summary>
		protected override void afterRootElementRemoved( int elementId )
		{
			int projectCount = IdeCoreAccess.ProjectManager.SupportedGroup.ProjectCount;
			bool isDesignProject = false;
			if( projectCount > 0 )
			{
				IIdeProjectEnumerator iter = IdeCoreAccess.ProjectManager.SupportedGroup.ProjectEnumerator;
				while( iter.MoveNext() )
				{
					IIdeProject ideProject = iter.CurrentProject;
					if( ideProject.TGProject == null )
					{
						isDesignProject = true;
						break;
					}
				}
			}

			if( projectCount == 0 || isDesignProject == false )
			{
				ModelTreeNode referencesNode =  FindReferencesNode();
				if( referencesNode != null )
					referencesNode.Remove();
			}
		}

		protected override void afterRootElementAdded( int elementId )
		{
			// Only the first project with a null TGProject is examined, because the loop stops
			// there whether or not a node was inserted.
			IIdeProjectEnumerator iter = IdeCoreAccess.ProjectManager.SupportedGroup.ProjectEnumerator;
			while( iter.MoveNext() )
			{
				IIdeProject ideProject = iter.CurrentProject;
				// The node is added only when referenced DLLs are shown and for a project with a
				// null TGProject. The existing-node check keeps it to one node.
				if( _isShowReferencedDll && ideProject.TGProject == null )
				{
					ModelTreeNode referencesNode = FindReferencesNode();
					if( referencesNode != null )
						break;

					insertNode( this.Tree.Nodes, new ReferenceDllsNode( this.Tree ) );
					break;
				}
			}
		}

		/// <summary>
		/// Looks only at top-level nodes and returns the first one of kind ReferencedDllNode, or
		/// null when there is none.
		/// </summary>
		private ModelTreeNode FindReferencesNode()
		{
			ModelTreeNode referencesNode = null;

			foreach( ModelTreeNode node in this.Tree.Nodes )
			{
				if( node.Kind == NodeKind.ReferencedDllNode )
				{
					referencesNode = node;
					break;
				}
			}

			return referencesNode;
		}
		#endregion
	}
}
