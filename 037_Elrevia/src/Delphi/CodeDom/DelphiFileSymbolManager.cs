/*
 * Gives the IDE a CodeDom view of one Delphi source file and writes CodeDom edits and resource
 * directives back into it. Reads parse the file through a project symbol manager picked from the
 * module's owner projects. Writes open a virtual file, collect edits in a CodeUpdater and commit
 * them. Each commit, rename or modification event runs FileModified, which invalidates the file in
 * the symbol managers, bumps a version counter and drops the cached parse tree. GetDom stamps that
 * counter into the DOM, and WriteDom rejects a DOM whose stamp is no longer current.
 */
namespace Elrevia.Delphi.CodeDom
{
    using System;
    using System.CodeDom;
    using Elrevia.Studio.ToolsAPI;

    internal class DelphiFileSymbolManager : Elrevia.Studio.Languages.IFileSymbols, IOTACodeDomFile, IOTACodeDomProvider, IOTAResourceLocations
    {
        /// <summary>
        /// Set only by the module constructor and cleared by FileChanged when either object closes;
        /// GetModuleFilename prefers the editor's name, then the module's, then m_moduleFilename.
        /// </summary>
        private IOTAModule m_module;
        private IOTAEditor m_editor;
        private string m_moduleFilename;
        /// <summary>
        /// Incremented by every FileModified; GetDom stamps it into the DOM and WriteDom accepts
        /// only a DOM carrying the current value.
        /// </summary>
        private int m_pdomVersion;
        /// <summary>
        /// Filled by GetDom or GetLocations and reset to null by FileModified, so Count and GetItem
        /// see nothing new until GetLocations parses again.
        /// </summary>
        private UnitNode m_parseTree;
        /// <summary>
        /// Assigned on every path of GetProjectSymbolManager; OpenWritableFile reads its
        /// FileService, so it must be set before any write.
        /// </summary>
        private DelphiProjectSymbolManager m_symMgr;
        /// <summary>
        /// Non-null only between OpenWritableFile and CloseWritableFile.
        /// </summary>
        private IOTAVirtualFile m_currentVirtualFile;

        /// <summary>
        /// Only one Modified source is hooked: the source editor's when one is found, else the
        /// module's; FileChanged mirrors this choice when unhooking.
        /// </summary>
        public DelphiFileSymbolManager(IOTAModule module)
        {
            m_module = module;
            m_module.Closed += new EventHandler(this.FileChanged);
            m_module.Renamed += new EventHandler(this.FileRenamed);
            m_editor = DelphiDomHandler.GetSourceEditor(module);
            if (m_editor != null)
            {
                m_editor.Closed += new EventHandler(this.FileChanged);
                m_editor.Modified += new EventHandler(this.SourceEditorModified);
            }
            else
            {
                m_module.Modified += new EventHandler(this.SourceEditorModified);
            }
        }

        public DelphiFileSymbolManager(string filename)
        {
            m_moduleFilename = filename;
        }

        /// <summary>
        /// Prefers the owner that is the main project group's active project, else the first owner,
        /// and uses its DelphiProjectSymbolManager service. Example: a module owned by projects A
        /// and B with B active gets B's manager. With no module, owner, project group or service it
        /// falls back to a manager built with a null argument.
        /// </summary>
        private DelphiProjectSymbolManager GetProjectSymbolManager()
        {
            if ((m_module != null) && (m_module.OwnerModuleCount > 0))
            {
                IOTAModuleServices services = (IOTAModuleServices) ElreviaIDE.GetService(typeof(IOTAModuleServices));
                if (services != null)
                {
                    IOTAProject activeProject = null;
                    if (services.MainProjectGroup != null)
                    {
                        int num;
                        for (num = 0; num < m_module.OwnerModuleCount; num++)
                        {
                            IOTAProject ownerModule = (IOTAProject) m_module.GetOwnerModule(num);
                            if ((ownerModule != null) && (ownerModule == services.MainProjectGroup.ActiveProject))
                            {
                                activeProject = ownerModule;
                                break;
                            }
                        }
                        if (activeProject == null)
                        {
                            activeProject = (IOTAProject) m_module.GetOwnerModule(0);
                        }
                        DelphiProjectSymbolManager service = (DelphiProjectSymbolManager) activeProject.GetService(typeof(DelphiProjectSymbolManager));
                        if (service != null)
                        {
                            this.m_symMgr = service;
                            return this.m_symMgr;
                        }
                    }
                }
            }
            // An earlier manager is kept only when it reports itself temporary; one taken from a
            // project by a previous call is replaced here.
            if ((this.m_symMgr == null) || !this.m_symMgr.IsTemporaryManager())
            {
                this.m_symMgr = new DelphiProjectSymbolManager(null);
            }
            return this.m_symMgr;
        }

        private string GetModuleFilename()
        {
            if (m_editor != null)
            {
                return m_editor.FileName;
            }
            if (m_module != null)
            {
                return m_module.FileName;
            }
            return m_moduleFilename;
        }

        /// <summary>
        /// Unhooks every handler the constructor added on both objects, then drops them. Removing
        /// with a new delegate works because delegates with the same target and method compare
        /// equal.
        /// </summary>
        private void FileChanged(object sender, EventArgs e)
        {
            if (m_module != null)
            {
                m_module.Closed -= new EventHandler(this.FileChanged);
                m_module.Renamed -= new EventHandler(this.FileRenamed);
                if (m_editor == null)
                {
                    m_module.Modified -= new EventHandler(this.SourceEditorModified);
                }
                m_module = null;
            }
            if (m_editor != null)
            {
                m_editor.Closed -= new EventHandler(this.FileChanged);
                m_editor.Modified -= new EventHandler(this.SourceEditorModified);
                m_editor = null;
            }
        }

        /// <summary>
        /// Uses the name current at this moment, so after a rename the new name is invalidated;
        /// m_symMgr is skipped in the loop so it is not invalidated twice.
        /// </summary>
        private void FileModified()
        {
            int num;
            lock (DelphiDomHandler.LockResource)
            {
                string moduleFilename = this.GetModuleFilename();
                if (m_symMgr != null)
                {
                    m_symMgr.InvalidateFile(moduleFilename);
                }
                for (num = 0; (m_module != null) && (num < m_module.OwnerModuleCount); num++)
                {
                    IOTAProject ownerModule = (IOTAProject) m_module.GetOwnerModule(num);
                    DelphiProjectSymbolManager service = (DelphiProjectSymbolManager) ownerModule.GetService(typeof(DelphiProjectSymbolManager));
                    if ((service != null) && (this.m_symMgr != service))
                    {
                        service.InvalidateFile(moduleFilename);
                    }
                }
                this.m_pdomVersion++;
                this.m_parseTree = null;
            }
        }

        private void FileRenamed(object sender, EventArgs e)
        {
            FileModified();
        }

        private void SourceEditorModified(object sender, EventArgs e)
        {
            FileModified();
        }

        IOTACodeDomFile IOTACodeDomProvider.CodeDomFile
        {
            get
            {
                return this;
            }
        }

        /// <summary>
        /// Parses only when no tree is cached; Count and GetItem read this tree, so call it first
        /// and again after any write.
        /// </summary>
        void IOTAResourceLocations.GetLocations()
        {
            if (this.m_parseTree == null)
            {
                DelphiProjectSymbolManager projectSymbolManager = this.GetProjectSymbolManager();
                this.m_parseTree = projectSymbolManager.ParserGoal(this.GetModuleFilename());
            }
        }

        int IOTAResourceLocations.Count
        {
            get
            {
                if ((this.m_parseTree != null) && (this.m_parseTree.hz != null))
                {
                    return this.m_parseTree.hz.a();
                }
                return 0;
            }
        }

        IOTAResourceLoc IOTAResourceLocations.GetItem(int index)
        {
            // Requires a tree from GetLocations whose hz is non-null, as Count checks.
            return new ResourceLoc(this, (ResourceNode) this.m_parseTree.hz.a(index));
        }

        /// <summary>
        /// Writes a blank line and a {$R '...'} directive naming res, then commits, which drops the
        /// cached tree. Nothing happens when no tree is cached or its b is null.
        /// </summary>
        void IOTAResourceLocations.Add(string res)
        {
            if ((this.m_parseTree != null) && (this.m_parseTree.b != null))
            {
                int pos = this.m_parseTree.b.hm + 14;
                Elrevia.Studio.CodeUpdater codeUpdater = this.GetCodeUpdater();
                codeUpdater.Add(pos, "\r\n\r\n{$R '");
                codeUpdater.Add(pos, res);
                codeUpdater.Add(pos, "'}");
                this.CommitCodeUpdater(codeUpdater);
            }
        }

        /// <summary>
        /// Always reparses, ignoring the cache, and refreshes m_symMgr first; returns null when
        /// parsing yields no tree.
        /// </summary>
        public System.CodeDom.CodeObject GetDom()
        {
            lock (DelphiDomHandler.LockResource)
            {
                this.m_symMgr = this.GetProjectSymbolManager();
                this.m_parseTree = this.m_symMgr.ParserGoal(this.GetModuleFilename());
                if (this.m_parseTree != null)
                {
                    string[] assemblies = this.m_symMgr.GetAssemblies();
                    System.CodeDom.CodeObject obj2 = NodeConverter.ToCodeDom(this.m_parseTree, assemblies, this.m_symMgr);
                    if (obj2 != null)
                    {
                        obj2.UserData["domVersion"] = this.m_pdomVersion;
                    }
                    return obj2;
                }
                return null;
            }
        }

        /// <summary>
        /// Throws with the strCantGetWriterForFile message when the file service returns no file.
        /// </summary>
        private IOTAVirtualFile OpenWritableFile()
        {
            string moduleFilename = this.GetModuleFilename();
            this.m_currentVirtualFile = this.m_symMgr.FileService.OpenFile(moduleFilename);
            if (this.m_currentVirtualFile == null)
            {
                throw new Exception(string.Format(GlobalResources.GetString("strCantGetWriterForFile"), moduleFilename));
            }
            return this.m_currentVirtualFile;
        }

        private void CloseWritableFile()
        {
            if (this.m_currentVirtualFile != null)
            {
                this.m_currentVirtualFile.Close();
                this.m_currentVirtualFile = null;
            }
        }

        /// <summary>
        /// Opening here gives CommitCodeUpdater its target, so every updater from this method must
        /// go to CommitCodeUpdater to close the file.
        /// </summary>
        protected Elrevia.Studio.CodeUpdater GetCodeUpdater()
        {
            this.OpenWritableFile();
            return new Elrevia.Studio.CodeUpdater(0);
        }

        /// <summary>
        /// The commit itself bumps the version, so a DOM read before this write can no longer be
        /// written back.
        /// </summary>
        protected void CommitCodeUpdater(Elrevia.Studio.CodeUpdater codeUpdater)
        {
            codeUpdater.Commit(this.m_currentVirtualFile.GetWriter());
            this.CloseWritableFile();
            this.FileModified();
        }

        /// <summary>
        /// A DOM without a stamp counts as current. Example: GetDom at version 3, WriteDom commits
        /// and the version becomes 4, so writing the same DOM again throws strWritingOutDateDom; a
        /// non-CompileUnit throws the same message.
        /// </summary>
        public bool WriteDom(System.CodeDom.CodeObject codeDom, IOTACodeDomGeneratorOptions generatorOptions)
        {
            lock (DelphiDomHandler.LockResource)
            {
                int num;
                if (codeDom.UserData["domVersion"] != null)
                {
                    num = (int) codeDom.UserData["domVersion"];
                }
                else
                {
                    num = this.m_pdomVersion;
                    if (this.m_symMgr == null)
                    {
                        this.m_symMgr = this.GetProjectSymbolManager();
                    }
                }
                if (num == this.m_pdomVersion)
                {
                    if ((generatorOptions == null) && (m_module != null))
                    {
                        IOTADotNetModule service = (IOTADotNetModule)m_module.GetService(typeof(IOTADotNetModule));
                        if (service != null)
                        {
                            generatorOptions = service.CodeGeneratorOptions;
                        }
                    }
                    System.CodeDom.CodeCompileUnit unit = codeDom as System.CodeDom.CodeCompileUnit;
                    if (unit != null)
                    {
                        DomUpdater updater = null;
                        Elrevia.Studio.CodeUpdater codeUpdater = this.GetCodeUpdater();
                        try
                        {
                            updater = new DomUpdater(codeUpdater, generatorOptions, this.m_symMgr);
                            updater.Perform(unit);
                        }
                        finally
                        {
                            // Runs even when Perform throws, so the file is closed and the version
                            // bumped either way.
                            CommitCodeUpdater(codeUpdater);
                        }
                        // NodeFixup works on the just-committed file, reopened here and closed by
                        // the finally.
                        if (updater.LanguageFixupsRequired)
                        {
                            this.OpenWritableFile();
                            try
                            {
                                new NodeFixup(this.m_currentVirtualFile, this.m_symMgr, this.GetModuleFilename());
                                return true;
                            }
                            finally
                            {
                                this.CloseWritableFile();
                            }
                        }
                        return true;
                    }
                    throw new Exception(GlobalResources.GetString("strWritingOutDateDom"));
                }
                throw new Exception(GlobalResources.GetString("strWritingOutDateDom"));
            }
        }

        IOTACodeDomFile Elrevia.Studio.Languages.IFileSymbols.GetCodeDomFile()
        {
            return this;
        }

        /// <summary>
        /// GetInsite, GetRegions, GetModuleInfo and GetComments return null; the project symbol
        /// manager itself serves as the error list.
        /// </summary>
        Elrevia.Studio.Languages.IInsite Elrevia.Studio.Languages.IFileSymbols.GetInsite()
        {
            return null;
        }

        Elrevia.Studio.Languages.IRegions Elrevia.Studio.Languages.IFileSymbols.GetRegions()
        {
            lock (DelphiDomHandler.LockResource)
            {
                return null;
            }
        }

        Elrevia.Studio.Languages.IErrors Elrevia.Studio.Languages.IFileSymbols.GetErrors()
        {
            lock (DelphiDomHandler.LockResource)
            {
                if (this.m_symMgr == null)
                {
                    this.m_symMgr = this.GetProjectSymbolManager();
                }
                return this.m_symMgr;
            }
        }

        Elrevia.Studio.Languages.IModuleInfo Elrevia.Studio.Languages.IFileSymbols.GetModuleInfo()
        {
            return null;
        }

        Elrevia.Studio.Languages.IComments Elrevia.Studio.Languages.IFileSymbols.GetComments()
        {
            return null;
        }

        /// <summary>
        /// Edit handle for one directive node; renaming and Delete both rewrite the span from hm to
        /// c.
        /// </summary>
        private class ResourceLoc : IOTAResourceLoc
        {
            private string m_newFilename;
            private ResourceNode m_node;
            private DelphiFileSymbolManager m_owner;

            public ResourceLoc(DelphiFileSymbolManager handler, ResourceNode node)
            {
                m_owner = handler;
                m_node = node;
            }

            public string Filename
            {
                get
                {
                    if (m_newFilename == null)
                    {
                        return m_node.fileName;
                    }
                    return m_newFilename;
                }
                set
                {
                    // Replaces the span with the quoted value and moves c to match: with hm 100
                    // and value "app.res", c becomes 100 + 7 + 2 = 109, so a later Delete or
                    // rename covers the new text.
                    if (Filename != value)
                    {
                        m_newFilename = value;
                        Elrevia.Studio.CodeUpdater codeUpdater = m_owner.GetCodeUpdater();
                        codeUpdater.Delete(m_node.hm, m_node.c - m_node.hm);
                        codeUpdater.Add(m_node.hm, "'");
                        codeUpdater.Add(m_node.hm, value);
                        codeUpdater.Add(m_node.hm, "'");
                        m_owner.CommitCodeUpdater(codeUpdater);
                        m_node.c = m_node.hm + value.Length + 2;
                    }
                }
            }

            public void Delete()
            {
                Elrevia.Studio.CodeUpdater codeUpdater = m_owner.GetCodeUpdater();
                codeUpdater.Delete(m_node.hm, m_node.c - m_node.hm);
                m_owner.CommitCodeUpdater(codeUpdater);
            }
        }
    }
}
