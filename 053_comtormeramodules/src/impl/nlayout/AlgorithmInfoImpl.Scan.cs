using System;
using java.util;
using com.tormera.modules.nlayout;
using com.tormera.modules.nlayout.uml;

namespace com.tormera.modules.impl.nlayout
{
    public partial class AlgorithmInfoImpl
    {
        /// <summary>
        /// Reads the service's "layouttype" and "layoutquality" lists (space-separated, the n-th
        /// quality belongs to the n-th diagram type) into the map of DiagramType to Byte.
        /// </summary>
        private void scanProperties()
        {
            this.myQualitiesMap = new HashMap();
            if (this.myService == null)
                return;
            String types = this.myService.getPropertyValue("layouttype");
            String qualities = this.myService.getPropertyValue("layoutquality");
            if (types == null || qualities == null)
                return;
            StringTokenizer typeTokens = new StringTokenizer(types);
            StringTokenizer qualityTokens = new StringTokenizer(qualities);
            while (typeTokens.hasMoreTokens() && qualityTokens.hasMoreTokens())
            {
                DiagramType diagramType = LayoutAccess.getLayoutFactoryManager().getLayoutFactory().getDiagramType(typeTokens.nextToken());
                this.myQualitiesMap.put(diagramType, new java.lang.Byte((sbyte)java.lang.Integer.parseInt(qualityTokens.nextToken())));
            }
        }
    }
}
