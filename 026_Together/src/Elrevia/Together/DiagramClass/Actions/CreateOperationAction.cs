/*
 * Creates an operation element, defaulting to "rc:Operation", and words its menu caption by the
 * subject's language.
 */
namespace Elrevia.Together.DiagramClass.Actions
{
	using Elrevia.Together.OpenAPI3.Actions;
	using Elrevia.Together.OpenAPI3.Actions.Utils;
	using Elrevia.Together.OpenAPI3.Model.Elements;
	using Elrevia.Together.OpenAPI3.Resources;
	using static Elrevia.Together.OpenAPI3.Resources.ResourcesAccess;

	public class CreateOperationAction : BaseCreateCodeElementAction
	{
		public CreateOperationAction(AbstractAction.ActionInitializer initializer) 
			: base(initializer, "rc:Operation")
		{
		}

		public CreateOperationAction(AbstractAction.ActionInitializer initializer, string regClass) 
			: base(initializer, regClass)
		{
		}

		/// <summary>
		/// Chooses the "text_create_function" caption resource for "vbnet" or "delphi" subjects and
		/// "text_create_method" for any other language; with no real subject the base caption
		/// stays. If the base descriptor is not an ActionUIDescriptor, the as-cast gives null and
		/// that null is returned.
		/// </summary>
		public override IActionUIDescriptor GetUIDescriptor(IActionContext context) 
		{
			IActionUIDescriptor desc = base.GetUIDescriptor(context) as ActionUIDescriptor;
			if (desc is ActionUIDescriptor) 
			{
				Entity obj = base.GetRealSubject(context);
				if (obj != null) 
				{
					IResProvider prv = ResManager.CallerResourceProvider();
					string s = obj.getPropertyValue("$language");
					if ("vbnet".Equals(s) || "delphi".Equals(s)) 
					{
						((ActionUIDescriptor)desc).SetUIResourceText(ActionUIResource.MenuCaption, "text_create_function", prv);
					} 
					else 
					{
						((ActionUIDescriptor)desc).SetUIResourceText(ActionUIResource.MenuCaption, "text_create_method", prv);
					}
				}
			}
			return desc;
		}
	}
}
