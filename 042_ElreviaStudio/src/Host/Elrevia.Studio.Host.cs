/*
 * Declares one delegate and a set of interfaces through which a form-designer host and its
 * document windows work together. Document window factories are registered by name in a factory
 * container. SupportsDesigner and CreateDocumentWindow take the same designer host and root
 * designer pair, so a factory can be checked before it builds a window. That window takes its root
 * designer through SetDesigner. The other interfaces cover undo and redo, context menus,
 * identifier checks, rename notifications and reports on whether a service lookup succeeded.
 */
namespace Elrevia.Studio.Host
{
    using System;
    using System.CodeDom;
    using System.ComponentModel.Design;
    using System.Windows.Forms;

    public delegate void AssemblyReferencedHandler(object o, AssemblyReferencedArgs args);

    public interface IElreviaDesignerLoaderHost
    {
        bool OverrideReload();
    }

    public interface IElreviaDocumentWindow
    {
        void Activate();
        void SetDesigner(IRootDesigner document);
        void ShowDesignerError(string error);

        bool DocumentVisible { get; set; }

        Control View { get; }
    }

    public interface IElreviaNameCreationService
    {
        bool IsAspLoading { get; set; }

        bool IsRenaming { get; set; }
    }

    public interface IElreviaPopupMenuService
    {
        void ShowContextMenu(CommandID menuID, int x, int y);
    }

    public interface IElreviaUndoRedo
    {
        void Redo();
        void Undo();

        bool CanRedo { get; }

        bool CanUndo { get; }
    }

    public interface ICodeDomIdentifiers
    {
        string CreateValidIdentifier(string name);
        bool IsIdentifierUsed(string name);
        bool IsValidIdentifier(string name);
        void ValidateIdentifier(string name);
    }

    public interface IDesignerUnloader
    {
        void BeginUnload();
    }

    public interface IDocumentWindowFactory
    {
        IElreviaDocumentWindow CreateDocumentWindow(IDesignerHost designerHost, IRootDesigner rootDesigner);
        bool SupportsDesigner(IDesignerHost designerHost, IRootDesigner rootDesigner);
    }

    public interface IDocumentWindowFactoryContainer
    {
        /// <summary>
        /// Factories are keyed by name, and RemoveFactory takes that same name.
        /// </summary>
        void AddFactory(string name, IDocumentWindowFactory factory);
        void RemoveFactory(string name);
    }

    public interface IDocumentWindowService
    {
        IElreviaDocumentWindow DocumentWindow { get; }
    }

    public interface IRefactorRenameService
    {
        /// <summary>
        /// The arguments match the component, old name and new name carried in the
        /// ComponentRenameEventArgs of the RefactorRename event.
        /// </summary>
        void FireRefactorRename(object component, string oldName, string newName);

        event ComponentRenameEventHandler RefactorRename;
    }

    public interface IServiceRequests
    {
        void ServiceFailed(Type type);
        void ServiceSucceeded(Type type);
    }

    public interface IToolboxItemCreator
    {
        System.Drawing.Design.ToolboxItem CreateItem(Type compType);
    }
}
