/*
 * Base for web designer behaviors that are driven by IAspInteropBehaviorNotify callbacks instead
 * of a behavior site. OnInit stores the behavior object before running the base initialization,
 * and each other notification forwards to the matching base handler. The HTML element is taken
 * from the stored object. The overrides for sink connection, site notification registration and
 * detach are empty, so the base class does none of that work here.
 */
using System.ComponentModel.Design;


using Elrevia.mshtml;
using Elrevia.Studio.AspDesigner;
using Elrevia.Studio.AspHost;
using Microsoft.VisualStudio.Web.WebForms;

namespace Elrevia.Studio.AspInterop
{
	internal abstract class BaseInteropBehavior : BaseDesignerBehavior, IAspInteropBehaviorNotify
	{
		public BaseInteropBehavior(IWebFormDesignerAccess designer) : base (designer)
		{
		}

		/// <summary>
		/// The `as` cast passes null to the other constructor when the designer service is missing
		/// or has another type.
		/// </summary>
		public BaseInteropBehavior(IDesignerHost designerHost) : this(designerHost.GetService(typeof(IElreviaWebFormDesigner)) as IWebFormDesignerAccess)
		{
		}

		#region IAspInteropBehaviorNotify Members

		/// <summary>
		/// Set from IAspInteropBehaviorNotify.OnInit
		/// </summary>
		private IAspInteropBehaviorObject _behaviorObject;

		/// <summary>
		/// After this call, HTMLElement dereferences null until OnInit runs again.
		/// </summary>
		protected void ReleaseBehaviorObject()
		{
			_behaviorObject = null;
		}

		protected override void Dispose(bool disposing)
		{
			base.Dispose (disposing);
		}

		protected override void ConnectPropertyNotifySink()
		{
		}

		protected override void DisconnectPropertyNotifySink()
		{
		}


        void IAspInteropBehaviorNotify.OnContentReady()
        {
            IElementBehaviorNotifyContentReady();
        }

		void IAspInteropBehaviorNotify.OnContentSave()
		{
			IElementBehaviorNotifyDocumentContentSave();
		}

		void IAspInteropBehaviorNotify.OnDetach()
		{
			IElementBehaviorDetach();
		}

		void IAspInteropBehaviorNotify.OnDocumentContextChange()
		{
			IElementBehaviorNotifyDocumentContextChange();
		}

		protected IAspInteropBehaviorObject BehaviorObject
		{
			get
			{
				return _behaviorObject;
			}
		}

		/// <summary>
		/// The object is assigned before the base initialization runs, so HTMLElement can return
		/// its element from then on.
		/// </summary>
		void IAspInteropBehaviorNotify.OnInit(IAspInteropBehaviorObject behaviorObject)
		{
			_behaviorObject = behaviorObject;
			base.IElementBehaviorInit();
		}

		/// <summary>
		/// Throws NullReferenceException before OnInit or after ReleaseBehaviorObject.
		/// </summary>
		protected override IHTMLElement HTMLElement
		{
			get
			{
				return _behaviorObject.HtmlElement;
			}
		}

		#endregion //IAspInteropBehaviorNotify Members

		protected override void RegisterBehaviorSiteNotification(int dwEvent)
		{
		}

		protected override void DetachBehavior()
		{
		}
	}
}
