/*
 * Records the IDs of reference collections cached at Capture time, then unloads cached collections
 * whose IDs were not recorded. Restore and Release run their work as processor commands: OnRestore
 * checks every cached collection and clears the IDs, while OnRelease checks only the given
 * element.
 */
namespace Elrevia.Together.Model3.Elements {
    using Elrevia.Together.InternalAPI.Util;
    using Elrevia.Together.OpenAPI3.Commands;
    using Elrevia.Together.OpenAPI3.Model.Elements;

    internal class ModelImage
    {
        // Methods

        internal void Capture() {
            RememberCachedCollections();
        }


        internal void Restore()
        {
            CommandProcessorAccess.CommandProcessor.ExecuteCommand(new Command(new CommandHandler(this.OnRestore)));
        }


        /// <summary>
        /// Without a prior Capture the ID set is empty, so every cached collection is unloaded.
        /// </summary>
        private void OnRestore(object[] e) {
            UnloadNewCollections();
        }


        internal void Release(Element e) {
            CommandProcessorAccess.CommandProcessor.ExecuteCommand(new Command(new CommandHandler(this.OnRelease), new object[] { e }));
        }


        private void OnRelease(object[] e) {
            // Elements that are not ReferenceCollections are ignored.
            Element element = e[0] as Element;
            if (element is ReferenceCollection) {
                UnloadIfNew(element as ReferenceCollection);
            }
        }


        private void RememberCachedCollections() {
            foreach (ReferenceCollection collection in ModelAccess.getInstance().GetCachedReferenceCollections()) {
                this.loadedIds.Add(((Element)collection).getUniqueName().getID());
            }
        }


        private void UnloadNewCollections() {
            foreach (ReferenceCollection collection in ModelAccess.getInstance().GetCachedReferenceCollections()) {
                UnloadIfNew(collection);
            }
            // After clearing, a second Restore without a new Capture treats every cached
            // collection as new.
            this.loadedIds.Clear();
        }


        private void UnloadIfNew(ReferenceCollection e) {
            if (!this.loadedIds.Contains(((Element)e).getUniqueName().getID())) {
                e.Unload();
            }
        }


        // Fields

        private Hashset loadedIds = new Hashset();
    }
}
