using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Xml;
using Elrevia.Delphi;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Studio.Refactoring;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl.Design 
{
   // Let the IDE manage all designer changes that are caused by
   // refactorings that rename symbols (e.g. fields, methods, properies).
   class DesignerRefactoringHandler : IDisposable
   {
      protected internal bool Disposed_ = false;
      // Refactoring engine
      internal IRefactoringEngine FRefEngine = null;
      // List of modified designer properties:
      // hashtable, refactoring --(maps to)--> arraylist of PropertyUpdate
      internal Hashtable FDesignerUpdates = null;

      internal Hashtable DesignerUpdates
      {
         get
         {
            if (FDesignerUpdates == null)
               FDesignerUpdates = new Hashtable();
            return FDesignerUpdates;
         }
      }

      internal void OnAfterRefactoringSetup(object Sender, RefactoringEventArgs Args)
      {
         // This method is called after a refactoring has
         // been setup. At this point we can still cancel the refactoring. We
         // cannot cancel the refactoring at a later point, i.e. when the
         // refactoring is applied, and still have placeholders call GetFiles
         // and GetText to return code (this is required to create undo points,
         // otherwise applying the refactoring would fail with an unhandled
         // exception).

         // We add additional items to the refactoring tree to access them from
         //OnAfterRefactoring (called after the refactoring has been applied).
         RefactoringContext Data = new RefactoringContext();
         Data.Args = Args;
         // We only handle Rename refactorings.
         if ((Data.Args.RefactoringNode != null) && (Data.Args.RefactoringNode.Attributes["Kind"].Value == "RenameRefactoringKind"))
         {
            XmlElement tempLocal_XmlElement = Data.Args.RefactoringNode["Symbol"];
            if (tempLocal_XmlElement != null)
            {
               XmlElement SymbolNode = tempLocal_XmlElement;
               string SymbolKind = SymbolNode.Attributes["Kind"].Value;
               // Get names from the Symbol node in the refactoring tree.
               string OldName = System.Xml.XmlConvert.DecodeName(SymbolNode.Attributes["OldName"].Value);
               string NamespaceName = System.Xml.XmlConvert.DecodeName(SymbolNode.Attributes["Namespace"].Value);
               string NewName = System.Xml.XmlConvert.DecodeName(SymbolNode.Attributes["NewName"].Value);
               // Field, method, and type renames
               if ((SymbolKind == "SY_TYPE") || (SymbolKind == "SY_FIELD") || (SymbolKind == "SY_METHOD"))
               {
                  // Each setup starts with no update list and no designer folder node, so both are
                  // created lazily for this refactoring only.
                  Data.Updates = null;
                  Data.DesignerNode = null;
                  // Iterate over prepared buffer positions.
                  if (Data.Args.BufferPositions != null)
                  {
                     // For every item in the BufferPositions list...
                     foreach (BufferPositions BufferPos in Data.Args.BufferPositions)
                     {
                        // Get the item's filename.
                        Data.FileName = BufferPos.Filename;
                        // Open the module.
                        IOTAModule FormModule = ElreviaIDE.ModuleServices.OpenModule(Data.FileName);
                        if (FormModule != null)
                        {
                           // Iterate of the module's module files.
                           for (int i = 0; i <= FormModule.ModuleFileCount - 1; i += 1)
                           {
                              // Get the IOTAEditor for the module file.
                              IOTAEditor FileEditor = FormModule.ModuleFileEditors(i);
                              // Is it a form editor?
                              IOTAFormEditor FormEditor = FileEditor as IOTAFormEditor;
                              if (FormEditor != null)
                              {
                                 IOTAComponent RootComponent = null;
                                 string FoundPropName = null;
                                 string TheName = null;
                                 object val_Component;
                                 // Update published methods. (methods subclassed and added to TForm descendant, e.g. OnClick). 
                                 if (SymbolKind == "SY_METHOD")
                                 {
                                    // Get root component.
                                    RootComponent = FormEditor.GetRootComponent();
                                    // A form editor without a root component has no published
                                    // methods to update, so it is skipped.
                                    if (RootComponent == null)
                                       continue;
                                    // Iterate over root component and child components.
                                    for (int j = -1; j <= RootComponent.GetComponentCount() - 1; j += 1)
                                    {
                                       IOTAComponent Component;
                                       if (j == -1)
                                          Component = RootComponent;
                                       else
                                          Component = RootComponent.GetComponent(j);
                                       Component.GetPropValueByName("Name", out val_Component);
                                       TheName = val_Component as string;
                                       // Get the component's properties.
                                       // (Properties of subclassed components are also included.)
                                       for (int PropIndex = 0; PropIndex <= Component.GetPropCount() - 1; PropIndex += 1)
                                       {
                                          // Is the property a method?
                                          if (Component.GetPropType(PropIndex) == OTATypeKind.otaAtMethod)
                                          {
                                             // Get the property name.
                                             FoundPropName = Component.GetPropName(PropIndex);
                                             object val_FoundPropValue;
                                             // Get the property value and check it.
                                             if ((Component.GetPropValue(PropIndex, out val_FoundPropValue) && (val_FoundPropValue != null && val_FoundPropValue.GetType() == typeof(string))) && (val_FoundPropValue as string == OldName))
                                             {
                                                // The method branch adds its preview node and update
                                                // for each matching event property, using the
                                                // component's own name in the caption.
                                                AddRenameNode(ref Data, FoundPropName, TheName);
                                                TrackPropertyUpdate(this, ref Data, Component, FoundPropName, OldName, NewName);
                                             }
                                          }
                                       }
                                    }
                                    // The method branch has already recorded its updates, so
                                    // clearing RootComponent makes the shared step below skip it.
                                    RootComponent = null;
                                 }
                                    // Type refactoring
                                 else if (SymbolKind == "SY_TYPE")
                                 {
                                    FoundPropName = "Name";
                                    // Rename the "form-class" (actually all containers that derive
                                    // from TNonFormContainerTemplateModule -- currently TFrame and
                                    // TDataModule).
                                    RootComponent = FormEditor.GetRootComponent();
                                    if ((RootComponent != null) && RootComponent.GetPropValueByName(FoundPropName, out val_Component))
                                    {
                                       // MidStr from index 1 over the full length returns the
                                       // whole component type name, e.g. "TForm1" stays "TForm1".
                                       TheName = MidStr(RootComponent.GetComponentType(), 1, RootComponent.GetComponentType().Length);
                                       if (Elrevia.Vcl.Units.SysUtils.SameText(TheName, OldName))
                                       {
                                          // The designer stores the root's Name without the
                                          // leading 'T', so a new type name must start with 'T'
                                          // and have at least one more character. Throwing here,
                                          // during setup, is still able to cancel the refactoring.
                                          if ((NewName == null ? 0 : NewName.Length) < 2 || NewName[0] != 'T')
                                             throw new RefactoringException(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Design.Units.Refactoring), Elrevia.Vcl.Design.Units.Refactoring.StrVCLFormsRequire));
                                          // Strip the leading 'T' from both names, so "TForm1"
                                          // renamed to "TMain" becomes a Name change from "Form1"
                                          // to "Main".
                                          TheName = MidStr(NewName, 2, (NewName == null ? 0 : NewName.Length) - 1);
                                          OldName = MidStr(OldName, 2, (OldName == null ? 0 : OldName.Length) - 1);
                                       }
                                       else
                                          RootComponent = null;
                                    }
                                    else
                                       RootComponent = null;
                                 }
                                    // Field refactoring
                                 else if (SymbolKind == "SY_FIELD")
                                 {
                                    FoundPropName = "Name";
                                    // First try to find a component.
                                    RootComponent = FormEditor.FindComponent(OldName);
                                    // Not found, so check if the form class is renamed (changes
                                    // in the source file will rename the private fields, so be prepared).
                                    if (RootComponent == null)
                                    {
                                       RootComponent = FormEditor.GetRootComponent();
                                       // If no component has the old name, the root's Name is kept
                                       // only when it equals OldName. Otherwise nothing is
                                       // recorded for this form.
                                       if ((RootComponent != null) && (RootComponent.GetPropValueByName(FoundPropName, out val_Component) && (string)val_Component != OldName))
                                          RootComponent = null;
                                    }
                                    TheName = NewName;
                                 }
                                 // The preview node and undo entry are added only when
                                 // TrackPropertyUpdate reports that a new update was stored. A
                                 // duplicate adds neither.
                                 if (RootComponent != null && TrackPropertyUpdate(this, ref Data, RootComponent, FoundPropName, OldName, TheName))
                                 {
                                    AddRenameNode(ref Data, FoundPropName, OldName);
                                    // Adding the form file to the undo list lets the refactoring's
                                    // undo also cover the changed designer data. Nothing is added
                                    // if the refactoring does not implement IUndoableRefactoring.
                                    AddFileToUndo(ref Data, FileEditor.FileName);
                                 }
                              }
                           }
                        }
                     }
                  }
               }
            }
         }
      }

      internal void OnAfterRefactoring(object Sender, RefactoringEventArgs Args)
      {
         // The refactoring has been applied. If the form's code in the
         // buffers has been changed we can now safely change
         // the designer properties as well. (Remember that we can no longer
         // cancel the refactoring.)

         PropertyUpdate Update;
         // The Hashtable indexer returns null for a refactoring with no tracked updates, so
         // nothing is applied in that case.
         ArrayList v_Updates = DesignerUpdates[Args.Refactoring] as ArrayList;
         if (v_Updates != null)
         {
            for (int i = 0; i <= v_Updates.Count - 1; i += 1)
            {
               Update = v_Updates[i] as PropertyUpdate;
               // PropValue holds the new name. Setting it after the rename keeps the designer in
               // step with the changed source.
               Update.Component.SetPropByName(Update.PropName, Update.PropValue);
            }
         }
      }

      internal void OnRefactoringClosed(object Sender, RefactoringEventArgs Args)
      {
         // Closing a refactoring drops its tracked updates. After that, undo and apply have
         // nothing left to act on.
         if (DesignerUpdates.Contains(Args.Refactoring))
            DesignerUpdates.Remove(Args.Refactoring);
      }

      internal void OnRefactoringUndone(object Sender, RefactoringEventArgs Args)
      {
         PropertyUpdate Update;
         ArrayList v_Updates = DesignerUpdates[Args.Refactoring] as ArrayList;
         if (v_Updates != null)
         {
            // The entry is removed before the original values are restored, so a later close of
            // this refactoring finds nothing left to remove.
            DesignerUpdates.Remove(Args.Refactoring);
            for (int i = 0; i <= v_Updates.Count - 1; i += 1)
            {
               Update = v_Updates[i] as PropertyUpdate;
               if (Update != null && Update.Component != null)
                  Update.Component.SetPropByName(Update.PropName, Update.OrigValue);
            }
         }
      }

      // User can delay creation of ElreviaIDE services. In that situation
      // we can't directly register for refactoring events.
      internal void OnServicesCreated(object Sender, EventArgs Args)
      {
         RegisterRefactoringEvents();
      }

      internal bool RegisterRefactoringEvents()
      {
         bool Result = false;
         // Events are hooked only once. Later calls return false and register nothing.
         if (FRefEngine == null)
         {
            FRefEngine = ElreviaIDE.GetService(typeof(IRefactoringEngine)) as IRefactoringEngine;
            if (FRefEngine != null)
            {
               FRefEngine.AfterRefactoringSetup += OnAfterRefactoringSetup;
               FRefEngine.AfterRefactoring += OnAfterRefactoring;
               FRefEngine.RefactoringClosed += OnRefactoringClosed;
               FRefEngine.RefactoringUndone += OnRefactoringUndone;
               Result = true;
            }
         }
         return Result;
      }

      /// <summary>
      /// If the IDE services do not exist yet, registration is deferred until ServicesCreated
      /// fires.
      /// </summary>
      public DesignerRefactoringHandler()
      {
         // Hook up our event handlers if the ElreviaIDE services are available.
         // Otherwise hook up "OnServicesCreated.
         if (!RegisterRefactoringEvents())
            ElreviaIDE.ServicesCreated += OnServicesCreated;
      }

      [TIdentifier("Destroy")]
      public virtual void Dispose()
      {
         // Disposed_ makes repeated Dispose or Free calls do nothing.
         if (!Disposed_)
         {
            // Get the refactoring service for reasons of runtime safety: this
            // object might be already gone!!!!
            FRefEngine = ElreviaIDE.GetService(typeof(IRefactoringEngine)) as IRefactoringEngine;
            if (FRefEngine != null)
            {
               // Unregister from refactoring events.
               FRefEngine.AfterRefactoringSetup -= OnAfterRefactoringSetup;
               FRefEngine.AfterRefactoring -= OnAfterRefactoring;
               FRefEngine.RefactoringClosed -= OnRefactoringClosed;
               FRefEngine.RefactoringUndone -= OnRefactoringUndone;
               FRefEngine = null;
            }
            Disposed_ = true;
         }
      }

      public void Free()
      {
         ((IDisposable)this).Dispose();
      }

      // Adds the designer-updates node (once) and a child node describing
      // the renamed property of the given component.
      private static void AddRenameNode(ref RefactoringContext Data, string PropName, string CompName)
      {
         if (Data.DesignerNode == null)
         {
            Data.DesignerNode = new RefactoringNode(RefactoringIcon.Folder, Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Design.Units.Refactoring), Elrevia.Vcl.Design.Units.Refactoring.StrVCLDesignerUpdates), "");
            if (Data.Args.UserInterface != null)
               ((IBaseRefactoringUserInterface)Data.Args.UserInterface).AddChild(Data.Args.RootNode, Data.DesignerNode);
         }
         string Caption = Elrevia.Vcl.Units.SysUtils.Format(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Design.Units.Refactoring), Elrevia.Vcl.Design.Units.Refactoring.StrRenamePropertyOnComp), new object[] { PropName, CompName });
         // The preview entry points at the current file at position 1,1 and gives no specific
         // source location.
         IRefactoringNode Node = new FileRefactoringNode(RefactoringIcon.Rename, Caption, "", Data.FileName, 1, 1);
         if (Data.Args.UserInterface != null)
            ((IBaseRefactoringUserInterface)Data.Args.UserInterface).AddChild(Data.DesignerNode, Node);
      }

      // Remembers a designer property change for the current refactoring.
      private static bool TrackPropertyUpdate(DesignerRefactoringHandler Self, ref RefactoringContext Data, IOTAComponent Component, string PropName, string OrigValue, string NewValue)
      {
         bool Result = false;
         if (Data.Updates == null)
         {
            Data.Updates = new ArrayList();
            // The list is stored in DesignerUpdates under the refactoring on first use. The later
            // handlers look it up there, and it stays empty if nothing is tracked.
            Self.DesignerUpdates[Data.Args.Refactoring] = Data.Updates;
         }
         PropertyUpdate Update = new PropertyUpdate(Component, PropName, OrigValue, NewValue);
         // An equal entry that is already in the list is discarded. The caller then skips its
         // preview node and undo entry.
         if (!Data.Updates.Contains(Update))
         {
            Data.Updates.Add(Update);
            Result = true;
         }
         else
            Update.Free();
         return Result;
      }

      private static void AddFileToUndo(ref RefactoringContext Data, string FileName)
      {
         IUndoableRefactoring Undoable = Data.Args.Refactoring as IUndoableRefactoring;
         if (Undoable != null)
            Undoable.AddFileToUndoList(FileName);
      }

      // Delphi-style substring: 1-based index, clamped to the string's bounds.
      private static string MidStr(string S, int Index, int Count)
      {
         // Rules: a 1-based Index below 1 is clamped to 1, and a null string counts as empty.
         // Index past the end or Count <= 0 gives "". Count is clamped to the rest of the string,
         // so MidStr("Form1", 2, 10) gives "orm1".
         int Len = S == null ? 0 : S.Length;
         if (Index < 1)
            Index = 1;
         if (Index > Len || Count <= 0)
            return string.Empty;
         if (Count > Len - Index + 1)
            Count = Len - Index + 1;
         return S.Substring(Index - 1, Count);
      }
   }

   class PropertyUpdate
   {
      public IOTAComponent Component;
      public string PropName;
      public string PropValue;
      public string OrigValue;

      public PropertyUpdate(IOTAComponent Component, string PropName, string OrigValue, string PropValue)
      {
         this.Component = Component;
         this.PropName = PropName;
         this.PropValue = PropValue;
         this.OrigValue = OrigValue;
      }

      public void Free()
      {
         TObjectHelper.Free(this);
      }
   }
}

namespace Elrevia.Vcl.Design.Units
{
   public sealed class Refactoring
   {
      [TResourceKeyString]
      public const string StrVCLFormsRequire = "Elrevia.Vcl.Design.Refactoring:StrVCLFormsRequire";
      [TResourceKeyString]
      public const string StrRenamePropertyOnComp = "Elrevia.Vcl.Design.Refactoring:StrRenamePropertyOnComp";
      [TResourceKeyString]
      public const string StrVCLDesignerUpdates = "Elrevia.Vcl.Design.Refactoring:StrVCLDesignerUpdates";

      internal static DesignerRefactoringHandler DesignerUpdater;

      static Refactoring()
      {
         Refactoring.init_init();
      }

      // Methods
      public static void IDERegister()
      {
         // Creating the handler registers its refactoring events, either at once or after the IDE
         // services are created.
         DesignerUpdater = new DesignerRefactoringHandler();
      }

      public static void Finalization()
      {
         // Shutdown designer-updater refactoring component.
         DesignerUpdater.Free();
      }

      private static void init_init()
      {
         RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.Refactoring).TypeHandle);
         RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
         RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
         // Finalization is passed here as a _FinalizeHandler, which is what later frees
         // DesignerUpdater.
         Elrevia.Delphi.Units.System.AddFinalization(new _FinalizeHandler(Elrevia.Vcl.Design.Units.Refactoring.Finalization));
         Elrevia.Vcl.Design.Units.Refactoring.InitializeUnit();
      }

      public static void InitializeUnit() //(Initialization)
      {
      }
   }
}

namespace Elrevia.Vcl.Design
{
   /// <summary>
   /// This is a struct, so it is passed by ref. Changes made in the helpers to Updates,
   /// DesignerNode and FileName are then seen by the caller.
   /// </summary>
   struct RefactoringContext
   {
      public IRefactoringNode DesignerNode;
      public RefactoringEventArgs Args;
      // Filename and UpdateList of current module (project unit / form).
      public string FileName;
      /// <summary>
      /// This is the same ArrayList object stored in DesignerUpdates, so adding to it updates the
      /// shared table.
      /// </summary>
      public ArrayList Updates;
   }
}
