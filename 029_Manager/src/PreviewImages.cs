/*
 * Loads the refactoring preview bitmaps from the calling assembly's resources. Each bitmap is kept
 * both as an Image field and in one shared ImageList, with its position recorded in an index
 * field. PreviewTree assigns that list to its view and picks node icons through the index getters,
 * so each recorded index must match the order of the Images.Add calls. GetInstance creates a
 * single instance lazily on first use.
 */
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

using Elrevia.Together.OpenAPI3.Resources.ResourcesAccess;
using Elrevia.Together.OpenAPI3.IDECore.MessagePane;
using Elrevia.Together.OpenAPI3.Attributes;
using Elrevia.Together.Refactoring.Platform.Diagnostic;
using Elrevia.Together.OpenAPI3.Resources;

internal class PreviewImages {
    private static PreviewImages instance;

    public PreviewImages() 
        : base() {
        this.defaultImage = this.GetResourceProvider().GetBitmap("refactoring");
        this.usageImage = this.GetResourceProvider().GetBitmap("preview.usage");
        this.fileImage = this.GetResourceProvider().GetBitmap("preview.file");
        // Root uses the same resource name as the default image, so two list entries hold the same
        // bitmap.
        this.rootImage = this.GetResourceProvider().GetBitmap("refactoring");
        this.errorImage = this.GetResourceProvider().GetBitmap("preview.error");
        this.warningImage = this.GetResourceProvider().GetBitmap("preview.warning");
        this.infoImage = this.GetResourceProvider().GetBitmap("preview.info");
        this.undoImage = this.GetResourceProvider().GetBitmap("actions.undo");
        this.redoImage = this.GetResourceProvider().GetBitmap("actions.redo");
        this.refactorImage = this.GetResourceProvider().GetBitmap("actions.refactor");
        // A new ImageList owned by this instance; everything that shows preview icons shares it.
        this.imageList = new ImageList();

        // index rises by one with each Add, so this sequence fixes the values: default 0, usage 1,
        // file 2, root 3, error 4, warning 5, info 6, undo 7, redo 8, refactor 9.
        int index=0;
        this.imageList.Images.Add(this.defaultImage);
        this.defaultIndex = index++;

        this.imageList.Images.Add(this.usageImage);
        // The usage image is recorded as textIndex, which PreviewTree uses for TEXT nodes.
        this.textIndex = index++;

        this.imageList.Images.Add(this.fileImage);
        this.fileIndex = index++;

        this.imageList.Images.Add(this.rootImage);
        this.rootIndex = index++;

        this.imageList.Images.Add(this.errorImage);
        this.errorIndex = index++;

        this.imageList.Images.Add(this.warningImage);
        this.warningIndex = index++;

        this.imageList.Images.Add(this.infoImage);
        this.infoIndex = index++;

        this.imageList.Images.Add(this.undoImage);
        this.undoIndex = index++;

        this.imageList.Images.Add(this.redoImage);
        this.redoIndex  = index++;

        this.imageList.Images.Add(this.refactorImage);
        this.refactorIndex  = index++;
    }

    /// <summary>
    /// Created on the first call and reused by every later call.
    /// </summary>
    public static PreviewImages GetInstance() {
        if (instance == null) {
            instance = new PreviewImages();
        }
        return instance;
    }

    /// <summary>
    /// Called from the constructor, so the calling assembly is normally the one that declares this
    /// class, and the bitmaps are looked up there.
    /// </summary>
    protected IResProvider GetResourceProvider() {
        return ResManager.AssemblyResourceProvider(Assembly.GetCallingAssembly());
    }

    /// <summary>
    /// The same list object is returned on every call and is shared by every tree that uses it.
    /// </summary>
    public ImageList GetImageList() {
        return this.imageList;
    }

    public Image GetUsageImage() {
        return this.usageImage;
    }

    public Image GetFileImage() {
        return this.fileImage;
    }

    public Image GetRootImage() {
        return this.rootImage;
    }

    public Image GetErrorImage() {
        return this.errorImage;
    }

    public Image GetWarningImage() {
        return this.warningImage;
    }

    public Image GetInfoImage() {
        return this.infoImage;
    }

    public Image GetUndoImage() {
        return this.undoImage;
    }

    public Image GetRedoImage() {
        return this.redoImage;
    }

    public Image GetRefactorImage() {
        return this.refactorImage;
    }

    public Image GetDefaultImage() {
        return this.defaultImage;
    }

    /// <summary>
    /// Position of the usage image, which is used for text nodes.
    /// </summary>
    public int GetTextIndex() {
        return this.textIndex;
    }

    public int GetFileIndex() {
        return this.fileIndex;
    }

    public int GetRootIndex() {
        return this.rootIndex;
    }

    public int GetErrorIndex() {
        return this.errorIndex;
    }

    public int GetWarningIndex() {
        return this.warningIndex;
    }

    public int GetInfoIndex() {
        return this.infoIndex;
    }

    public int GetUndoIndex() {
        return this.undoIndex;
    }

    public int GetRedoIndex() {
        return this.redoIndex;
    }

    public int GetRefactorIndex() {
        return this.refactorIndex;
    }

    public int GetDefaultIndex() {
        return this.defaultIndex;
    }

    /// <summary>
    /// Kept alongside the list for callers that need an Image rather than an index.
    /// </summary>
    private Image defaultImage;
    private Image usageImage;
    private Image fileImage;
    private Image rootImage;
    private Image errorImage;
    private Image warningImage;
    private Image infoImage;
    private Image undoImage;
    private Image redoImage;
    private Image refactorImage;

    private ImageList imageList;

    /// <summary>
    /// Positions in imageList, each set once in the constructor.
    /// </summary>
    private int textIndex;
    private int fileIndex;
    private int rootIndex;
    private int errorIndex;
    private int warningIndex;
    private int infoIndex;
    private int undoIndex;
    private int redoIndex;
    private int refactorIndex;
    private int defaultIndex;
}
