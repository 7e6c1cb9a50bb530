/*
 * Generic base for a model object whose declaration may be spread over several parts of type
 * PartType, all belonging to one owner of type OwnerType. SciObject queries are answered by
 * delegation: language and project come from the owner, while file, positions and text come from
 * the part when there is exactly one. Copy, CanDelete and Delete are overridable hooks that
 * default to doing nothing, and Cut and CanCut are built from them. The second interface family,
 * with lower-camel-case method names, is implemented by viewing this as SciObject and forwarding
 * each call, casting arguments and results across.
 */
using System;
using System.Collections.Generic;

namespace Elrevia.SCI.Impl.Common.NonSource {
    public class SplitableObject<PartType,OwnerType>: SciObject
       , com.elrevia.tg.sci.SciObject where PartType:SciObject where OwnerType:SciObject
    {
        /// <summary>
        /// Created on first access to UserData and reused afterwards, so both interface families
        /// share the same property store.
        /// </summary>
        private UserData userData;
        protected readonly OwnerType owner;

        /// <summary>
        /// Parts in the order AddPart received them; subclasses rely on parts[0] as the
        /// representative part.
        /// </summary>
        internal readonly List<PartType> parts = new List<PartType>();

        protected SplitableObject(OwnerType owner_) {
            owner = owner_;
        }

        /// <summary>
        /// Returning null makes CanCut false and makes Cut return null after calling Delete.
        /// </summary>
        protected virtual SciObject Copy() { return null; }

        protected virtual bool CanDelete() { return false; }

        protected virtual void Delete() { }

        public void AddPart(PartType part) {
            parts.Add(part);
        }

        /// <summary>
        /// Returns a fresh list, so callers cannot add to or remove from parts through it.
        /// </summary>
        public List<PartType> Parts {
            get {
                List<PartType> l = new List<PartType>();
                l.AddRange(parts);
                return l;
            }
        }

        string SciObject.Language {
            get { return owner.Language; }
        }

        SciProject SciObject.Project {
            get { return owner.Project; }
        }

        SciFile SciObject.ContainingFile {
            get {
                // Needs exactly one part; both zero and several parts throw.
                if (parts.Count == 1) {
                    return parts[0].ContainingFile;
                } else {
                    throw new Exception("Class is not single parted.");
                }
            }
        }

        SciScope SciObject.ContainingScope {
            // Always taken from the first part; with no parts, parts[0] throws
            // ArgumentOutOfRangeException.
            get { return parts[0].ContainingScope; }
        }

        SciTextPositions SciObject.Positions {
            get { 
                // With zero or several parts a new, empty SciTextPositions is returned instead of
                // throwing.
                if (parts.Count == 1) {
                    return parts[0].Positions;
                } else {
                    // sanity guess
                    return new SciTextPositions();
                }
            }
        }

        string SciObject.GetText() {
            if (parts.Count == 1) {
                return parts[0].GetText();
            }
            return null;
        }

        bool SciObject.ReadOnly {
            get { 
                throw new Exception("The method or operation is not implemented."); 
            }
        }

        SciUserData SciObject.UserData {
            get {
                if (userData == null) {
                    userData = new UserData();
                }
                return userData;
            }
        }

        SciObject SciObject.Copy() {
            return Copy();
        }

        SciObject SciObject.Cut() {
            // The copy is taken before Delete so it reflects the object as it was.
            SciObject result = Copy();
            Delete();
            return result;
        }

        bool SciObject.CanCut() {
            // Cutting needs both a non-null copy and permission to delete.
            return Copy() != null && CanDelete();
        }

        void SciObject.Delete() {
            Delete();
        }

        bool SciObject.CanDelete() {
            return CanDelete();
        }

        SciObject SciObject.Replace(SciObject newObj) {
            throw new Exception("The method or operation is not implemented.");
        }

        bool SciObject.CanReplace(SciObject newObj) {
            return false;
        }

        #region impl JSci interface SciObject

        /// <summary>
        /// Explicit interface members are reachable only through an interface-typed reference; this
        /// property supplies that view for the forwarding methods below.
        /// </summary>
        private SciObject AsSciObject {
            get { return this; }
        }

        bool com.elrevia.tg.sci.SciObject.isReadOnly() {
            return AsSciObject.ReadOnly;
        }

        com.elrevia.tg.sci.SciProject com.elrevia.tg.sci.SciObject.getProject() {
            return (com.elrevia.tg.sci.SciProject)AsSciObject.Project;
        }

        com.elrevia.tg.sci.SciFile com.elrevia.tg.sci.SciObject.getContainingFile() {
            return (com.elrevia.tg.sci.SciFile)AsSciObject.ContainingFile;
        }

        object com.elrevia.tg.sci.SciObject.getUserProperty(object key) {
            return AsSciObject.UserData[key];
        }

        com.elrevia.tg.sci.SciObject com.elrevia.tg.sci.SciObject.replace(com.elrevia.tg.sci.SciObject newObject) {
            return (com.elrevia.tg.sci.SciObject)AsSciObject.Replace((SciObject)newObject);
        }

        com.elrevia.tg.sci.SciScope com.elrevia.tg.sci.SciObject.getContainingScope() {
            return (com.elrevia.tg.sci.SciScope)AsSciObject.ContainingScope;
        }

        bool com.elrevia.tg.sci.SciObject.canDelete() {
            return AsSciObject.CanDelete();
        }

        void com.elrevia.tg.sci.SciObject.delete() {
            AsSciObject.Delete();
        }

        void com.elrevia.tg.sci.SciObject.setUserProperty(object key, object value) {
            AsSciObject.UserData[key] = value;
        }

        bool com.elrevia.tg.sci.SciObject.canReplace(com.elrevia.tg.sci.SciObject newObject) {
            return AsSciObject.CanReplace((SciObject)newObject);
        }

        com.elrevia.tg.sci.SciObject com.elrevia.tg.sci.SciObject.copy() {
            return (com.elrevia.tg.sci.SciObject)AsSciObject.Copy();
        }

        bool com.elrevia.tg.sci.SciObject.canCut() {
            return AsSciObject.CanCut();
        }

        com.elrevia.tg.sci.SciTextPositions com.elrevia.tg.sci.SciObject.getPositions() {
            // The positions are wrapped in a JTextPositions adapter rather than cast.
            return new Impl.JTextPositions(AsSciObject.Positions);
        }

        com.elrevia.tg.sci.SciObject com.elrevia.tg.sci.SciObject.cut() {
            return (com.elrevia.tg.sci.SciObject)AsSciObject.Cut();
        }

        string com.elrevia.tg.sci.SciObject.getText() {
            return AsSciObject.GetText();
        }

        string com.elrevia.tg.sci.SciObject.getLanguage() {
            return AsSciObject.Language;
        }

        #endregion

    }
}
