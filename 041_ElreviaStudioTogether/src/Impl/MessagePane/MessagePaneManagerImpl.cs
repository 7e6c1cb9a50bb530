/*
 * Routes message panes into one container window per pane type. CreateEmptyPane or AddPane lazily
 * builds a MessagePaneTemplate, has the provider wrap it in a WindowWrapper, and stores both in
 * tblPanes under the type's Guid. The other calls look up that entry and do nothing, or return -1
 * or null, when it is absent. AddPane, ActivatePane and RemovePane hand the refactoring pane type
 * to QUAVABEXRefactoringPane instead. The constructor subscribes to solution events and publishes
 * this object as the MessagePaneManager instance. After a solution closes, every stored container
 * is emptied but kept in the table.
 */
using System;
using System.Resources;
using System.Collections;

using Elrevia.Studio.ToolsAPI;
using Elrevia.Together.OpenAPI3.Notify;
using Elrevia.Together.OpenAPI3.IDECore.MessagePane;
using static Elrevia.Together.OpenAPI3.Resources.ResourcesAccess;

namespace Elrevia.Studio.Together.Impl.MessagePane
{
	/// <summary>
	/// Keeps one container window per pane type, keyed by the type's Guid in tblPanes; the
	/// refactoring pane type is handed to QUAVABEXRefactoringPane and never stored here.
	/// </summary>
	public class MessagePaneManagerImpl : MessagePaneManager, IMessagePaneManager, INotificationListener
	{
		/// <summary>
		/// Pairs the container window with the template it hosts; both are fixed at construction.
		/// </summary>
		private class PaneInfo
		{
			private WindowWrapper mForm;
			private MessagePaneTemplate mChildControl;

			public PaneInfo( WindowWrapper form, MessagePaneTemplate ChildControl )
			{
				mForm = form;
				mChildControl = ChildControl;
			}
			public WindowWrapper Form
			{
				get
				{
					return mForm;
				}
			}
			public MessagePaneTemplate ChildControl
			{
				get
				{
					return mChildControl;
				}
			}
		}

		/// <summary>
		/// Matched against PaneType.Guid.ToString(), which gives the lowercase hyphenated form, so
		/// the constant must stay in exactly that form.
		/// </summary>
		private const string RefactoringPaneGuid = "b84899e8-c3da-4c19-8e40-6746a2c56fa4";

		/// <summary>
		/// The Hashtable indexer yields null for a missing key, so every lookup below treats "no
		/// container yet" as a null PaneInfo.
		/// </summary>
		private Hashtable tblPanes = new Hashtable();
		private readonly IMessagePaneProvider msgProvider;

		public MessagePaneManagerImpl( IMessagePaneProvider Provider )
		{
			NotificationDispatcher.Instance.SubscribeToCategory( EVENT_CATEGORY.EVTCTG_Solution, this );

			msgProvider = Provider;

			MessagePaneManager.SetInstance ( this );
		}
		#region IMessagePaneManager Members

		/// <summary>
		/// Builds the container with an empty title; a later AddPane for the same type reuses it,
		/// so the title stays empty. Repeated calls do nothing.
		/// </summary>
		public void CreateEmptyPane(Guid PaneTypeId)
		{
			PaneInfo info = tblPanes[ PaneTypeId ] as PaneInfo;
			if ( info == null )
			{
				MessagePaneTemplate var_control = new MessagePaneTemplate( PaneTypeId );
				WindowWrapper form = msgProvider.CreateMessagePanesContainer( string.Empty, PaneTypeId, var_control );

				info = new PaneInfo( form, var_control );
				// Hashtable.Add throws on a duplicate key; the null check above ensures the key is
				// new.
				tblPanes.Add( PaneTypeId, info );

				var_control.Close += new EventHandler(OnPaneClosed);
			}
		}

		public void AddPane(Elrevia.Together.OpenAPI3.IDECore.MessagePane.IMessagePane Pane, IMessagePaneType PaneType)
		{
			// This branch returns before touching tblPanes, so AddPane never stores a container
			// for the refactoring type.
			if( PaneType.Guid.ToString().Equals( RefactoringPaneGuid ) )
			{
				QUAVABEXRefactoringPane.ApplyQUAVABEXRefactoringPane( Pane );				
				return;
			}

			PaneInfo info = tblPanes[PaneType.Guid] as PaneInfo;
			if ( info == null )
			{
				MessagePaneTemplate var_control = new MessagePaneTemplate(PaneType.Guid);
				WindowWrapper form = msgProvider.CreateMessagePanesContainer(PaneType.Name, PaneType.Guid, var_control );

				info = new PaneInfo( form, var_control );
				tblPanes.Add( PaneType.Guid, info );

				var_control.Close += new EventHandler(OnPaneClosed);
			}

			// The container is activated after every add, bringing it forward even when it already
			// existed.
			info.ChildControl.AddPane( Pane );
			info.Form.Activate();
		}

		public void ActivatePane(Elrevia.Together.OpenAPI3.IDECore.MessagePane.IMessagePane Pane, IMessagePaneType PaneType)
		{
			if ( PaneType.Guid.ToString().Equals( RefactoringPaneGuid ) )
			{
				QUAVABEXRefactoringPane.Activate( Pane );
				return;
			}

			PaneInfo info = tblPanes[ PaneType.Guid ] as PaneInfo;
			if ( info != null )
			{
				// A null Pane skips the per-pane activation, but the container window is still
				// activated.
				if ( Pane != null )
					info.ChildControl.ActivatePane( Pane );
				info.Form.Activate();
			}
		}

		public int GetSize( IMessagePaneType PaneType )
		{
			PaneInfo pi = tblPanes[ PaneType.Guid ] as PaneInfo;
			if ( pi != null )
				return pi.ChildControl.PaneCount;
			// -1 tells callers that no container exists, which differs from a container holding
			// zero panes.
			return -1;
		}

		public void RemovePane(Elrevia.Together.OpenAPI3.IDECore.MessagePane.IMessagePane Pane, IMessagePaneType PaneType)
		{
			if ( PaneType.Guid.ToString().Equals( RefactoringPaneGuid ) )
			{
				QUAVABEXRefactoringPane.RemoveQUAVABEXRefactoringPane( Pane );
				return;
			}

			PaneInfo info = tblPanes[ PaneType.Guid ] as PaneInfo;
			if ( info != null )
				info.ChildControl.RemovePane( Pane );
		}

		public Elrevia.Together.OpenAPI3.IDECore.MessagePane.IMessagePane GetPane( Elrevia.Together.OpenAPI3.IDECore.MessagePane.IMessagePaneType PaneType, int PaneIndex )
		{
			PaneInfo pi = tblPanes[ PaneType.Guid ] as PaneInfo;
			if ( pi != null )
				return pi.ChildControl.GetPane( PaneIndex );
			return null;
		}

		public void Refresh(IMessagePaneType PaneType)
		{
			PaneInfo info = tblPanes[ PaneType.Guid ] as PaneInfo;
		
			if ( info != null )
				info.ChildControl.RefreshPanes();
		}

		#endregion
		#region INotificationListener Members

		public void Notify(NotificationEventArgs Args)
		{
			// Only the AfterClosing message of the solution category clears panes; any other
			// notification is ignored.
			if( Args.Category == EVENT_CATEGORY.EVTCTG_Solution && 
				(SOLUTION_EVENTS)Args.Message == SOLUTION_EVENTS.AfterClosing )
			{
				IDictionaryEnumerator ienum = tblPanes.GetEnumerator();
				while ( ienum.MoveNext() )
				{
					// the key is the id of the pane and the value the pane info
					PaneInfo info = ienum.Value as PaneInfo;
					if( info != null )
						info.ChildControl.RemoveAllPanes();
				}
			}				
		}

		#endregion

		private void OnPaneClosed(object sender, EventArgs args)
		{
			PaneInfo info = tblPanes[ sender ] as PaneInfo;
			if ( info != null ) {
			    info.Form.Close();
			}
		}

		#region IMessagePaneManager Members

		public string Id
		{
			get
			{
				return this.ToString();
			}
		}
		#endregion
	}
}
