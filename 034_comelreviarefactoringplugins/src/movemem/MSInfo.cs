/*
 * Holds the settings for one member signature in a move-members refactoring: whether it is
 * selected, whether it should become abstract, its target visibility and a weak-references flag.
 * It keeps the matching member of each source class. One constructor wraps a single member and
 * reads its visibility; the other looks the signature up in every given source class and takes the
 * broadest visibility among the results. Callers change the flags through setters, and getMember
 * finds the member with the same signature in any other class.
 */
using System;
using com.elrevia.tg.sci;
using com.elrevia.refactoring.plugins.util.sci;

namespace com.elrevia.refactoring.plugins.movemem
{
    public class MSInfo
    {
        /// <summary>
        /// Lookup key used by getMember and by the second constructor to find the member in each
        /// class.
        /// </summary>
        private String m_signature;
        private bool m_selected;
        /// <summary>
        /// Both constructors set this to true; only setWeakReferences changes it.
        /// </summary>
        private bool m_weakReferences;
        /// <summary>
        /// Starts false, so a member is not made abstract until setAbstract is called.
        /// </summary>
        private bool m_bAbstract;
        private Visibility m_visibility;
        /// <summary>
        /// One slot per source class, in the order of the array passed in; a single-member info has
        /// exactly one slot.
        /// </summary>
        private SciMember[] m_members;

        public MSInfo(SciMember member, bool selected)
        {
            m_weakReferences = true;
            m_signature = member.getSignature();
            m_selected = selected;
            m_visibility = Visibility.getVisibililtyByElement(member);
            m_members = new SciMember[]{member};
        }

        public MSInfo(String signature, bool selected, SciClass[] sourceClasses)
        {
            m_weakReferences = true;
            m_signature = signature;
            m_selected = selected;
            // Sized to the source classes so that index i matches sourceClasses[i].
            m_members = new SciMember[sourceClasses.Length];

            for (int i = 0; i < sourceClasses.Length; i++)
            {
                m_members[i] = SciUtil.findMemberBySignature(sourceClasses[i], signature);
            }

            // Visibility.PUBLIC is passed to getMaxVisibility as its second argument along with
            // all looked-up members.
            m_visibility = SciTools.getMaxVisibility(m_members, Visibility.PUBLIC);
        }

        public virtual String getSignature()
        {
            return m_signature;
        }

        public virtual bool isSelected()
        {
            return m_selected;
        }

        public virtual void  setSelected(bool selected)
        {
            m_selected = selected;
        }

        public virtual bool isAbstract()
        {
            return m_bAbstract;
        }

        public virtual void  setWeakReferences(bool value)
        {
            m_weakReferences = value;
        }

        public virtual bool weakReferences()
        {
            return m_weakReferences;
        }

        /// <summary>
        /// Returns the kind of the first non-null entry, or 0 when the array is empty or every
        /// entry is null.
        /// </summary>
        public virtual int getMemberKind()
        {
            int kind = 0;
            if (m_members.Length != 0)
            {
                for (int i = 0; i < m_members.Length; i++)
                {
                    if (m_members[i] != null)
                    {
                        kind = m_members[i].getKind();
                        break;
                    }
                }
            }
            return kind;
        }

        public virtual void setAbstract(bool anAbstract)
        {
            m_bAbstract = anAbstract;
        }

        /// <summary>
        /// Only a single-member, non-static member that is not an attribute, property, indexer or
        /// explicit interface implementation may have its abstract flag changed; more than one
        /// member always gives false.
        /// </summary>
        public virtual bool canChangeAbstract()
        {
            if (m_members.Length > 1)
            {
                return false;
            }
            SciMember mem = m_members[0];
            if (mem.hasProperty(com.elrevia.tg.sci.SciProperty.STATIC))
            {
                return false;
            }
            int kind = mem.getKind();
            switch (kind)
            {

                case com.elrevia.tg.sci.SciElementKind.ATTRIBUTE:
                    return false;
                case com.elrevia.tg.sci.SciElementKind.PROPERTY:
                    return (false);
                case com.elrevia.tg.sci.SciElementKind.INDEXER:
                    return (false);
            }
            // The explicit-implementation check goes through the language helper for this member,
            // since that rule depends on the source language.
            LanguageHelper h = LanguageHelperAccess.getLanguageHelper(mem);
            if (h.isExplicitImplementation(mem))
            {
                return (false);
            }
            return true;
        }

        public virtual Visibility getVisibility()
        {
            return m_visibility;
        }

        public virtual void setVisibility(Visibility visibility)
        {
            m_visibility = visibility;
        }

        /// <summary>
        /// Searches by stored signature, so it can return the counterpart in any class, not only
        /// the classes given to the constructor.
        /// </summary>
        public virtual SciMember getMember(SciClass containingClass)
        {
            return SciUtil.findMemberBySignature(containingClass, m_signature);
        }
    }
}
