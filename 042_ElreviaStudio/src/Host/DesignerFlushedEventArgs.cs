/*
 * Event data carrying the designer host being reported; the host is set at construction and is
 * read-only.
 */
using System;
using System.ComponentModel.Design;

namespace Elrevia.Studio.Host
{
	public class DesignerFlushedEventArgs : EventArgs 
	{
		public DesignerFlushedEventArgs(IDesignerHost designerHost) 
		{
			m_designerHost = designerHost;
		}

		public IDesignerHost DesignerHost 
		{
			get { return m_designerHost; }
		}
		private IDesignerHost m_designerHost;
	}
}
