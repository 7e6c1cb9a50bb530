/*
 * Represents one base-type entry of a compiled type, holding the named type as a DcuType it owns.
 * It classifies the entry as extension or implementation from the owner's kind and the referenced
 * element, and it answers reference queries by delegating to that DcuType. Nothing here can be
 * edited: setters are empty and every CanSet method returns false. The com.elrevia.tg.sci methods
 * cast and forward to the unqualified members.
 */
using com.elrevia.tg.sci;
using Elrevia.Studio.Delphi.STAPI;
namespace Elrevia.SCI.Impl.Delphi.DCU
{
    class DcuInheritance : DcuElement, SciInheritance, SciReference, com.elrevia.tg.sci.SciInheritance, com.elrevia.tg.sci.SciReference
    {
        SciType type;

        internal DcuInheritance(DcuFile file, DcuObject owner, IDelphiSymbol sym, string name, IDelphiSymType type)
            : base(file, owner, sym, name)
        {
            // The wrapped type gets no declaration symbol, so its reference text is never blanked
            // by matching a declaration signature.
            this.type = new DcuType(file, this, type, null);
        }
        

        /// <summary>
        /// With a class owner the name is the owner's qualified name, a colon and the entry name,
        /// e.g. owner 'U.TFoo' and entry 'TBase' give 'U.TFoo:TBase'; any other owner gives
        /// 'inh:TBase'.
        /// </summary>
        protected internal override string GetQualifiedName()
        {
            if (owner is SciClass)
                return ((SciElement)owner).QualifiedName + ":" + GetName();
            else
                return "inh:" + GetName();
        }
        #region SciInheritance Members

        public bool Implementation
        {
            // For a class owner, an entry counts as implementation unless it resolves to a class,
            // so an interface base or one that does not resolve at all is implementation;
            // interface owners give false, Struct owners give true, and every other kind gives
            // false.
            get
            {
                switch (((SciElement)owner).Kind)
                {
                    case SciElementKind.Class:
                        SciElement elem = ((SciReference)type).ReferencedElement;
                        return (elem==null || elem.Kind!= SciElementKind.Class);

                    case SciElementKind.Interface:
                        return false;

                    case SciElementKind.Struct:
                        return true;
                }
                return false;
            }
        }

        public SciClass Inheritor
        {
            // Null whenever the owner is not a SciClass.
            get { return owner as SciClass; }
        }

        #endregion

        #region SciReference Members

        SciObject SciReference.Owner
        {
            get { return owner; }
        }

        /// <summary>
        /// Resolution belongs entirely to the wrapped DcuType; the setter ignores its value.
        /// </summary>
        SciElement SciReference.ReferencedElement
        {
            get
            {
                return ((SciReference)type).ReferencedElement;
            }
            set
            {
            }
        }

        bool SciReference.CanSetReferencedElement(SciElement element)
        {
            return false;
        }

        string SciReference.ReferenceText
        {
            get
            {
                return ((SciReference)type).ReferenceText;
            }
            set
            {
            }
        }

        bool SciReference.CanSetReferenceText(string text)
        {
            return false;
        }

        #endregion
        #region attributes
        internal SciInheritance AsSciInheritance
        {
            get { return this; }
        }

        private SciReference AsSciReference
        {
            get { return this; }
        }
        
        #endregion

        #region JSci
        com.elrevia.tg.sci.SciClass   com.elrevia.tg.sci.SciInheritance.getInheritor()
        {
            return (com.elrevia.tg.sci.SciClass)AsSciInheritance.Inheritor;
        }

        bool  com.elrevia.tg.sci.SciInheritance.isImplementation()
        {
            return AsSciInheritance.Implementation;
        }

        com.elrevia.tg.sci.SciElement   com.elrevia.tg.sci.SciReference.getReferencedElement()
        {
            return (com.elrevia.tg.sci.SciElement)AsSciReference.ReferencedElement;
        }

        void   com.elrevia.tg.sci.SciReference.setReferencedElement(com.elrevia.tg.sci.SciElement element)
        {
            AsSciReference.ReferencedElement = (SciElement)element;
        }

        bool   com.elrevia.tg.sci.SciReference.canSetReferencedElement(com.elrevia.tg.sci.SciElement element)
        {
            return AsSciReference.CanSetReferencedElement((SciElement)element);
        }

        string   com.elrevia.tg.sci.SciReference.getReferenceText()
        {
            return AsSciReference.ReferenceText;
        }

        void   com.elrevia.tg.sci.SciReference.setReferenceText(string text)
        {
            AsSciReference.ReferenceText = text;
        }

        bool   com.elrevia.tg.sci.SciReference.canSetReferenceText(string text)
        {
            return AsSciReference.CanSetReferenceText(text);
        }

        com.elrevia.tg.sci.SciObject    com.elrevia.tg.sci.SciReference.getOwner()
        {
            return (com.elrevia.tg.sci.SciObject)AsSciReference.Owner;
        }
        #endregion
    }
}
