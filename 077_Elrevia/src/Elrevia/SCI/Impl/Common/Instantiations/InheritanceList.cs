/*
 * Exposes one side of a class instantiation's inheritance, either its extends entries or its
 * implements entries, as a read-only list and container. Inheritences and Objects both return the
 * same sequence from Inheritances, which asks the inheritor to resolve the chosen raw list. The
 * lowercase Java-style members wrap these in enumeration adapters or forward to the explicit
 * members.
 */
using System;
using System.Collections;

using Elrevia.SCI.Impl.JSciEnum;
using com.elrevia.tg.sci.enums;
using com.elrevia.tg.sci;

namespace Elrevia.SCI.Impl.Common.Instantiations
{
    class InheritanceList : SciInheritanceList, com.elrevia.tg.sci.SciContainer, com.elrevia.tg.sci.SciInheritanceList
    {
        /// <summary>
        /// The class whose inheritances are listed. Inheritances casts it to InheritanceContainer,
        /// so it must implement that type or every read throws InvalidCastException.
        /// </summary>
        SciClass inheritor = null;
        /// <summary>
        /// True selects the inheritor's Implements list and false selects its Extends list; the
        /// choice is fixed at construction.
        /// </summary>
        bool isImplements;

        internal InheritanceList(SciClass classInstantiation, bool isImplements_)
        {
            inheritor = classInstantiation;
            isImplements = isImplements_;
        }

        IEnumerable SciInheritanceList.Inheritences
        {
            get
            {
                return Inheritances();
            }
        }

        /// <summary>
        /// Calls GetInheritances on the inheritor with its own Implements or Extends value. A list
        /// built with true therefore never shows extended types, and a list built with false never
        /// shows implemented ones.
        /// </summary>
        IEnumerable Inheritances()
        {
            if (isImplements)
                return ((InheritanceContainer)inheritor).GetInheritances(((InheritanceContainer)inheritor).Implements);

            return ((InheritanceContainer)inheritor).GetInheritances(((InheritanceContainer)inheritor).Extends);
        }

        string SciInheritanceList.Text
        {
            get
            {
                throw new Exception("The method or operation is not implemented.");
            }
            set
            {
                throw new Exception("The method or operation is not implemented.");
            }
        }

        /// <summary>
        /// Text edits are refused: CanSetText and canSetText return false for any text.
        /// </summary>
        bool SciInheritanceList.CanSetText(string text)
        {
            return false;
        }

        IEnumerable SciContainer.Objects
        {
            get
            {
                return Inheritances();
            }
        }

        SciObject SciContainer.Paste(SciObject obj, SciObject anchor, bool before)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Pasting is refused for any object, anchor and position.
        /// </summary>
        bool SciContainer.CanPaste(SciObject obj, SciObject anchor, bool before)
        {
            return false;
        }

        private SciInheritanceList AsSciInheritanceList { get { return this; } }
        private SciContainer AsSciContainer { get { return this; } }

        #region SciInheritanceList Members

        com.elrevia.tg.sci.enums.SciInheritanceEnumeration com.elrevia.tg.sci.SciInheritanceList.inheritances()
        {
            return new SciInheritanceEnumerationAdapter(AsSciInheritanceList.Inheritences);
        }

        #endregion

        #region SciInheritanceList Members

        string  com.elrevia.tg.sci.SciInheritanceList.getText()
        {
            return AsSciInheritanceList.Text;
        }

        void com.elrevia.tg.sci.SciInheritanceList.setText(string text)
        {
            AsSciInheritanceList.Text = text;
        }

        bool com.elrevia.tg.sci.SciInheritanceList.canSetText(string text)
        {
            return AsSciInheritanceList.CanSetText(text);
        }

        #endregion

        #region SciContainer Members

        com.elrevia.tg.sci.SciObject com.elrevia.tg.sci.SciContainer.paste(com.elrevia.tg.sci.SciObject @object, com.elrevia.tg.sci.SciObject anchor, bool before)
        {
            return (com.elrevia.tg.sci.SciObject)(AsSciContainer.Paste((SciObject)@object, (SciObject)anchor, before));
        }

        bool com.elrevia.tg.sci.SciContainer.canPaste(com.elrevia.tg.sci.SciObject @object, com.elrevia.tg.sci.SciObject anchor, bool before)
        {
            return AsSciContainer.CanPaste((SciObject)@object, (SciObject)anchor, before);
        }

        /// <summary>
        /// Objects and inheritances() wrap the same sequence, so a container walk sees exactly the
        /// inheritances of the selected kind.
        /// </summary>
        SciObjectEnumeration com.elrevia.tg.sci.SciContainer.objects()
        {
            return new SciObjectEnumerationAdapter(AsSciContainer.Objects);
        }

        #endregion
    }
}
