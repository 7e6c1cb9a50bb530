using System;
using System.IO;
using System.Xml;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Collections;
using Elrevia.Studio.Refactoring;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Studio.Host;

namespace Elrevia.Studio.Interop
{
    // The time when to rename the component events and variables is after the editor changes are done but
    // before they are saved. Unfortunately, the after save refactoring event comes after the files are saved,
    // but the variable/event renames can be easily determined and then we perform the renamings after all the
    // editor changes are done and we need to make sure these are all saved.
    
    // Manages a list of associated refactorings and the designer components that need to be updated once it's
    // done. The refactoring engine event handlers are hooked up in the constructor. Dispose to 
    // clean up.
    class DesignerRefactoring : IDisposable
    {
        /// <summary>
        /// Reference to the IDE refactoring engine; null when the service is missing, in which case
        /// no handlers are attached and Dispose does nothing.
        /// </summary>
        private IRefactoringEngine refEngine;
        /// <summary>
        /// Maps each refactoring object to the ArrayList of DesignerRenameChange entries found for
        /// it; created lazily on the first designer component found.
        /// </summary>
        private Hashtable designerChanges;

        /// <summary>
        /// One pending designer rename: the module whose designer holds the component, plus the
        /// component's old and new names.
        /// </summary>
        class DesignerRenameChange
        {
            public DesignerRenameChange(IOTADotNetModule module, string oldName, string newName)
            {
                this.module = module;
                this.oldName = oldName;
                this.newName = newName;
            }
            public IOTADotNetModule module;
            public string oldName;
            public string newName;
        }
        
        /// <summary>
        /// Hooks the engine events here, so every instance must be disposed or the engine keeps it
        /// alive through the delegates.
        /// </summary>
        public DesignerRefactoring()
        {
            refEngine = (IRefactoringEngine)(ElreviaIDE.GetService(typeof(IRefactoringEngine)));
            if(refEngine != null)
            {
                refEngine.AfterRefactoringSetup += new RefactoringEvent(OnAfterRefactoringSetup);
                refEngine.AfterRefactoring += new RefactoringEvent(OnAfterRefactoring);
                refEngine.RefactoringClosed += new RefactoringEvent(OnRefactoringClosed);
                refEngine.RefactoringUndone += new RefactoringEvent(OnRefactoringUndone);
            }
        }
        
        public void Dispose()
        {
            if(refEngine != null)
            {
                // Removing works with new delegate instances because delegates compare equal on
                // the same target and method.
                refEngine.AfterRefactoringSetup -= new RefactoringEvent(OnAfterRefactoringSetup);
                refEngine.AfterRefactoring -= new RefactoringEvent(OnAfterRefactoring);
                refEngine.RefactoringClosed -= new RefactoringEvent(OnRefactoringClosed);
                refEngine.RefactoringUndone -= new RefactoringEvent(OnRefactoringUndone);
                refEngine = null;
            }
        }
        
        private void OnAfterRefactoringSetup(object sender, RefactoringEventArgs args)
        {
            FindDesignerRenames(args);
        }
        
        private void OnAfterRefactoring(object sender, RefactoringEventArgs args)
        {
            // The designer renames run first, and the pending list for this refactoring is dropped
            // afterwards so they are applied only once.
            DoDesignerRenames(args);
            if(designerChanges != null && designerChanges.Contains(args.Refactoring))
                designerChanges.Remove(args.Refactoring);
        }
        
        private void OnRefactoringClosed(object sender, RefactoringEventArgs args)
        {
            // Drops the pending changes if the refactoring is closed without running, so the table
            // does not keep the refactoring alive.
            if(designerChanges != null && designerChanges.Contains(args.Refactoring))
                designerChanges.Remove(args.Refactoring);
        }
        
        private void OnRefactoringUndone(object sender, RefactoringEventArgs args)
        {
        }
        
        // Called before the after save refactoring, this function looks for renames of form controls in the
        // designer, its called the AfterRefactoringSetup and can add messages to the refactoring preview (if 
        // available), so the component updates are known before performing them.
        private void FindDesignerRenames(RefactoringEventArgs args)
        {
            if(args.RefactoringNode != null)
            {
                // Only rename refactorings are handled; this assumes the node carries a Kind
                // attribute and throws otherwise.
                if(args.RefactoringNode.Attributes["Kind"].Value != RefactoringKinds.RenameRefactoringKind)
                    return;
                XmlNode symbolNode = args.RefactoringNode["Symbol"];
                if(symbolNode == null)
                    return;
                string symbolKind = symbolNode.Attributes["Kind"].Value;
                // Type renames and field renames are the only symbol kinds that can match a
                // designer component.
                bool isRename = symbolKind == "SY_TYPE";
                bool isVar = symbolKind == "SY_FIELD";
                if(!isRename && !isVar)
                    return;
                string oldName = symbolNode.Attributes["OldName"].Value;
                string ns = symbolNode.Attributes["Namespace"].Value;
                string newName = symbolNode.Attributes["NewName"].Value;
                // We can't simply depend on the type names here. Defaults and src/dfm type names can be 
                // different (consider Cs!)
                ArrayList changes = null;
                // Every file touched by the rename is checked, since the component may sit on a
                // form in any of them.
                if(args.BufferPositions != null)
                {
                    IRefactoringNode updatesNode = null;
                    foreach (BufferPositions renamePosition in args.BufferPositions)
                    {
                        // Search in any module where the change has occurred
                        IOTADotNetModule designerModule = null;
                        
                        try
                        {
                            string filename = (string)renamePosition.Filename;
                            IOTAModule module = ElreviaIDE.ModuleServices.OpenModule(filename);
                            if(module != null)
                            {
                                designerModule = (IOTADotNetModule)(module.GetService(typeof(IOTADotNetModule)));
                                if(designerModule != null)
                                {
                                    // Only designers that are already open are reloaded; closed
                                    // designers are not created just to look for the component.
                                    if(designerModule.DesignerHost != null) // Don't create the designer 
                                    {
                                        // Reloading makes the component list match the current
                                        // source before it is searched by old name.
                                        designerModule.ReloadDesigner(true);
                                        
                                        // A reload can leave the module without a designer host;
                                        // such a file is skipped.
                                        if(designerModule.DesignerHost == null)
                                            continue;
                                            
                                        IComponent component = null;
                                        component = designerModule.DesignerHost.Container.Components[oldName];

                                        if(component != null)
                                        {
                                            // The first match creates the list, registers it under
                                            // this refactoring and adds one preview heading, so
                                            // later matches share the same list and heading.
                                            if(changes == null)
                                            {
                                                changes = new ArrayList();
                                                if(designerChanges == null)
                                                    designerChanges = new Hashtable();
                                                designerChanges[args.Refactoring] = changes; 
                                                updatesNode = new RefactoringNode(RefactoringIcon.MainRefactoring, GlobalResources.GetString("strDesignerUpdates"), null);
                                                if(args.UserInterface != null)
                                                    args.UserInterface.AddChild(args.RootNode, updatesNode);
                                            }
                                            changes.Add(new DesignerRenameChange(designerModule, oldName, newName));

                                            IRefactoringNode designerNode = new FileRefactoringNode(RefactoringIcon.FileLineItem, string.Format(GlobalResources.GetString("strRenameDesignerComponent"), oldName), null, filename, 1, 1);
                                            if(args.UserInterface != null)
                                                args.UserInterface.AddChild(updatesNode, designerNode);
                                            
                                            // Get the resource file, this must be committed to disk.
                                            string resxFilePath = designerModule.MainSourceFileName;
                                            // The form's resource file shares the source file's
                                            // name with a .resx extension; it is added to the undo
                                            // list because the designer flush writes it.
                                            resxFilePath = Path.ChangeExtension(resxFilePath, ".resx");
                                            if(File.Exists(resxFilePath))
                                            {
                                                IUndoableRefactoring undoRefactoring = args.Refactoring as IUndoableRefactoring;
                                                if(undoRefactoring != null)
                                                    undoRefactoring.AddFileToUndoList(resxFilePath);
                                            }
                                        }
                                    }
                                }
                            }
                            else
                                throw new RefactoringException(string.Format(GlobalResources.GetString("strFailedToOpenName"), filename));
                        }
                        catch(Exception exception)
                        {
                            if(args.UserInterface != null)
                            {
                                IRefactoringNode node = new RefactoringNode(RefactoringIcon.ErrorItem, exception.Message, exception.Message);
                                args.UserInterface.AddChild(args.RootNode, node);
                            }
                        }
                    }
                }
            }
        }

        private void DoDesignerRenames(RefactoringEventArgs args)
        {
            // When called most of the text file changes have been committed to memory, 
            // so the changes can be safely committed to the designers without losing undo's
            // or breaking editor tests.
            if(designerChanges != null)
            {
                ArrayList changes = (ArrayList)designerChanges[args.Refactoring];
                if(changes == null)
                    return;
                foreach(DesignerRenameChange change in changes)
                {
                    // The designer may have been closed since the search; such a change is
                    // skipped.
                    IDesignerHost host = change.module.DesignerHost;
                    if(host != null)
                    {
                        IComponent component = host.Container.Components[change.oldName];
                        // Falls back to the new name in case the component was already renamed.
                        if(component == null) // Guess onpaste has been called already
                            component = host.Container.Components[change.newName];
                        if(component != null)
                        {
                            // IsRenaming is set around the rename and always cleared in the
                            // finally block, even when the rename throws.
                            IElreviaNameCreationService nameService = host.GetService(typeof(INameCreationService)) as IElreviaNameCreationService;
                            if(nameService != null)
                                nameService.IsRenaming = true;
                            try
                            {
                                // Do any refactoring services exist for this component?
                                IRefactorRenameService refactorService = (IRefactorRenameService)host.GetService(typeof(IRefactorRenameService));
                                // Other rename services are told about the rename while the site
                                // still has the old name.
                                refactorService.FireRefactorRename(component, component.Site.Name, change.newName);

                                // Do the rename.
                                component.Site.Name = change.newName;

                                // If it's a form, it's also a root so we need to fix up 
                                // our code manager's root component name.
                                if (component == host.RootComponent)
                                {
                                    CodeDomManager cdm = (CodeDomManager)host.GetService(typeof(CodeDomManager));
                                    cdm.RootRefactorRename(change.newName);
                                }
                            }
                            finally
                            {
                                if (nameService != null)
                                    nameService.IsRenaming = false;
                            }
                            // This will cause changes to be saved down, but not into source.
                            change.module.FlushDesigner();
                        }
                    }
                }
            }
        }

    }
}
