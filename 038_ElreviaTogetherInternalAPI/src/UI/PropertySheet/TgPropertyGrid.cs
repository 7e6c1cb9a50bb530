/*
 * Property grid whose Items are whatever SelectedObject holds as an item list, and which builds
 * its rows through TgPropertyTab. It raises two events: OnSaveData when the native grid sends the
 * query-continue-edit notification, and OnPropertyChanged after a value edit, passing the matching
 * item found by descriptor name.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Windows.Forms.PropertyGridInternal;

using Elrevia.Together.InternalAPI.Diagnostics;

namespace Elrevia.Together.InternalAPI.UI.PropertySheet
{
	internal class TgPropertyGrid : PropertyGrid, ITgPropertyGrid
	{
		private SaveEventHandler m_OnSaveData = null;

		private PropertyChangedEventHandler m_OnPropertyChanged = null;
		
		public TgPropertyGrid()
		{
		}

		public PropertyGrid PropertyGridControl
		{
			get{return (this as PropertyGrid);}
		}

		public IntPtr getHandle()
		{
			return Handle;
		}

		#region ITGPropertySheet
		public IPropertySheetItems Items
		{
			get { return SelectedObject as IPropertySheetItems;}
		}

		#endregion ITGPropertySheet

		#region events
		public event SaveEventHandler OnSaveData
		{
			// Subscription changes are synchronized on the instance.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add 
			{
				m_OnSaveData+=value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove 
			{
				m_OnSaveData-=value;
			}
		}

		public event PropertyChangedEventHandler OnPropertyChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add 
			{
				m_OnPropertyChanged+=value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove 
			{
				m_OnPropertyChanged-=value;
			}
		}
		#endregion events

		protected override Type DefaultTabType
		{
			get {return typeof(TgPropertyTab);}
		}

		protected override void WndProc(ref Message m)
		{
			const int WM_NOTIFY  = 0x4E;
			const uint PGN_QUERYCONTINUEEDIT = 0xFFFFFF36;

			switch ( m.Msg )
			{
				case WM_NOTIFY:
					try
					{
						// The notification header is read from LParam; any failure is traced and
						// swallowed so message handling continues.
						__NMHDR hdr = (__NMHDR)m.GetLParam(typeof(__NMHDR));
						if ( hdr.code == PGN_QUERYCONTINUEEDIT && m_OnSaveData != null )
							m_OnSaveData(this,Items);
					}
					catch(Exception ex)
					{
						DebugMonitor.TraceException(this,ex);
					}
				break;
			}

			// Every message, including handled notifications, still goes to the base grid.
			base.WndProc(ref m);
		}

		protected override void OnPropertyValueChanged(PropertyValueChangedEventArgs e)
		{
			base.OnPropertyValueChanged (e);
			
			if ( m_OnPropertyChanged != null )
			{
				// Descriptor names equal item names, so this finds the edited item; no event is
				// raised if none matches.
				IPropertySheetItem item = Items.FindByName(e.ChangedItem.PropertyDescriptor.Name);
				if ( item != null )
					m_OnPropertyChanged(this,item);
			}
		}

		// NMHDR
		private struct __NMHDR { public IntPtr hwndFrom; public UIntPtr idFrom; public uint code; };
	}
}
