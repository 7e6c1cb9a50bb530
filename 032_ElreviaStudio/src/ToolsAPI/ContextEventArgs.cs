using System;
using Elrevia.Studio.ToolsAPI;
using System.Runtime.InteropServices;

namespace Elrevia.Studio.ToolsAPI
{
	/// <summary>
	/// 
	/// This class is an event argument class.  It is passed to all of the IOTAStructureCallbackServices
	/// events. This contains all the information about the node(s) impacted by the event. See the event
	/// for what is passed in the node array
	/// 
	/// </summary>
	public class ContextEventArgs : EventArgs, IDisposable
	{
		private IOTAStructureContext context;

		public ContextEventArgs(IOTAStructureContext aContext)
		{
			context = aContext;
		}

		/// <summary>
		/// Dispose releases the COM reference and Context then returns null, so handlers must not
		/// keep the context past disposal.
		/// </summary>
		void IDisposable.Dispose()
		{
			if(context != null)
			{
				Marshal.ReleaseComObject(context);
				context = null;
			}
		}

		/// <summary>
		/// This property contains the context for the event - see the event for what it contains.
		/// </summary>
		public IOTAStructureContext Context 
		{
			get {return context;}
		}
	}
	
	/// <summary>
  /// This class is an event argument class.  It is passed to all of the IOTAStructureCallbackServices
	/// events. This contains all the information about the node(s) impacted by the event. See the event
	/// for what is passed in the node array 
	/// </summary>
	public class NodeEventArgs : EventArgs, IDisposable
	{
		private IOTAStructureNode node;
		
		public NodeEventArgs(IOTAStructureNode aNode)
		{
			node = aNode;
		}

		/// <summary>
		/// This follows the context pattern: the node is released once, Node then returns null, and
		/// later Dispose calls do nothing.
		/// </summary>
		void IDisposable.Dispose()
		{
			if(node != null)
			{
				Marshal.ReleaseComObject(node);
				node = null;
			}
		}
		
		/// <summary>
		/// This property contains the nodes for the event - see the event for what it contains.
		/// </summary>
		public IOTAStructureNode Node 
		{
			get {return node;}
		}
	}
}
