using System;
using System.Text;

using Elrevia.SCI;
using Elrevia.Together.OpenAPI3.SCI;
using Elrevia.Together.OpenAPI3.Model.Utils.UniqueName;

namespace Elrevia.Together.ModelPerformers.Basics
{
    /**
     * Adapter for UniqueNameDescriptor describing the link aspect of an association class.
     */
    public class AssociationClassLinkAspectSciUinDescriptorAdapter : UniqueNameDescriptorAdapter
    {
        private String language;
        /// <summary>
        /// Holds the association class element. The link aspect is a separate descriptor from the
        /// class itself, with its own metaclass.
        /// </summary>
        private SciElement sciElementCache;
        private String parentUinCache;
        private String uin = null;	//for optimization
        private long sciElementTimestamp = -1;

        public AssociationClassLinkAspectSciUinDescriptorAdapter(
		        SciElement sciElement, String parentUin)
            : base("AssociationClassLinkAspect", sciElement.Name)
        {
            this.sciElementCache = sciElement;
            this.parentUinCache = parentUin;
        }

        /// <summary>
        /// Same ordering rule as SciUinDescriptorAdapter: offsets are compared only within one
        /// file; otherwise the result is 0.
        /// </summary>
        public override int CompareTo(Object obj)
        {
            int ret = 0;

            if (obj is AssociationClassLinkAspectSciUinDescriptorAdapter) {
                if (sciElementCache.ContainingFile ==
                        ((AssociationClassLinkAspectSciUinDescriptorAdapter) obj).sciElementCache.ContainingFile) {
                    int offset1 = sciElementCache.Positions.StartOffset;
                    int offset2 = ((AssociationClassLinkAspectSciUinDescriptorAdapter) obj).sciElementCache.Positions.StartOffset;
                    if (offset1 < offset2) {
                        return -1;
                    } else if (offset1 > offset2) {
                        return 1;
                    }
                }
            }

            return ret;
        }

        /**
         * Returns the kind of the underlying element. This can be "entity" or "link".
         *
         * @return The kind of the element.
         */
        public override String getElementKind()
        {
            return "entity";
        }

        public override Object getIdentityObject()
        {
            return sciElementCache;
        }

        public override Object getIdentityObjectKey()
        {
            return SciUinDescriptorAdapter.SCI_IDENTITY_OBJECT;
        }

        /// <summary>
        /// Unlike SciUinDescriptorAdapter, this clears the uin even for deleted elements, so the
        /// next getUin recomputes it.
        /// </summary>
        public override void ClearUinCache()
        {
            uin = null;
        }

        public override String getUin()
        {
            // Recomputes whenever the timestamp changes, even for a deleted element. The helper is
            // cast to SciHelperEx, which throws InvalidCastException if it is not one.
            if ((sciElementTimestamp != sciElementCache.TimeStamp) || (uin == null))
            {
                String newUin = ((SciHelperEx)(object)SciHelperAccess.SciHelper).getAssociationClassLinkAspectUin(sciElementCache);

                if (newUin != uin)
                {
                    // Records new to old in UinTable on change, so the renamed identifier can
                    // still be resolved. No entry is made on the first computation or when either
                    // uin is null.
                    if (uin != null && newUin != null)
                        UinTable.Instance.Put(newUin, uin);

                    uin = newUin;
                }

                sciElementTimestamp = sciElementCache.TimeStamp;
            }

            return uin;
        }

        public override String getName()
        {
            if ((sciElementCache != null) && sciElementCache.Deleted)
                return null;
            return sciElementCache.Name;
        }

        public override int getPriority()
        {
            return 10;		// The priority of the SCI adapters is higher so that the SCI logic dominates the PSM (TV)
        }

        //this is called when calling add(Object) inside the hashtable that stores the descriptors. It is important to 
        //override this method in order to have a correct implementation of adding of a Descriptor in a hashtable.
        public override Boolean Equals(Object another)
        {
            // Equal only for the same element instance and an equal metaclass. There is no
            // link-flag check, since this descriptor type has none.
            Boolean bRes = another is AssociationClassLinkAspectSciUinDescriptorAdapter;
            if (bRes) {
                SciElement objThis = (SciElement) getIdentityObject();
                SciElement objAnother = (SciElement) ((AssociationClassLinkAspectSciUinDescriptorAdapter) another).getIdentityObject();

                bRes &= Object.ReferenceEquals(objThis, objAnother);
                bRes &= getMetaclass().Equals(((AssociationClassLinkAspectSciUinDescriptorAdapter) another).getMetaclass());
            }
            return bRes;
        }

        //calculates a unique hashcode for this descriptor
        public override int GetHashCode()
        {
            return sciElementCache.GetHashCode();
            //we make a naive assumption that a certain object can be only one in the descriptor 
            //cache hashtable. Actually two objects are equal only when they have the same objects as 
            //underlying metamodel elements.
        }

        public override String getLanguage()
        {
            if (language == null) {
                language = sciElementCache.Language;
            }
            return language;
        }

        public override String getParentUin()
        {
            return parentUinCache;
        }

        private void setParentUin(String parentUin)
        {
            this.parentUinCache = parentUin;
        }

        /// <summary>
        /// Always null: the link aspect has no supplier.
        /// </summary>
        public SciElement getSupplier()
        {
            return null;
        }

        public override String ToString()
        {
            StringBuilder sb = new StringBuilder();
            return sb.AppendFormat("SCI[{0},{1}(#{2})]", getUin(), "node", GetHashCode()).ToString();
        }

    }
}
