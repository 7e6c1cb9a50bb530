/*
 * COM-visible factory through which native IDE code builds managed event-argument objects for
 * file, compile, editor view, tool palette, structure pane and project-module events. It keeps no
 * state. Each method passes its arguments unchanged to the constructor of the matching args type
 * and returns the new object, so any checking of those arguments is left to those types.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Studio.ToolsAPI;

namespace Elrevia.Studio.Interop
{
  #region InteropEventArgsCreator
  [ComVisible(true), Guid("2CE81B45-2D47-4522-863E-4BFCFE108F54")]
  internal class InteropEventArgsCreator : IInteropEventArgsCreator
  {
    public FileNotificationEventArgs CreateFileNotificationArgs(string fileName, OTAFileNotification notificationCode)
    {
      return new FileNotificationEventArgs(fileName, notificationCode);
    }

    public BeforeCompileArgs CreateBeforeCompileArgs(IOTAProject project, bool isCodeInsight)
    {
      return new BeforeCompileArgs(project, isCodeInsight);
    }

    public AfterCompileArgs CreateAfterCompileArgs(IOTAProject project, bool succeeded, bool isCodeInsight)
    {
      return new AfterCompileArgs(project, succeeded, isCodeInsight);
    }

    public ViewActivatedEventArgs CreateViewActivatedEventArgs(IOTAEditView view)
    {
      return new ViewActivatedEventArgs(view);
    }

    public ViewNotificationEventArgs CreateViewNotificationEventArgs(IOTAEditView view, OTAOperation operation)
    {
      return new ViewNotificationEventArgs(view, operation);
    }

    // Palette Group Event Arguments
    public ItemEventArgs CreateItemEventArgs(IOTAPaletteGroup group, IOTABasePaletteItem item)
    {
      return new ItemEventArgs(group, item);
    }

    /// <summary>
    /// Only the item is carried here, without the palette group that CreateItemEventArgs also
    /// takes.
    /// </summary>
    public SelectedEventArgs CreateSelectedEventArgs(IOTABasePaletteItem item)
    {
      return new SelectedEventArgs(item);
    }

    // Structure Pane Event Arguments
    public ContextEventArgs CreateContextEventArgs(IOTAStructureContext context)
    {
      return new ContextEventArgs(context);
    }

    /// <summary>
    /// The method names carry a Structure prefix that the returned types NodeEventArgs and
    /// VisibleEventArgs do not.
    /// </summary>
    public NodeEventArgs CreateStructureNodeEventArgs(IOTAStructureNode node)
    {
      return new NodeEventArgs(node);
    }

    public VisibleEventArgs CreateStructureVisibleEventArgs(bool visible)
    {
      return new VisibleEventArgs(visible);
    }

    public ModuleAddedRemovedEventArgs CreateModuleAddedRemovedEventArgs(IOTAProject project, string filename)
    {
      return new ModuleAddedRemovedEventArgs(project, filename);
    }

    /// <summary>
    /// Old and new file names are forwarded in the order received.
    /// </summary>
    public ModuleRenamedEventArgs CreateModuleRenamedEventArgs(IOTAProject project, string oldfilename, string newfilename)
    {
      return new ModuleRenamedEventArgs(project, oldfilename, newfilename);
    }
  }
  #endregion
}
