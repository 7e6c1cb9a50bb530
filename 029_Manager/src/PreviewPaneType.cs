/*
 * Describes the message-pane category for refactoring previews: a localized name, loaded on each
 * read, and a fixed Guid. GetInstance returns one lazily created instance, which PreviewPane uses
 * to add, count and remove panes.
 */
using System;

using Elrevia.Together.InternalAPI.IDEInterop;
using Elrevia.Together.OpenAPI3.IDECore.MessagePane;
using Elrevia.Together.OpenAPI3.Resources;
using Elrevia.Together.OpenAPI3.Resources.ResourcesAccess;

internal class PreviewPaneType : IMessagePaneType {
    private static PreviewPaneType instance;

    public PreviewPaneType()
        : base() {
    }

    public String Name {
        get {
            return com.elrevia.refactoring.service.I18n.getInstance().loadString("preview.title");
        }
    }

    /// <summary>
    /// A new Guid is built on each read, but it always has the same value, so the category identity
    /// stays stable.
    /// </summary>
    public System.Guid Guid {
        get {
            return new Guid(0xb84899e8, (ushort)0xc3da, (ushort)0x4c19, (byte)0x8e, 0x40, 0x67, 0x46, 0xa2, 0xc5, 0x6f, 0xa4);
        }
    }

    protected IResProvider GetResourceProvider() {
        return ResManager.AssemblyResourceProvider(System.Reflection.Assembly.GetCallingAssembly());
    }

    public static PreviewPaneType GetInstance() {
        if (instance == null) {
            instance = new PreviewPaneType();
        }
        return instance;
    }
}
