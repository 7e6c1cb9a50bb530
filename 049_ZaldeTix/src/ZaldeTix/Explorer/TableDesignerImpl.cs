/*
 * A COM-visible shim that hands out the IDE's table designer events service, looking it up on
 * first request and caching the result.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Studio.ToolsAPI;

namespace ZaldeTix.Explorer
{
    /// <summary>
    /// This class implements a shim to access the ITableDesignerEvents interface.
    /// </summary>
    [ComVisible(true)]
    [Guid("D20BE709-E070-3B7E-99CB-A76CC17227FB")]
    [ClassInterface(ClassInterfaceType.None)]
    public class TableDesignerImpl : ITableDesignerImpl
    {
        private ITableDesignerEvents m_tableDesignerEvents;

        public TableDesignerImpl()
        {
        }

        public ITableDesignerEvents GetTableDesignerEvents()
        {
            // If the lookup returns null, nothing is cached, so the next call looks it up again.
            if (m_tableDesignerEvents == null)
                m_tableDesignerEvents = (ITableDesignerEvents) ElreviaIDE.GetService(typeof(ITableDesignerEvents));
            return m_tableDesignerEvents;
        }
    }
}
