/*
 * Satisfies the tag-list and container interfaces for a library element without holding any tags.
 * Each data member first passes ImplState.NotImplemented and an ImplAction to
 * ContractChecks.HandleImplState. It then returns the value that action names: null for text, tag
 * and tag value; the shared empty enumerable for tag lists and contained objects; nothing for
 * SetTagValue. Both Can checks return false.
 */
namespace Elrevia.SCI.VS.LIB {
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using java.io;
    using java.util;

    using Elrevia.SCI;
    using System.Runtime.CompilerServices;
    using Type=System.Type;
    using IEnumerable = System.Collections.IEnumerable;


    public partial class ClsTagListLib : SciTagList, SciContainer {
        string SciTagList.Text {
            get {
                ContractChecks.HandleImplState(
                    ImplState.NotImplemented, ImplAction.ReturnNull);
                return null;
            }
        }
        IEnumerable SciTagList.Tags() {
            ContractChecks.HandleImplState(
                ImplState.NotImplemented, ImplAction.ReturnEmptyStubEnumerable);
            // Both overloads return StubEmptyEnumerable.GetInstance, so filtering by name gives
            // the same empty result.
            return StubEmptyEnumerable.GetInstance;
        }

        IEnumerable SciTagList.Tags(string name) {
            ContractChecks.HandleImplState(
                ImplState.NotImplemented, ImplAction.ReturnEmptyStubEnumerable);
            return StubEmptyEnumerable.GetInstance;
        }

        SciTag SciTagList.GetTag(string name) {
            ContractChecks.HandleImplState(
                ImplState.NotImplemented, ImplAction.ReturnNull);
            return null;
        }

        string SciTagList.GetTagValue(string name) {
            ContractChecks.HandleImplState(
                ImplState.NotImplemented, ImplAction.ReturnNull);
            return null;
        }

        void SciTagList.SetTagValue(string name, string value) {
            ContractChecks.HandleImplState(
                ImplState.NotImplemented, ImplAction.DoNothing);
        }

        bool SciTagList.CanSetTagValue(string name, string value) {
            return false;
        }


        IEnumerable SciContainer.Objects {
            get {
                ContractChecks.HandleImplState(
                    ImplState.NotImplemented, ImplAction.ReturnEmptyStubEnumerable);
                return StubEmptyEnumerable.GetInstance;
            }
        }

        SciObject SciContainer.Paste(SciObject obj, SciObject anchor, 
            bool before) {
            // CanPaste returns false, so Paste returns null here before the HandleImplState call
            // below.
            if (!this.AsSciContainer().CanPaste(obj, anchor, before)) return null;
            ContractChecks.HandleImplState(
                ImplState.NotImplemented, ImplAction.ReturnNull);
            return null;
        }

        bool SciContainer.CanPaste(SciObject obj, SciObject anchor, bool before) {
            return false;
        }
        /// <summary>
        /// Explicit interface members can only be called through the interface type; these helpers
        /// give that view of this, and the getter-style forwarding methods rely on them.
        /// </summary>
        [SpecialName]
        private SciTagList AsSciTagList() {
            return this;
        }
        [SpecialName]
        private SciContainer AsSciContainer() {
            return this;
        }

    }
}
