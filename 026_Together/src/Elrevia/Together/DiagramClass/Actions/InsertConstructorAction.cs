/*
 * Inserts a member (default rc:Operation) with public visibility through CreateMemberAction. The
 * action is offered only when the container above the real parent is not a module.
 */
using Elrevia.Together.InternalAPI.Util;
using Elrevia.Together.Diagram.Basics.Actions;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Actions.Utils;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Resources;


namespace Elrevia.Together.DiagramClass.Actions
{
	/// <summary>
	/// an action for inserting constructors outside of modules
	/// </summary>
	internal class InsertConstructorAction : CreateMemberAction
	{
		public InsertConstructorAction(AbstractAction.ActionInitializer initializer): base (initializer, "rc:Operation")
		{
		}
		public InsertConstructorAction(AbstractAction.ActionInitializer initializer, string regClass): base(initializer, regClass)
		{
		}

		#region is applicable
		/// <summary>
		/// The parent of the real parent is tested, not the real parent itself. If that grandparent
		/// has meta type mt:Module the result is false, and any other meta type gives true. The
		/// result is also false when the base refuses or the real parent has no parent.
		/// </summary>
		public override bool IsApplicable(IActionContext context)
		{
			var getParent = false;
			
			if (base.IsApplicable (context))
			{
				var realSubject = GetRealParent(context);
				var parentOfRealSubject = realSubject.getParent();
				if (parentOfRealSubject != null)
				{
					getParent = MetaInfoUtils.GetMetaType(parentOfRealSubject) != "mt:Module";
				}
			}

			return getParent;
		}
		
		#endregion
	}
}
