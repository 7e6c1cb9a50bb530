/*
 * Presents one half of a compiled class's base list: the implementation entries when built with
 * isImplements true, otherwise the extension entries. The list is filtered again from the class's
 * inheritances on each read and keeps no copy of its own. As a container it has empty text and
 * refuses text changes and pastes. The com.elrevia.tg.sci methods wrap the same sequences in
 * enumeration adapters.
 */
using System.Collections.Generic;
using System.Collections;
using com.elrevia.tg.sci;


using com.elrevia.tg.sci.enums;
using Elrevia.SCI.Impl.JSciEnum;
using Elrevia.SCI.Impl.Delphi.resolver;


namespace Elrevia.SCI.Impl.Delphi.DCU
{
    class DcuInheritanceList : SciInheritanceList, SciContainer, com.elrevia.tg.sci.SciInheritanceList, com.elrevia.tg.sci.SciContainer
    {
        DcuClass cl;
        /// <summary>
        /// Compared against each entry's Implementation flag to decide which entries pass the
        /// filter.
        /// </summary>
        bool isImplements;

        internal DcuInheritanceList(DcuClass cl, bool isImplements)
        {
            this.cl = cl;
            this.isImplements = isImplements;
        }

        /// <summary>
        /// E.g. a class whose entries are a resolved class base and an interface yields the class
        /// base when isImplements is false and the interface when it is true; when nothing matches,
        /// the shared empty stub is returned instead of an empty list.
        /// </summary>
        private System.Collections.IEnumerable GetInheritances()
        {
            System.Collections.ArrayList result = null;
            foreach (DcuInheritance inh in ((SciClass)cl).Inheritances)
                if (((SciInheritance)inh).Implementation == isImplements)
                {
                    // The list is allocated only once a first entry matches.
                    if (result == null)
                        result = new ArrayList();
                    result.Add(inh);
                }
            if (result == null)
                return Elrevia.SCI.VS.StubEmptyEnumerable.GetInstance;
            return result;
        }
        #region SciInheritanceList Members

        public System.Collections.IEnumerable Inheritences
        {
            get { return GetInheritances(); }
        }

        #endregion
        #region SciContainer Members

        public string Text
        {
            get { return string.Empty; }
            set { }
        }

        public bool CanSetText(string text)
        {
            return false;
        }

        public bool CanPaste(SciObject obj, SciObject anchor, bool before)
        {
            return false;
        }

        /// <summary>
        /// Refuses every paste by returning null without touching obj.
        /// </summary>
        public SciObject Paste(SciObject obj, SciObject anchor, bool before)
        {
            return null;
        }

        /// <summary>
        /// Container contents are the same filtered inheritances, recomputed on each access.
        /// </summary>
        public System.Collections.IEnumerable Objects
        {
            get { return Inheritences; }
        }

        #endregion
        #region attributes
        private SciInheritanceList AsSciInheritanceList
        {
           get { return this; }
        }

       
        private SciContainer AsSciContainer
        {
            get { return this; }
        }
        #endregion
        #region JSci
        SciInheritanceEnumeration com.elrevia.tg.sci.SciInheritanceList.inheritances()
        {
            return new SciInheritanceEnumerationAdapter(AsSciInheritanceList.Inheritences);
        }

        string  com.elrevia.tg.sci.SciInheritanceList.getText()
        {
               return AsSciInheritanceList.Text;
        }

        void    com.elrevia.tg.sci.SciInheritanceList.setText(string text)
        {
                AsSciInheritanceList.Text = text;
        }

        bool com.elrevia.tg.sci.SciInheritanceList.canSetText(string text)
        {
            return AsSciInheritanceList.CanSetText(text);
        }

        com.elrevia.tg.sci.SciObject  com.elrevia.tg.sci.SciContainer.paste(com.elrevia.tg.sci.SciObject opkj, com.elrevia.tg.sci.SciObject anchor, bool before)
        {
            return (com.elrevia.tg.sci.SciObject)AsSciContainer.Paste((SciObject)opkj, (SciObject)anchor, before);
        }

        bool com.elrevia.tg.sci.SciContainer.canPaste(com.elrevia.tg.sci.SciObject obj, com.elrevia.tg.sci.SciObject anchor, bool before)
        {
            return AsSciContainer.CanPaste((SciObject)obj, (SciObject)anchor, before);
        }

        /// <summary>
        /// A new adapter is created on each call over a freshly filtered sequence.
        /// </summary>
        SciObjectEnumeration    com.elrevia.tg.sci.SciContainer.objects()
        {
            return new SciObjectEnumerationAdapter(AsSciContainer.Objects);
        }
        #endregion
    }
}
