/*
 * Tracks which model elements a delta created, changed or deleted, and keeps each element twice:
 * once as an object, which decides how a later registration is reconciled, and once as a uin
 * string, which callers read through the three getters. Each register method also reports the
 * element's file to FileRegistry's file changes and marks the owning FileStorage dirty. init
 * resets all sets and unblocks both kinds of registration. begin and end keep a nesting counter
 * that isActive reads. stripIDSModelReferences later rewrites reference uins in the string sets so
 * that they carry the origin element's uin.
 */
using System;
using System.Collections;
using Elrevia.Together.InternalAPI.Util;
using Elrevia.Together.DesignModel.DSModel.Impl.virtualfile;

namespace Elrevia.Together.DesignModel.DSModel.Impl
{
    /// <summary>
    /// Description of DSDeltaImpl.
    /// </summary>
    internal class DSDeltaImpl : IDSDelta
    {
        //finegrained register control:
        private bool blockDSElementRegister = false;
        /// <summary>
        /// Checked only by registerChanged; registerCreated and registerDeleted report files
        /// whether or not this flag is set.
        /// </summary>
        private bool blockFileRegister = false;

        /// <summary>
        /// Object sets, used only to decide how a new registration combines with earlier ones in
        /// this delta; they are never exposed.
        /// </summary>
        private Hashset created = new Hashset();
        private Hashset changed = new Hashset();
        private Hashset deleted = new Hashset();
        /// <summary>
        /// Uin strings built by getBlindUin, kept in step with the object sets above and returned
        /// by the getters.
        /// </summary>
        private Hashset createdelements = new Hashset();
        private Hashset changedelements = new Hashset();
        private Hashset deletedelements = new Hashset();

        internal DSDeltaImpl()
        {
        }

        /// <summary>
        /// Returns the set itself, so registrations made later in the delta show through the
        /// returned enumerable.
        /// </summary>
        public System.Collections.IEnumerable getCreatedElements()
        {
            return createdelements;
        }
        public System.Collections.IEnumerable getChangedElements()
        {
            return changedelements;
        }
        public System.Collections.IEnumerable getDeletedElements()
        {
            return deletedelements;
        }

        /// <summary>
        /// Empties all six sets and lifts both blocks, so a delta can be reused from a clean state.
        /// </summary>
        internal void init()
        {
            //init
            created.Clear();
            changed.Clear();
            deleted.Clear();
            createdelements.Clear();
            changedelements.Clear();
            deletedelements.Clear();
            //enable DSElement register:
            blockDSElementRegister = false;
            //enable file register:
            blockFileRegister = false;
        }

        /// <summary>
        /// Nesting depth of begin/end pairs; the delta counts as active while this is above zero.
        /// </summary>
        private int openCount = 0;

        /// <summary>
        /// opens the delta; begin/end pairs nest, and the delta is active until the outermost end.
        /// </summary>
        internal void begin()
        {
            openCount++;
        }

        internal void end()
        {
            // An unmatched end leaves the counter at zero instead of letting it go negative, so
            // isActive stays false.
            if (openCount > 0)
                openCount--;
        }

        internal bool isActive()
        {
            return openCount > 0;
        }

        /// <summary>
        /// Blocks only the created/changed/deleted bookkeeping; file reporting and storage dirtying
        /// in the register methods go on.
        /// </summary>
        internal void suspendDSElementRegister()
        {
            blockDSElementRegister = true;
        }

        internal void resumeDSElementRegister()
        {
            blockDSElementRegister = false;
        }

        internal bool isDSElementRegisterBlocked()
        {
            return blockDSElementRegister;
        }

        internal void suspendFileRegister()
        {
            blockFileRegister = true;
        }

        internal void resumeFileRegister()
        {
            blockFileRegister = false;
        }

        internal bool isFileRegisterBlocked()
        {
            return blockFileRegister;
        }

        /// <summary>
        /// defines create behavior
        /// </summary>
        /// <param name="dsElement"></param>
        public void registerCreated(IDSElement dsElement)
        {
            // When blocked, the element sets are left untouched, but the file and storage steps
            // below still run.
            if (!isDSElementRegisterBlocked())
            {
                String uin = getBlindUin(dsElement);

                // A delete followed by a create in the same delta nets to a change: for example,
                // element E deleted and then re-created moves from deleted to changed, in both the
                // object set and the uin set.
                if (deleted.Contains(dsElement))
                {
                    deleted.Remove(dsElement);
                    changed.Add(dsElement);
                    deletedelements.Remove(uin);
                    changedelements.Add(uin);
                }
                else
                {
                    // Otherwise any change record is dropped, because a created entry already
                    // covers it.
                    changed.Remove(dsElement);
                    created.Add(dsElement);
                    changedelements.Remove(uin);
                    createdelements.Add(uin);
                }

            }

            FileProxy fp = DSModelImpl.getInstance().GetFileProxy(dsElement);
            // Storage elements are new files; any other element is new content inside an existing
            // file, so its file counts as modified.
            if (dsElement is IDSStorage)
            {
                FileRegistry.Instance.getFileChanges().registerNewFile(fp);
                if (dsElement is DSDiagram)
                {
                    String pn = ((DSDiagram)dsElement).FileNameCache;
                    // A diagram also registers its config file as new, but only when its file name
                    // is cached; with no cached name, no config file is registered.
                    if (pn != null)
                    {
                        String p = Elrevia.Together.OpenAPI3.Config.TogetherConfigManagerAccess.Instance.GetConfigFileForDiagramFile(pn);
                        FileProxy fpc = FileRegistry.Instance.getFileProxy(p);

                        FileRegistry.Instance.getFileChanges().registerNewFile(fpc);
                    }
                }
            }
            else
            {
                FileRegistry.Instance.getFileChanges().registerModifiedFile(fp);
            }

            FileStorage storage = (FileStorage)DSUtils.getStorage(dsElement);
            // The storage is marked dirty only when it is a different object from the element
            // being created.
            if (storage != null && storage != dsElement)
            { //handle storage
                storage.setDirty(true, false);
            }
        }

        public void registerChanged(IDSElement dsElement, bool onlyFile)
        {
            // An element already created or deleted in this delta keeps that state, and onlyFile
            // skips the element sets entirely, so in those cases only files and storage are
            // updated.
            if (!isDSElementRegisterBlocked() && !created.Contains(dsElement) && !deleted.Contains(dsElement) && !onlyFile)
            {
                String uin = getBlindUin(dsElement);

                // While files are being loaded, a link with no parent is recorded as both
                // created and deleted instead of changed.
                if (dsElement.IsLink && ((IDSDiagramElement)dsElement).Parent == null && DSModelImpl.Instance.LoadingFlag)
                {
                    // Recording the link in both sets means getCreatedElements and
                    // getDeletedElements each list its uin.
                    created.Add(dsElement);
                    deleted.Add(dsElement);

                    createdelements.Add(uin);
                    deletedelements.Add(uin);
                }
                else
                {
                    changed.Add(dsElement);
                    changedelements.Add(uin);
                }
            }

            FileProxy fp;
            // This is the only register method that honours the file block.
            if (!isFileRegisterBlocked())
            {
                fp = DSModelImpl.getInstance().GetFileProxy(dsElement);
                // Diagrams and other elements alike are reported as modified files.
                if (dsElement is IDSDiagram)
                {
                    FileRegistry.Instance.getFileChanges().registerModifiedFile(fp);
                }
                else
                {
                    FileRegistry.Instance.getFileChanges().registerModifiedFile(fp);
                }
            }

            // Unlike registerCreated, the storage is dirtied here even when it is the element
            // itself.
            FileStorage storage = (FileStorage)DSUtils.getStorage(dsElement);
            if (storage != null)
            { //handle storage
                storage.setDirty(true, false);
            }
        }

        public void registerDeleted(IDSElement dsElement, bool ignoreFile)
        {
            if (!isDSElementRegisterBlocked())
            {

                String uin = getBlindUin(dsElement);

                // Any change record is dropped first, because a deletion supersedes it.
                changed.Remove(dsElement);
                changedelements.Remove(uin);

                // Create followed by delete cancels out: for example, element E created and then
                // deleted leaves no entry in any set.
                if (created.Contains(dsElement))
                {
                    created.Remove(dsElement);
                    createdelements.Remove(uin);
                }
                else
                {
                    deleted.Add(dsElement);
                    deletedelements.Add(uin);
                }
            }

            // With ignoreFile true, only the element sets and the storage are updated.
            if (ignoreFile == false)
            {
                FileProxy fp = DSModelImpl.getInstance().GetFileProxy(dsElement);
                // A deleted diagram removes its file, plus its config file when a file name is
                // cached; for any other element, its containing file is reported as modified.
                if (dsElement is IDSDiagram)
                {
                    FileRegistry.Instance.getFileChanges().registerDeletedFile(fp);

                    if (dsElement is IDSDiagram)
                    {
                        String pn = ((DSDiagram)dsElement).FileNameCache;
                        if (pn != null)
                        {
                            String p = Elrevia.Together.OpenAPI3.Config.TogetherConfigManagerAccess.Instance.GetConfigFileForDiagramFile(pn);
                            FileProxy fpc = FileRegistry.Instance.getFileProxy(p);

                            FileRegistry.Instance.getFileChanges().registerDeletedFile(fpc);
                        }
                    }

                }
                else
                {
                    FileRegistry.Instance.getFileChanges().registerModifiedFile(fp);
                }

            }
            // The storage is dirtied even when the element sets were skipped because registration
            // was blocked.
            FileStorage storage = (FileStorage)DSUtils.getStorage(dsElement);
            if (storage != null)
            { //handle storage
                storage.setDirty(true, false);
            }
        }

        /// <summary>
        /// Builds the uin stored in the string sets. A reference combines its own Uid with its
        /// OriginUid. Any other element combines its uin with its parent's uin, or uses its own uin
        /// alone when it has no parent.
        /// </summary>
        private String getBlindUin(IDSElement dsElement)
        {
            String uin;
            if (dsElement.IsReference) {
                String originUin = dsElement.OriginUid;
                uin = Elrevia.Together.InternalAPI.Util.Persistence.UniqueNameUtil.encodeReferenceUin(dsElement.Uid, originUin);
            } else {
                String ownUin = DSUtils.UinHelper.getUin(dsElement);
                String parentUin = null;
                if (dsElement.Parent != null) {
                    parentUin = DSUtils.UinHelper.getUin(dsElement.Parent);
                    uin = Elrevia.Together.InternalAPI.Util.Persistence.UniqueNameUtil.encodeParentUin(ownUin, parentUin);
                } else {
                    uin = ownUin;
                }
            }
            return uin;
        }


        /// <summary>
        /// Rebuilds each uin set from the rewritten strings, leaving the object sets untouched.
        /// </summary>
        internal void stripIDSModelReferences() {
            System.Collections.ArrayList c = new System.Collections.ArrayList();
            System.Collections.ArrayList d = new System.Collections.ArrayList();
            System.Collections.ArrayList e = new System.Collections.ArrayList();
            // Rewritten values are collected into separate lists first, because a set cannot be
            // changed while it is being enumerated.
            stripModelFromUins(createdelements, c);
            stripModelFromUins(deletedelements, d);
            stripModelFromUins(changedelements, e);
            createdelements.Clear();
            createdelements.AddRange((System.Collections.ICollection)c);
            deletedelements.Clear();
            deletedelements.AddRange((System.Collections.ICollection)d);
            changedelements.Clear();
            changedelements.AddRange((System.Collections.ICollection)e);
        }

        private void stripModelFromUins(System.Collections.ICollection oldUins, System.Collections.IList outUins) {
            IDSModel m = DesignModelAccess.Model;
            foreach (String uinWithUid in oldUins) {
                String uid;
                // Splits an encoded reference uin into its bare uin and the origin uid; a uin that
                // is not a reference gives a null or empty uid.
                String bareuin = Elrevia.Together.InternalAPI.Util.Persistence.UniqueNameUtil.decodeReferenceUin(uinWithUid, out uid);
                String newUin = uinWithUid;
                // Entries without an origin uid are copied unchanged.
                if (uid != null && uid.Length > 0) {
                    String absoluteUinToStay = uid;
                    IDSElement originElement = m.FindByUid(uid);
                    // If the origin element can no longer be found in the model, the raw uid stays
                    // as the origin part.
                    if (originElement != null) {
                        absoluteUinToStay = DSUtils.UinHelper.getUin(originElement);
                    }
                    newUin = Elrevia.Together.InternalAPI.Util.Persistence.UniqueNameUtil.encodeReferenceUin(bareuin, absoluteUinToStay);
                }
                outUins.Add(newUin);
            }
        }
    }
}
