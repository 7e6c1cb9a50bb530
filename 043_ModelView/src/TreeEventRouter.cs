using Elrevia.Together.OpenAPI3.Selection;
using Elrevia.Together.OpenAPI3.Notify;
using Elrevia.Together.OpenAPI3.Notify.Config;
using Elrevia.Together.OpenAPI3.Notify.Support;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils.Batch;
using Elrevia.Together.InternalAPI.UI.Trees;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Util;
using Elrevia.Together.OpenAPI3;
using System.Collections;
using System;
using System.Windows.Forms;

/// <summary>
/// Routes configuration, support and element notifications, and the tree's focus changes, to the
/// tree and the panel.
/// </summary>
internal class TreeEventRouter : INotificationListener
{
	
	private ModelViewPanel view;
	private ModelViewTree tree;
	public TreeEventRouter(ModelViewPanel view, ModelViewTree tree)
	{
		this.view = view;
		this.tree = tree;
		
		// Register for get/lose focus events
		this.tree.GotFocus += this.OnTreeGotFocus;
		this.tree.LostFocus += this.OnTreeLostFocus;
		
		// Register listeners
		NotificationDispatcher.Instance.SubscribeToCategory(
			Category.CategoryConfiguration,
			this);
		
		// Element events are not subscribed here. That happens only once a current support is
		// reported.
		NotificationDispatcher.Instance.SubscribeToCategory(
			Category.CategorySupport,
			this);
	}
	
	/// <summary>
	/// Other categories and messages fall through and are ignored. Message is cast to the enum that
	/// belongs to each category.
	/// </summary>
	public void Notify(NotificationEventArgs Args)
	{
		EVENT_CATEGORY eventCat = Args.Category;
		switch(eventCat)
		{
			case Category.CategoryConfiguration:
				CONFIG_EVENTS configEvent = (CONFIG_EVENTS) Args.Message;
				switch(configEvent)
				{
					case CONFIG_EVENTS.CONFIG_CHANGE_ASKFOR_NEW:
						this.ApplyConfiguration((ConfigEventInfo) null);
						break;
					case CONFIG_EVENTS.CONFIG_CHANGE_DONE:
						// If Info is not a ConfigEventInfo, 'as' yields null and the tree gets the
						// same null options as for CONFIG_CHANGE_ASKFOR_NEW.
						ConfigEventInfo configInfo = Args.Info as ConfigEventInfo;
						this.ApplyConfiguration(configInfo);
						break;
				}
				break;
			case Category.CategoryElement:
				MODEL_EVENTS modelEvent = (MODEL_EVENTS) Args.Message;
				switch(modelEvent)
				{
					case MODEL_EVENTS.MODEL_CHANGED:
						this.HandleModelChanged();
						break;
				}
				break;
			case Category.CategorySupport:
				SUPPORT_EVENTS supportEvent = (SUPPORT_EVENTS) Args.Message;
				switch(supportEvent)
				{
					case SUPPORT_EVENTS.SUPPORT_CURRENT_CHANGED:
						
						// Listen to element events.
						NotificationDispatcher.Instance.SubscribeToCategory(
							Category.CategoryElement,
							this);
						
						break;
					// Unsubscribing goes by Id, so Id must return the same value for the whole
					// life of this router.
					case SUPPORT_EVENTS.SUPPORT_DELETING:
						
						// Don't listen to element events anymore.
						NotificationDispatcher.Instance.UnsubscribeToCategory(
							Category.CategoryElement,
							Id);
						
						
						// Remove the tree.
						view.ClearTree();
						break;
				}
				break;
		}
	}
	
	public String Id
	{
		get
		{
			return this.ToString();
		}
	}
	
	// Updates the model tree in a batch process.
	private void HandleModelChanged()
	{
		// The tree refresh runs as a model batch process with no arguments.
		ModelAccess.getInstance().getTransactionHelper().ExecuteBatchProcess(new ModelBatch(this.UpdateTreeInBatch), null);
	}
	
	private Object UpdateTreeInBatch(params Object[] args)
	{
		tree.OnModelChanged();
		// The batch result is not used.
		return null;
	}
	// Invoked when a configuration has changed
	// if the configInfo is null new options
	// are requested
	private void ApplyConfiguration(ConfigEventInfo configInfo)
	{
		if(configInfo == null)
		{
			
			// Nothing was changed - ask for new config
			tree.ApplyConfigOptions(null);
		}
		else
		{
			// Get the configuration options.
			IEnumerator ieConfigData = configInfo.Options;
			tree.ApplyConfigOptions(ieConfigData);		
		}
	}
	
	// The treeview has gotten the focus. Register that the treeview
	// participates in the selection of the Selection manager
	private void OnTreeGotFocus(Object source, System.EventArgs arg1)
	{
		tree.Cursor = Cursors.WaitCursor;
		// The wait cursor is shown while other listeners react to the activation.
		tree.Selection.FireContextActivated();
		tree.Cursor = Cursors.Default;
	}
	// The treeview has lost the focus. Register that the treeview
	// is no longer interested in the selection of the Selection manager.
	private void OnTreeLostFocus(Object source, System.EventArgs arg1)
	{
		tree.Selection.FireContextDeactivated();
	}
}
