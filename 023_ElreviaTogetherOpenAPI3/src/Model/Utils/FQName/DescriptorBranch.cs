namespace Elrevia.Together.OpenAPI3.Model.Utils.FQName
{
    using System.Collections;

    using Elrevia.Together.OpenAPI3.Model.Elements;

    /// <summary>
    ///Une branche d'arbre d'element unique constituee de Descripteur d'element unique.
    ///Chaque branche represente le chemin de la racine vers l'element unique identifie.
    /// </summary>
    public class DescriptorBranch
    {
        public DescriptorBranch ()
        {
        }

        #region Accessors

        public int Count
        {
            get
            {
                return (m_descriptors.Count);
            }
        }

        /// <summary>
        /// This returns null when the entry is not a UniqueNameDescriptor. An index outside the
        /// range 0 to Count-1 throws.
        /// </summary>
        public UniqueNameDescriptor this[int nIndex]
        {
            get
            {
                return (m_descriptors[nIndex]) as UniqueNameDescriptor;
            }
        }

        #endregion


        /// <summary>
        /// Descriptors run from the root to the identified element, so AddFirst prepends an
        /// ancestor while walking upward.
        /// </summary>
        public void AddFirst (UniqueNameDescriptor objDescriptor)
        {
            m_descriptors.Insert (0, objDescriptor);
        }

        public void AddLast (UniqueNameDescriptor objDescriptor)
        {
            m_descriptors.Add (objDescriptor);
        }

        /// <summary>
        /// Liste des descripteurs d'elements uniques.
        /// </summary>
        private ArrayList m_descriptors = new ArrayList();
    }
}
