/*
 * A parameter list view over an instantiated element. The owner is cast to ParameterContainer on
 * every read, and both Parameters and Objects return its GetParameters, so for
 * InstantiationChildMethod they yield the cached parameter wrappers. The list cannot be edited:
 * CanSetText and CanPaste return false, while Text and Paste throw. The com.elrevia.tg.sci members
 * cast and forward, wrapping the sequences in enumeration adapters.
 */
using System;
using System.Collections;

using Elrevia.SCI;

namespace Elrevia.SCI.Impl.Common.Instantiations {
    internal class ParameterList : SciParameterList, com.elrevia.tg.sci.SciContainer, com.elrevia.tg.sci.SciParameterList {
        /// <summary>
        /// Must implement ParameterContainer. Because the cast happens only on read, a wrong owner
        /// fails at the first read, not at construction.
        /// </summary>
        private SciElement owner;

        internal ParameterList(SciElement owner_) {
            owner = owner_;
        }

        #region SciParameterList Members

        /// <summary>
        /// Asks the owner again on each read rather than holding a copy.
        /// </summary>
        System.Collections.IEnumerable SciParameterList.Parameters {
            get {
                return ((ParameterContainer)owner).GetParameters();
            }
        }

        string SciParameterList.Text {
            get {
                throw new Exception("The method or operation is not implemented.");
            }
            set {
                throw new Exception("The method or operation is not implemented.");
            }
        }

        bool SciParameterList.CanSetText(string text) {
            return false;
        }

        #endregion

        #region SciContainer Members


        /// <summary>
        /// Returns the same sequence as Parameters, so the container's objects are exactly the
        /// parameters.
        /// </summary>
        System.Collections.IEnumerable SciContainer.Objects {
            get {
                return ((ParameterContainer)owner).GetParameters();
            }
        }

        SciObject SciContainer.Paste(SciObject obj, SciObject anchor, bool before) {
            throw new Exception("The method or operation is not implemented.");
        }

        bool SciContainer.CanPaste(SciObject obj, SciObject anchor, bool before) {
            return false;
        }

        private SciContainer AsSciContainer { get { return this; } }
        private SciParameterList AsSciParameterList { get { return this; } }

        /// <summary>
        /// Each call wraps a fresh Parameters sequence in an enumeration adapter.
        /// </summary>
        com.elrevia.tg.sci.enums.SciParameterEnumeration com.elrevia.tg.sci.SciParameterList.parameters() {
            return new Impl.JSciEnum.SciParameterEnumerationAdapter(AsSciParameterList.Parameters);
        }

        string com.elrevia.tg.sci.SciParameterList.getText() {
            return AsSciParameterList.Text;
        }

        void com.elrevia.tg.sci.SciParameterList.setText(string text) {
            AsSciParameterList.Text = text;
        }

        bool com.elrevia.tg.sci.SciParameterList.canSetText(string text) {
            return AsSciParameterList.CanSetText(text);
        }

        com.elrevia.tg.sci.SciObject com.elrevia.tg.sci.SciContainer.paste(com.elrevia.tg.sci.SciObject obj, com.elrevia.tg.sci.SciObject anchor, bool before) {
            return (com.elrevia.tg.sci.SciObject) AsSciContainer.Paste((SciObject) obj, (SciObject) anchor, before);
        }

        bool com.elrevia.tg.sci.SciContainer.canPaste(com.elrevia.tg.sci.SciObject obj, com.elrevia.tg.sci.SciObject anchor, bool before) {
            return AsSciContainer.CanPaste((SciObject) obj, (SciObject) anchor, before);
        }

        /// <summary>
        /// Each call wraps a fresh Objects sequence, which is the parameter wrappers, in an
        /// enumeration adapter.
        /// </summary>
        com.elrevia.tg.sci.enums.SciObjectEnumeration com.elrevia.tg.sci.SciContainer.objects() {
            return new Impl.JSciEnum.SciObjectEnumerationAdapter(AsSciContainer.Objects);
        }
        #endregion
    }
}
