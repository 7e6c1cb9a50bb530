/*
 * Describes one layout algorithm that is backed by an LService. The name, handler and description
 * are read lazily from the service's properties, and the per-diagram-type quality values live in a
 * map that scanProperties fills when the map is still null. Each getter builds its own value on
 * first call, while initAllProperties loads all four at once. Quality and applicability lookups
 * fall back to the entry for the "ANY" diagram type when the requested type has none. getInstance
 * asks the service manager for a live Algorithm object for the same service.
 */
#region Using directives

using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

using java.util;
using com.tormera.modules.nlayout;
using com.tormera.modules.nlayout.algorithm;
using com.tormera.modules.nlayout.uml;

#endregion

namespace com.tormera.modules.impl.nlayout
{
    [JavaInterfaces("1;com/tormera/modules/nlayout/AlgorithmInfo;")]
    public partial class AlgorithmInfoImpl : AlgorithmInfo
    {
        private HashMap myQualitiesMap = null;
        private String myName = null;
        private String myHandler = null;
        private String myDescription = null;
        private LService myService = null;
        /// <summary>
        /// All fields are left null, so every property is built on demand. With a null service each
        /// build method returns early, and the values stay null.
        /// </summary>
        public AlgorithmInfoImpl(LService service)
        {
            this.myQualitiesMap = null;
            this.myName = null;
            this.myHandler = null;
            this.myDescription = null;
            this.myService = null;
            this.myService = service;
        }

        /// <summary>
        /// Only values that are still null get built. A value that stays null after its build, for
        /// instance when there is no service, is tried again on every later call.
        /// </summary>
        public virtual void initAllProperties()
        {
            if (this.myHandler == null)
                this.buildHandler();
            if (this.myName == null)
                this.buildName();
            if (this.myDescription == null)
                this.buildDescription();
            if (this.myQualitiesMap == null)
                this.scanProperties();
        }

        private void buildName()
        {
            if (this.myService == null)
                return;
            // The name and description use the localised lookup. The handler uses the plain
            // property value, so it does not change with locale; AlgorithmsKeeperImpl uses it as
            // the map key.
            this.myName = this.myService.getLocalisedPropertyValue("algname");
        }

        private void buildHandler()
        {
            if (this.myService == null)
                return;
            this.myHandler = this.myService.getPropertyValue("handler");
        }

        private void buildDescription()
        {
            if (this.myService == null)
                return;
            this.myDescription = this.myService.getLocalisedPropertyValue("description");
        }

        /// <summary>
        /// Uses the stored byte for the exact type, else the "ANY" entry, else -128 as a "not
        /// applicable" marker. For example, a map holding only {ANY: 5} gives 5 for any type, and
        /// an empty map gives -128, which getBestAlgorithmInfo skips.
        /// </summary>
        public virtual sbyte getQuality(DiagramType diagramType)
        {
            if (this.myQualitiesMap == null)
                this.scanProperties();
            // Values in the qualities map are expected to be java.lang.Byte; another type would
            // make this cast fail.
            java.lang.Byte quality = (java.lang.Byte)this.myQualitiesMap.get(diagramType);
            if (quality == null)
            {
                quality = (java.lang.Byte)this.myQualitiesMap.get(LayoutAccess.getLayoutFactoryManager().getLayoutFactory().getDiagramType("ANY"));
            }

            return quality != null ? (sbyte)(quality.byteValue()) : (sbyte)(-128);
        }

        /// <summary>
        /// Uses the same fallback as getQuality: true when the map has a key for the exact type or
        /// for "ANY", whatever quality value is stored.
        /// </summary>
        public virtual bool isApplicable(DiagramType diagramType)
        {
            if (this.myQualitiesMap == null)
                this.scanProperties();
            return this.myQualitiesMap.containsKey(diagramType) || this.myQualitiesMap.containsKey(LayoutAccess.getLayoutFactoryManager().getLayoutFactory().getDiagramType("ANY"));
        }

        public virtual String getName()
        {
            if (this.myName == null)
                this.buildName();
            return this.myName;
        }

        public virtual String getHandler()
        {
            if (this.myHandler == null)
                this.buildHandler();
            return this.myHandler;
        }

        public virtual String getDescription()
        {
            if (this.myDescription == null)
                this.buildDescription();
            return this.myDescription;
        }

        public virtual Algorithm getInstance()
        {
            // Null without a service. Otherwise the object the service manager returns is cast to
            // Algorithm, so the service must yield an Algorithm or the cast throws.
            return this.myService != null ? (Algorithm)LServiceManager.getServiceInstance(this.myService) : null;
        }

        /// <summary>
        /// Prints the cached fields as they are without starting any lazy build, so values that
        /// were never requested show as null.
        /// </summary>
        public override String ToString()
        {
            java.lang.StringBuffer buf = new java.lang.StringBuffer("AlgorithmInfo: \n\tservice = ");
            buf.append(this.myService);
            buf.append("\n\tname = ");
            buf.append(this.myName);
            buf.append("\n\thandler = ");
            buf.append(this.myHandler);
            buf.append("\n\tdescription = ");
            buf.append(this.myDescription);
            buf.append("\n\tqualities = ");
            if (this.myQualitiesMap == null)
            {
                buf.append("null");
            }
            else
            {
                Iterator tempIt = this.myQualitiesMap.keySet().iterator();
                while (tempIt.hasNext())
                {
                    DiagramType tempType = (DiagramType)tempIt.next();
                    // Null keys in the qualities map are left out of the text.
                    if (tempType == null)
                        continue;
                    java.lang.Byte tempQ = (java.lang.Byte)this.myQualitiesMap.get(tempType);
                    buf.append("\n\t\t type = ");
                    buf.append(tempType.getName());
                    buf.append(", quality = ");
                    buf.append(tempQ != null ? tempQ.ToString() : " invalid ");
                }
            }

            buf.append("\n");
            return buf.ToString();
        }
    }
}
