/*
 * Exposes an accessor read from compiled unit data as a read-only routine, through both the
 * unqualified Sci interfaces and their com.elrevia.tg.sci twins. It has no symbol, parameter or
 * body, and its containing member is the owner it was built with. The com.elrevia.tg.sci methods
 * only cast and forward to the unqualified members through AsSciAccessor.
 */
using com.elrevia.tg.sci;
using com.elrevia.tg.sci.enums;
namespace Elrevia.SCI.Impl.Delphi.DCU
{
    class DcuAccessor : DcuElement, SciAccessor, SciRoutine, com.elrevia.tg.sci.SciAccessor, com.elrevia.tg.sci.SciRoutine
    {
        /// <summary>
        /// The base receives no symbol, so the element kind comes from the caller rather than from
        /// compiled data.
        /// </summary>
        internal DcuAccessor(DcuFile file, DcuObject owner, string name, SciElementKind kind)
            : base(file, owner, null, name)
        {
            this.kind = kind;
        }
        #region SciAccessor Members

        public SciCompoundMember ContainingMember
        {
            // Null whenever the owner is not a SciCompoundMember.
            get { return owner as SciCompoundMember; }
        }

        public SciParameter Parameter
        {
            get { return null; }
        }

        public SciCodeBlock Body
        {
            get { return null; }
            set {}
            
        }

        public bool CanSetBody(SciCodeBlock block)
        {
            return false;
        }

        #endregion
        #region attributes
        /// <summary>
        /// Typed self-reference that lets the com.elrevia.tg.sci methods reach the explicitly
        /// implemented unqualified members.
        /// </summary>
        private SciAccessor AsSciAccessor
        {
            get { return this; }
        }
        
        #endregion

        #region JSci
        com.elrevia.tg.sci.SciCompoundMember com.elrevia.tg.sci.SciAccessor.getContainingMember()
        {
            return (com.elrevia.tg.sci.SciCompoundMember)AsSciAccessor.ContainingMember;
        }

        com.elrevia.tg.sci.SciCodeBlock com.elrevia.tg.sci.SciRoutine.getBody()
        {
            return (com.elrevia.tg.sci.SciCodeBlock)((SciRoutine)AsSciAccessor).Body;
        }

        void com.elrevia.tg.sci.SciRoutine.setBody(com.elrevia.tg.sci.SciCodeBlock block)
        {
             ((SciRoutine)AsSciAccessor).Body = (SciCodeBlock)block;
        }

        bool com.elrevia.tg.sci.SciRoutine.canSetBody(com.elrevia.tg.sci.SciCodeBlock block)
        {
            return ((SciRoutine)AsSciAccessor).CanSetBody((SciCodeBlock)block);
        }

        com.elrevia.tg.sci.SciParameter  com.elrevia.tg.sci.SciAccessor.getParameter()
        {
            return (com.elrevia.tg.sci.SciParameter)AsSciAccessor.Parameter;
        }
        #endregion
    }
}
