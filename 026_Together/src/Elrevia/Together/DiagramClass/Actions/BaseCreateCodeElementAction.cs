/*
 * Shared base for actions that add a code element to a class diagram node. Apply first runs
 * PrepareContext, which loads the template and requests public visibility, then hands over to
 * BaseCreateNodeAction; GetRealParent picks the element that will own the new one. In-place naming
 * of the created element, through the edit handler or the shape adapter, runs with the Sci policy
 * set for that element and the policy service's rename disabled until the edit returns.
 */
namespace Elrevia.Together.DiagramClass.Actions
{
	using Elrevia.Together.Diagram.Basics;
	using Elrevia.Together.Diagram.Basics.Actions;
	using Elrevia.Together.Diagram.Basics.Diagram;
	using Elrevia.Together.InternalAPI.IDEInterop;
	using Elrevia.Together.InternalAPI.SciService;
	using Elrevia.Together.OpenAPI3.Actions;
	using Elrevia.Together.OpenAPI3.Actions.Utils;
	using Elrevia.Together.OpenAPI3.Model.Elements;
	using Elrevia.Together.OpenAPI3.ModelView;
	using static Elrevia.Together.OpenAPI3.SCI.SciHelperAccess;
	using Elrevia.Together.OpenAPI3.ServiceProvider;

	public class BaseCreateCodeElementAction : BaseCreateNodeAction
	{
		public BaseCreateCodeElementAction(AbstractAction.ActionInitializer initializer, string sMetaclass)
			: base(initializer, sMetaclass)
		{
		}
		public override bool Apply(IActionContext context)
		{
			PrepareContext( context );
			return base.Apply(context);
		}
	
		protected virtual void PrepareContext(IActionContext context)
		{
			base.GetTemplate(context);
			// Interface members get no explicit visibility; any other non-null parent gets
			// "@visibility" set to "public".
			Entity realParent = GetRealParent(context);
			if (realParent != null 
				&& "Interface" !=realParent.getUniqueName().getMetaclass())
			{
				base.AddElementPropertyToContext( context, "@visibility", "public" );
			}
		}
	
		/// <summary>
		/// A selected element whose registration class is in "Category_Diagram" stands for its
		/// diagram, so the diagram's own parent receives the new element; any other subject is the
		/// parent itself, and a missing subject yields null.
		/// </summary>
		protected override Entity GetRealParent(IActionContext context)
		{
			Entity owner = base.GetRealSubject(context);
			if (owner == null)
			{
				return null;
			}
			Entity parent = null;
			MetaInfo regClassMI = owner.getModel().getMetaInfo(owner.getPropertyValue("$registrationClass"));
			if (regClassMI != null && ("Category_Diagram" == regClassMI.TheMetaCategory))
			{
				// it's a diagram, use its parent
				parent = owner.getParent();
			}
			else
			{
				parent = owner;
			}
			return parent;
		}
		protected override ShapeInplaceAdapter getShapeInplaceAdapter()
		{
			return new BaseCreateCodeElementAction.CodeElementShapeInplaceAdapter(base.CreatedEntity);
		}
	
		protected override EditNodeHandler getEditNodeHandler()
		{
			return new EditNodeHandler(doInplaceAction);
		}
		private void doInplaceAction(EditNodeHandler invokeHandler, params object[] aoParams)
		{
			SciPolicyService service = (SciPolicyService) ServiceProvider.Instance.GetService(typeof(SciPolicyService));
			SciHelper.setSciPolicy( base.CreatedEntity );
			// The finally block turns renaming back on even when the wrapped handler throws.
			try
			{
				service.disableRename(true);
				invokeHandler(null, aoParams);
			}
			finally
			{
				service.disableRename(false);
			}
		}
		/// <summary>
		/// Applies the same policy and rename guard while committing the edited text of the entity
		/// created by the action.
		/// </summary>
		private class CodeElementShapeInplaceAdapter : ShapeInplaceAdapter
		{
			private Entity m_createdEntity;
			internal CodeElementShapeInplaceAdapter(Entity entity)
			{
				this.m_createdEntity = entity;
			}
			
			public override void OnEditFinished(string newText)
			{
				SciPolicyService service = (SciPolicyService) ServiceProvider.Instance.GetService(typeof(SciPolicyService));
				SciHelper.setSciPolicy( this.m_createdEntity );
				try
				{
					service.disableRename(true);
					base.OnEditFinished(newText);
				}
				finally
				{
					service.disableRename(false);
				}
			}
		}
	}
}
