using System;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using Elrevia.Together.OpenAPI3.Resources;

namespace Elrevia.Together.OpenAPI3.IDECore.MessagePane
{
	/// <summary>
	/// Control that shows message panes as tabs, each with its own tool bar
	/// </summary>
	public class MessagePaneTemplate : UserControl
	{
		/// <summary>
		/// Constructs the control
		/// </summary>
		/// <param name="PaneTypeId">id of the pane type, passed as sender of the Close event</param>
		public MessagePaneTemplate( Guid PaneTypeId )
		{
			m_PaneTypeId = PaneTypeId;
			InitializeComponent();
			// The built-in context menu is removed because the right-click menu is built in
			// OnTabControlMouseDown.
			m_TabControl.ContextMenu = null;
		}

		/// <summary>
		/// Tab control that holds the panes
		/// </summary>
		public TabControl TabControl
		{
			get
			{
				return m_TabControl;
			}
		}

		/// <summary>
		/// Adds a pane as a new tab and selects it
		/// </summary>
		/// <param name="Pane">pane to add</param>
		public void AddPane( IMessagePane Pane )
		{
			TabPage page = new TabPage( Pane.Title );
			page.ToolTipText = Pane.ToolTip;
			page.Controls.Add( Pane.Content );
			// The tool bar is not placed in the page. It is shown on this control by
			// OnTabControlSelectedIndexChanged.
			Pane.ToolBar.Location = new Point( 2, 2 );
			Pane.ToolBar.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
			page.Tag = Pane;
			m_TabControl.Controls.Add( page );
			// For the first page, the selection is cleared first so that selecting the page raises
			// a change and its tool bar is shown.
			if ( m_TabControl.Controls.Count == 1 )
			{
				m_TabControl.SelectedTab = null;
			}
			m_TabControl.SelectedTab = page;
		}

		/// <summary>
		/// Selects the tab of a pane
		/// </summary>
		/// <param name="Pane">pane to activate</param>
		public void ActivatePane( IMessagePane Pane )
		{
			// The page is found through the pane's content, so Content must be the control that
			// AddPane put in the page.
			TabPage page = TabPage.GetTabPageOfComponent( Pane.Content );
			if ( page != null )
			{
				m_TabControl.SelectedTab = page;
			}
		}

		/// <summary>
		/// Removes the tab of a pane
		/// </summary>
		/// <param name="Pane">pane to remove</param>
		/// <returns>true if the pane was found and removed</returns>
		public bool RemovePane( IMessagePane Pane )
		{
			TabPage page = TabPage.GetTabPageOfComponent( Pane.Content );
			if ( page != null )
			{
				m_TabControl.TabPages.Remove( page );
				return true;
			}
			return false;
		}

		/// <summary>
		/// Removes all tabs
		/// </summary>
		public void RemoveAllPanes()
		{
			m_TabControl.TabPages.Clear();
		}

		/// <summary>
		/// Updates tab titles and tool tips from the panes
		/// </summary>
		public void RefreshPanes()
		{
			IMessagePane pane;
			foreach ( TabPage page in m_TabControl.TabPages )
			{
				pane = page.Tag as IMessagePane;
				if ( pane != null )
				{
					page.Text = pane.Title;
					page.ToolTipText = pane.ToolTip;
				}
			}
		}

		/// <summary>
		/// Number of panes
		/// </summary>
		public int PaneCount
		{
			get
			{
				return m_TabControl.TabPages.Count;
			}
		}

		/// <summary>
		/// Returns the pane at the given tab index
		/// </summary>
		/// <param name="Index">tab index</param>
		/// <returns>pane of the tab</returns>
		public IMessagePane GetPane( int Index )
		{
			return m_TabControl.TabPages[ Index ].Tag as IMessagePane;
		}

		/// <summary>
		/// Occurs when the last tab has been closed
		/// </summary>
		public event EventHandler Close;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			components = new Container();
			ResourceManager resources = new ResourceManager( typeof( MessagePaneTemplate ) );
			m_TabControl = new TabControl();
			m_TabControlImageList = new ImageList( components );
			this.SuspendLayout();
			// 
			// m_TabControl
			// 
			m_TabControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			m_TabControl.ImageList = m_TabControlImageList;
			m_TabControl.Location = new Point( 24, 0 );
			m_TabControl.Name = "m_TabControl";
			m_TabControl.SelectedIndex = 0;
			m_TabControl.Size = new Size( 400, 224 );
			m_TabControl.TabIndex = 0;
			m_TabControl.DrawItem += new DrawItemEventHandler( OnTabControlDrawItem );
			m_TabControl.MouseDown += new MouseEventHandler( OnTabControlMouseDown );
			m_TabControl.SelectedIndexChanged += new EventHandler( OnTabControlSelectedIndexChanged );
			// 
			// m_TabControlImageList
			// 
			m_TabControlImageList.ColorDepth = ColorDepth.Depth32Bit;
			m_TabControlImageList.ImageSize = new Size( 16, 16 );
			m_TabControlImageList.ImageStream = (ImageListStreamer) resources.GetObject( "m_TabControlImageList.ImageStream" );
			m_TabControlImageList.TransparentColor = Color.Transparent;
			// 
			// MessagePaneTemplate
			// 
			this.Controls.Add( m_TabControl );
			this.Name = "MessagePaneTemplate";
			this.Size = new Size( 424, 224 );
			this.ResumeLayout( false );
		}

		// shows the tool bar of the selected pane in place of the previous one
		private void OnTabControlSelectedIndexChanged( object sender, EventArgs e )
		{
			if ( m_CurrentPage != null )
			{
				IMessagePane previousPane = m_CurrentPage.Tag as IMessagePane;
				// The previous tool bar is removed before the new one is added, so only one tool
				// bar is shown at a time.
				this.Controls.Remove( previousPane.ToolBar );
			}
			if ( m_TabControl.SelectedIndex != -1 )
			{
				TabPage page = m_TabControl.TabPages[ m_TabControl.SelectedIndex ];
				IMessagePane pane = page.Tag as IMessagePane;
				this.Controls.Add( pane.ToolBar );
				m_CurrentPage = page;
			}
		}

		// notifies the pane and removes its tab
		private void ClosePage( TabPage page )
		{
			if ( page != null )
			{
				IMessagePane pane = page.Tag as IMessagePane;
				if ( pane != null )
				{
					pane.OnClose();
				}
				// Closing the last page raises Close with the pane type id as the sender.
				m_TabControl.Controls.Remove( page );
				if ( m_TabControl.TabPages.Count == 0 )
				{
					FireClose();
				}
			}
		}

		private void FireClose()
		{
			if ( Close != null )
			{
				Close( m_PaneTypeId, EventArgs.Empty );
			}
		}

		private void OnTabControlDrawItem( object sender, DrawItemEventArgs e )
		{
			Graphics graphics = e.Graphics;
			Pen pen = new Pen( Color.Blue );
			for ( int i = 0; i < m_TabControl.TabCount; i++ )
			{
				Rectangle tabRect = m_TabControl.GetTabRect( i );
				Rectangle closeRect;
				if ( m_TabControl.SelectedIndex == i )
				{
					// The close box of the selected tab sits one pixel further right and two
					// pixels higher than on other tabs.
					closeRect = new Rectangle( tabRect.Right - 17, tabRect.Top + 3, 11, 11 );
				}
				else
				{
					closeRect = new Rectangle( tabRect.Right - 18, tabRect.Top + 5, 11, 11 );
				}
				graphics.DrawRectangle( pen, closeRect );
			}
		}

		// shows the close menu for the tab under the mouse
		private void OnTabControlMouseDown( object sender, MouseEventArgs e )
		{
			if ( e.Button == MouseButtons.Right )
			{
				for ( int i = 0; i < m_TabControl.TabCount; i++ )
				{
					if ( m_TabControl.GetTabRect( i ).Contains( e.X, e.Y ) )
					{
						m_TabControl.SelectedIndex = i;
						// Pending messages are processed so that the new selection and its tool
						// bar show before the menu opens.
						Application.DoEvents();
						ContextMenu menu = new ContextMenu();
						menu.MenuItems.Add( new MenuItem( s_CloseText, new EventHandler( OnCloseClick ) ) );
						menu.MenuItems.Add( new MenuItem( s_CloseAllText, new EventHandler( OnCloseAllClick ) ) );
						menu.MenuItems.Add( new MenuItem( s_CloseAllButThisText, new EventHandler( OnCloseAllButThisClick ) ) );
						menu.Show( m_TabControl, new Point( e.X, e.Y ) );
						return;
					}
				}
			}
		}

		private void OnCloseClick( object sender, EventArgs e )
		{
			ClosePage( m_TabControl.SelectedTab );
		}

		private void OnCloseAllClick( object sender, EventArgs e )
		{
			// Pages are removed while TabPages is being enumerated.
			foreach ( TabPage page in m_TabControl.TabPages )
			{
				ClosePage( page );
			}
		}

		private void OnCloseAllButThisClick( object sender, EventArgs e )
		{
			TabPage selectedPage = m_TabControl.SelectedTab;
			foreach ( TabPage page in m_TabControl.TabPages )
			{
				if ( page != selectedPage )
				{
					ClosePage( page );
				}
			}
		}

		private TabControl m_TabControl;
		// page whose tool bar is currently shown
		private TabPage m_CurrentPage;
		private ImageList m_TabControlImageList;
		private IContainer components;
		private Guid m_PaneTypeId;

		private static string s_CloseText = ResourcesAccess.ResManager.CallerResourceProvider().GetString( "tab.menu.close" );
		private static string s_CloseAllText = ResourcesAccess.ResManager.CallerResourceProvider().GetString( "tab.menu.closeAll" );
		private static string s_CloseAllButThisText = ResourcesAccess.ResManager.CallerResourceProvider().GetString( "tab.menu.closeBut" );
	}
}
