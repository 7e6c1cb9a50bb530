using System;
using System.ComponentModel.Design;
using System.Collections;
using System.Windows.Forms;
using System.Resources;
using System.Runtime.CompilerServices;
using Elrevia.Studio.ToolsAPI;

namespace Elrevia.Studio.Host
{
	/// <date>5/29/2003</date>
	/// <summary>Provides the designer event service.</summary>
	public class ElreviaDesignerEventService : IDesignerEventService
	{
		/// <summary>
		/// The host list starts empty and no designer is active until DoDesignerActivated is
		/// called.
		/// </summary>
		public ElreviaDesignerEventService(IServiceProvider serviceProvider)
		{
			m_serviceProvider = serviceProvider;
			m_designerList = new ArrayList();			// Your collection of designer hosts.
			m_activeDesigner = null;		// Start with no active designer.
		}

		event EventHandler IDesignerEventService.SelectionChanged
		{
			add { m_selectionChanged += value; }
			remove { m_selectionChanged -= value; }
		}

		public event DesignerEventHandler DesignerDisposed
		{
			add { m_designerDisposed += value; }
			remove { m_designerDisposed -= value; }
		}

		public event DesignerEventHandler DesignerCreated
		{
			[MethodImpl(MethodImplOptions.Synchronized)] 
			add { m_designerCreated += value; }
			[MethodImpl(MethodImplOptions.Synchronized)] 
			remove { m_designerCreated -= value; }
		}

		public event ActiveDesignerEventHandler ActiveDesignerChanged {
			add { m_activeDesignerChanged += value; }
			remove { m_activeDesignerChanged -= value; }
		}

		/// <summary>
		/// Raises only when the active host really changes; the old host is told it is deactivated
		/// after listeners hear of the change, and it must be a ElreviaDesignerHost.
		/// </summary>
		public void DoDesignerActivated(IDesignerHost host)
		{
			if (m_activeDesigner != host || (host == null && m_activeDesigner != null))
			{
				IDesignerHost oldDesigner = m_activeDesigner;
				m_activeDesigner = host;

				if (m_activeDesignerChanged != null)
				{
					m_activeDesignerChanged(this, new ActiveDesignerEventArgs(oldDesigner, host));
				}

				if (oldDesigner != null)
				{
					(oldDesigner as ElreviaDesignerHost).OnDeactivated();
				}
			}
		}

		/// <summary>
		/// Subscribes to the host's selection service so its selection changes reach
		/// SelectionChanged listeners.
		/// </summary>
		public void DoDesignerCreated(IDesignerHost host)
		{
			m_designerList.Add(host);
			ISelectionService selectionSvc = (ISelectionService)host.GetService(typeof(ISelectionService) );
			if (selectionSvc != null)
			{
				 selectionSvc.SelectionChanged +=new System.EventHandler(DesignerSelectionChanged);
			}

			if (m_designerCreated != null)
				m_designerCreated(this, new DesignerEventArgs(host));
		}

		/// <summary>
		/// Deactivates first if this host is active, so listeners see the active host become null
		/// before it is disposed.
		/// </summary>
		public void DoDesignerDisposed(IDesignerHost host)
		{
			if (m_activeDesigner == host)
				DoDesignerActivated(null);  //to get rid of the toolbar

			m_designerList.Remove(host);
			ISelectionService selectionSvc = (ISelectionService)host.GetService(typeof(ISelectionService) );
			if (selectionSvc != null)
			{
				// Unsubscribing with a new delegate works because delegates over the same method
				// and target compare equal.
				selectionSvc.SelectionChanged -=new System.EventHandler(DesignerSelectionChanged);
			}
			if (m_designerDisposed != null)
				m_designerDisposed(this, new DesignerEventArgs(host));
		}

		/// <summary>
		/// Sent with this service as sender and empty args, so listeners cannot tell which host's
		/// selection changed.
		/// </summary>
		private void DesignerSelectionChanged(object sender, System.EventArgs e)
		{
			if (m_selectionChanged != null)
				m_selectionChanged(this, EventArgs.Empty);
		}

		public IDesignerHost ActiveDesigner
		{
			get {return m_activeDesigner;}
		}

		DesignerCollection IDesignerEventService.Designers 
		{
			get 
			{
				// Returns a new collection over the current list each time it is read.
				return new DesignerCollection(m_designerList);
			}
		}
			
		private EventHandler m_selectionChanged;
		private DesignerEventHandler m_designerDisposed;
		private DesignerEventHandler m_designerCreated;
		private ActiveDesignerEventHandler m_activeDesignerChanged;

		private IDesignerHost m_activeDesigner;  //the designer that has been activated most recently (although not necessarily shown most recently)		
		private ArrayList m_designerList;			// Your collection of designer hosts.
		private IServiceProvider m_serviceProvider;

	}
}
