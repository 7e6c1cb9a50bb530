/*
 * Creates the layout module's main objects: layout managers, algorithm infos, module property
 * infos, and the shared keeper, property manager and diagram types. Most objects are built
 * directly, but module property infos come from a Creator found through the service manager on
 * each call. Diagram types are cached by name in a map that is filled with the base types on the
 * first lookup, so one name always maps to one instance. LayoutFactoryManagerImpl does the same
 * for the module's other factories, building each one on first request and returning it
 * afterwards.
 */
using com.tormera.modules.nlayout;
using com.tormera.modules.nlayout.adjustment;
using com.tormera.modules.nlayout.util;
using com.tormera.modules.nlayout.uml;

namespace com.tormera.modules.impl.nlayout
{
    /// <comment>
    /// Implementation of com.tormera.modules.nlayout.LayoutFactory
    /// </comment>
    public class LayoutFactoryImpl
        : LayoutFactory
    {
        private AlgorithmsKeeperImpl myAlgorithmsKeeper;
        private com.tormera.modules.impl.nlayout.adjustment.ModulePropertiesManagerImpl myModulePropertiesManager;

        /// <summary>
        /// Name-to-DiagramType cache; null until the first getDiagramType call fills it through
        /// initBaseDTs.
        /// </summary>
        private java.util.Map dtypes;

        public virtual LayoutManager createLayoutManager(DiagramType type, PropertyManager propertyManager)
        {
            // Every call builds a new manager; nothing is cached here.
            return new LayoutManagerImpl(type, propertyManager);
        }

        public virtual AlgorithmInfo createAlgorithmInfo(com.tormera.modules.nlayout.LService service)
        {
            return new AlgorithmInfoImpl(service);
        }

        public virtual com.tormera.modules.nlayout.adjustment.ModulePropertiesInfo createModulePropertiesInfo(com.tormera.modules.nlayout.LService service)
        {
            // The Creator is looked up again on each call, and its craeteModulePropertiesInfo
            // result is returned as is.
            com.tormera.modules.nlayout.adjustment.ModulePropertiesInfo.Creator profilesCreator = (com.tormera.modules.nlayout.adjustment.ModulePropertiesInfo.Creator)
                LayoutAccess.getServiceManager().getImplementation(java.lang.Class.FromType(typeof(com.tormera.modules.nlayout.adjustment.ModulePropertiesInfo.Creator)));
            return profilesCreator.craeteModulePropertiesInfo(service);
        }

        public virtual AlgorithmsKeeper getAlgorithmsKeeper()
        {
            // Created on first request and then shared by every caller of this factory.
            if (myAlgorithmsKeeper == null)
            {
                myAlgorithmsKeeper = new AlgorithmsKeeperImpl();
            }
            return myAlgorithmsKeeper;
        }

        public virtual com.tormera.modules.nlayout.adjustment.ModulePropertiesManager getModulePropertiesManager()
        {
            if (myModulePropertiesManager == null)
            {
                myModulePropertiesManager = new com.tormera.modules.impl.nlayout.adjustment.ModulePropertiesManagerImpl();
            }
            return myModulePropertiesManager;
        }

        public virtual DiagramType getDiagramType(string dtName)
        {
            // A null name is treated as ANY, which initBaseDTs always defines.
            if (dtName == null)
            {
                dtName = "ANY";
            }
            if (dtypes == null)
            {
                initBaseDTs();
            }

            // An unknown name gets a new DiagramTypeImpl with default constraints, stored in the
            // map so later lookups of that name return the same instance.
            DiagramType dtype = (DiagramType)dtypes.get(dtName);
            if (dtype == null)
            {
                dtype = new DiagramTypeImpl(dtName);
                dtypes.put(dtName, dtype);
            }
            return dtype;
        }

        private void initBaseDTs()
        {
            // Only USECASE, ACTIVITY and STATE switch a constraint on, 2 for USECASE and 1 for the
            // other two; the remaining base types keep their defaults.
            dtypes = new java.util.HashMap();
            //--
            dtypes.put("CLASS", new DiagramTypeImpl("CLASS"));
            dtypes.put("COMPONENT", new DiagramTypeImpl("COMPONENT"));
            dtypes.put("SEQUENCE", new DiagramTypeImpl("SEQUENCE"));
            dtypes.put("COLLABORATION", new DiagramTypeImpl("COLLABORATION"));
            dtypes.put("ANY", new DiagramTypeImpl("ANY"));

            //--
            DiagramType dt = new DiagramTypeImpl("USECASE");
            ((com.tormera.modules.nlayout.util.ConstraintSet)dt.getConstraints()).setConstraint(
                    2,
                    true
                );
            dtypes.put("USECASE", dt);

            //--
            dt = new DiagramTypeImpl("ACTIVITY");
            ((com.tormera.modules.nlayout.util.ConstraintSet)dt.getConstraints()).setConstraint(
                    1,
                    true
                );
            dtypes.put("ACTIVITY", dt);

            //--
            dt = new DiagramTypeImpl("STATE");
            ((com.tormera.modules.nlayout.util.ConstraintSet)dt.getConstraints()).setConstraint(
                    1,
                    true
                );
            dtypes.put("STATE", dt);
        }


        /// <comment>
        /// Helper extensions DiagramType's implementation
        /// </comment>
        private class DiagramTypeImpl : DiagramType
        {
            private string myName;
            private Constraints myConstraints;

            public DiagramTypeImpl(string name)
            {
                this.myName = name;
                // Each type owns a separate constraint set that holds a reference back to the
                // type.
                this.myConstraints = new Constraints(this);
            }

            public virtual string getName()
            {
                return myName;
            }

            public virtual DiagramType.Constraints getConstraints()
            {
                return myConstraints;
            }

            public override string ToString()
            {
                // Prints the name followed by the constraint set's own string form.
                return "name = " + myName + ", constraints = " + myConstraints;
            }


            /// <comment>
            /// DiagramType.Constraints's implementation
            /// </comment>
            private class Constraints
                : com.tormera.modules.impl.nlayout.util.ConstraintSetImpl
                , DiagramType.Constraints
            {
                private DiagramTypeImpl myOwner;

                public Constraints(DiagramTypeImpl owner)
                {
                    this.myOwner = owner;
                }

                public override void resetDefault()
                {
                    // Resetting sets the inherited myBoolConstraints field to zero; the values
                    // given in initBaseDTs are not reapplied here.
                    myBoolConstraints = 0;
                }
            }
        }
    }

    /// <summary>
    /// Each getter builds its factory on the first call and keeps it, so every caller of one
    /// manager shares the same factories.
    /// </summary>
    public class LayoutFactoryManagerImpl : com.tormera.modules.nlayout.LayoutFactoryManager
    {
        private LayoutFactoryImpl myLayoutFactory;
        private com.tormera.modules.nlayout.graph.GraphElementFactory myGraphElementFactory;
        private com.tormera.modules.nlayout.graph.structure.TraversalFactory myTraversalFactory;
        private com.tormera.modules.nlayout.identification.IdentificationFactory myIdentificationFactory;
        private com.tormera.modules.nlayout.adjustment.PropertyDescriptorFactory myPropertyDescriptorFactory;
        private com.tormera.modules.nlayout.@event.EventFactory myEventsFactory;

        public virtual com.tormera.modules.nlayout.graph.GraphElementFactory getGraphElementFactory()
        {
            if (myGraphElementFactory == null)
            {
                myGraphElementFactory = new com.tormera.modules.impl.nlayout.graph.GraphElementFactoryImpl();
            }
            return myGraphElementFactory;
        }

        public virtual com.tormera.modules.nlayout.graph.structure.TraversalFactory getTraversalFactory()
        {
            if (myTraversalFactory == null)
            {
                myTraversalFactory = new com.tormera.modules.impl.nlayout.graph.structure.TraversalFactoryImpl();
            }
            return myTraversalFactory;
        }

        public virtual com.tormera.modules.nlayout.identification.IdentificationFactory getIdentificationFactory()
        {
            if (myIdentificationFactory == null)
            {
                myIdentificationFactory = new com.tormera.modules.impl.nlayout.identification.LongIdentificationFactory();
            }
            return myIdentificationFactory;
        }

        /// <summary>
        /// The layout factory, and with it the diagram-type cache, keeper and properties manager,
        /// is shared by every user of this manager.
        /// </summary>
        public virtual com.tormera.modules.nlayout.LayoutFactory getLayoutFactory()
        {
            if (myLayoutFactory == null)
            {
                myLayoutFactory = new LayoutFactoryImpl();
            }
            return myLayoutFactory;
        }

        public virtual com.tormera.modules.nlayout.adjustment.PropertyDescriptorFactory getPropertyDescriptorFactory()
        {
            if (myPropertyDescriptorFactory == null)
            {
                myPropertyDescriptorFactory = new com.tormera.modules.impl.nlayout.adjustment.property.PropertyDescriptorFactoryImpl();
            }
            return myPropertyDescriptorFactory;
        }

        public virtual com.tormera.modules.nlayout.@event.EventFactory getEventFactory()
        {
            if (myEventsFactory == null)
            {
                myEventsFactory = new com.tormera.modules.impl.nlayout.@event.EventFactoryImpl();
            }
            return myEventsFactory;
        }
    }
}
