/*
 * Holds an ordered list of Change objects together with the one Changer and NodesKeeper they all
 * share, and drives them through three passes: building preview nodes, handing their affected
 * files to the changer, and performing them. Each pass walks the list in the order the changes
 * were added and passes every change the same changer and vault. Null changes are dropped when
 * added, so no pass ever sees a null entry.
 */
namespace com.elrevia.refactoring.plugins.changes
{
    using System.Collections;
    using System.Collections.Generic;
    using com.elrevia.refactoring.plugins.changer;
    using com.elrevia.refactoring.plugins.util.preview;
    using com.elrevia.tg.sci;

    public class ChangesList
    {
        private IList<Change> changes; // of Change
        private Changer changer;
        private NodesKeeper vault;

        public ChangesList(Changer changer, NodesKeeper vault)
            : base()
        {

            this.changes = new List<Change>(); // of Change
            this.changer = changer;
            this.vault = vault;
        }

        public virtual void clear()
        {
            changes.Clear();
        }

        public virtual int size()
        {
            return changes.Count;
        }

        public virtual void add(Change change)
        {
            // A null change is ignored silently, so size() counts only the changes actually
            // stored.
            if (null != change)
                changes.Add(change);
        }

        public virtual Change get(int i)
        {
            return (Change)changes[i];
        }

        // ------------ Behaviour ---------------
        /**
         * Performs change on the given source.
         */
        public virtual void perform()
        {
            // Changes run strictly in insertion order, and size() is read again on every pass of
            // the loop.
            for (int i = 0; i < size(); ++i)
            {
                get(i).perform(changer, vault);
            }
        }

        /**
         * Just creates preview nodes for changes
         */
        public virtual void createPreviewNodes(PreviewTreeBuilder builder)
        {
            for (int i = 0; i < size(); ++i)
            {
                get(i).createPreviewNode(builder, vault);
            }
        }

        public virtual void addAffectedFiles()
        {
            for (int i = 0; i < size(); i++)
            {
                // Files are not merged across changes: a file named by several changes is handed
                // to the changer once per change.
                SciFile[] files = get(i).getAffectedFiles();
                for (int j = 0; j < files.Length; j++)
                {
                    changer.addAffectedFile(files[j]);
                }
            }
        }
    }
}
