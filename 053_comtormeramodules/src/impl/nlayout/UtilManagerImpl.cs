/*
 * Serves as a per-instance cache of layout helpers. Each getter builds its helper on the first
 * call and returns that same object on every later call, so all callers of one manager share one
 * layout util, graph util, topology manager, object manager and sorter. The property manager is
 * the exception: it is a single static EmptyPropertyManager shared by every manager. The object
 * manager has registerGuardians called on it right after construction, before any caller receives
 * it.
 */
using com.tormera.modules.impl.nlayout.graph;
using com.tormera.modules.impl.nlayout.util;
using com.tormera.modules.nlayout;
using com.tormera.modules.nlayout.adjustment;
using com.tormera.modules.nlayout.geometry;
using com.tormera.modules.nlayout.graph;
using com.tormera.modules.nlayout.util;

namespace com.tormera.modules.impl.nlayout
{
    public class UtilManagerImpl : UtilManager
    {
        private LayoutUtil layoutUtil = null;
        private GraphUtil graphUtil = null;
        private TopologyManager topologyManager = null;
        private Sorter sorter = null;
        /// <summary>
        /// Static, so every UtilManagerImpl returns this same instance from
        /// getDefaultPropertyManager.
        /// </summary>
        private static readonly PropertyManager defaultPropertyManager = new UtilManagerImpl.EmptyPropertyManager();
        private ObjectManager objectManager = null;

        public virtual LayoutUtil getLayoutUtil()
        {
            if (this.layoutUtil == null) {
                this.layoutUtil = new LayoutUtilImpl();
            }

            return this.layoutUtil;
        }

        public virtual GraphUtil getGraphUtil()
        {
            if (this.graphUtil == null) {
                this.graphUtil = new GraphUtilImpl();
            }

            return this.graphUtil;
        }

        public virtual TopologyManager getTopolotyManager()
        {
            if (this.topologyManager == null) {
                this.topologyManager = new TopologyManagerImpl();
            }

            return this.topologyManager;
        }

        public virtual ObjectManager getObjectManager()
        {
            // registerGuardians runs only on the call that creates the object manager, so it
            // happens once per manager.
            if (this.objectManager == null) {
                this.objectManager = new ObjectManagerImpl();
                ((ObjectManagerImpl)this.objectManager).registerGuardians();
            }

            return this.objectManager;
        }

        public virtual Sorter getSorter()
        {
            if (this.sorter == null) {
                this.sorter = new SorterImpl();
            }

            return this.sorter;
        }

        public virtual PropertyManager getDefaultPropertyManager()
        {
            return defaultPropertyManager;
        }

        /// <summary>
        /// Property manager that keeps nothing. getValue always answers with the caller's default
        /// because setValue discards its input, so getValue(name, "5") gives "5" even after
        /// setValue(name, "7").
        /// </summary>
        public class EmptyPropertyManager : PropertyManager
        {
            public EmptyPropertyManager()
            {
            }

            public virtual string getValue(string propertyName, string defaultValue)
            {
                return defaultValue;
            }

            public virtual void setValue(string propertyName, string propertyValue)
            {
            }
        }
    }
}
