namespace Elrevia.Together.OpenAPI3.ModuleManager.Basics
{
    public class DiagramFacilityDescription
    {
        // Member
        string m_metaclass = null;
        /// <summary>
        /// No constructor sets this, so DiagramViewTypes is always null unless a subclass overrides
        /// it.
        /// </summary>
        string[] m_diagMetas = null;
        string[] m_viewTypes = null;

        public DiagramFacilityDescription () { }

        public DiagramFacilityDescription (string metaclass)
        {
            m_metaclass = metaclass;
        }

        /// <summary>
        /// The array is stored by reference, so later changes by the caller show through
        /// DiagramMetaclasses.
        /// </summary>
        public DiagramFacilityDescription (string metaclass, string[] diagMetas) : this (metaclass)
        {
            m_diagMetas = diagMetas;
        }

        /// <summary>
        /// The target metaclass
        /// </summary>
        public virtual string TheMetaclass
        {
            get
            {
                return m_metaclass;
            }
        }

        /// <summary>
        /// The target diagram metaclasses supported by the facility
        /// </summary>
        public virtual string[] DiagramMetaclasses
        {
            get
            {
                return m_diagMetas;
            }
        }

        /// <summary>
        /// The target diagram view types supported by the facility.
        /// </summary>
        public virtual string[] DiagramViewTypes
        {
            get
            {
                return m_viewTypes;
            }
        }

    }
}
