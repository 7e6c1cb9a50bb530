/*
 * Loads the refactoring preview and action bitmaps from assembly resources once, through the
 * lazily created Instance. It keeps them both as Image properties and in one shared ImageList.
 * Each image is added to the list in a fixed order and its position is recorded, so tree nodes can
 * pick icons by index. The "refactoring" resource is loaded twice, for the tab and for the preview
 * root, so the list holds it at two positions.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using Elrevia.Together.OpenAPI3.Resources;

namespace Elrevia.Together.Refactoring.Manager.Preview
{
  class PreviewImages
  {
    /// <summary>
    /// Created on the first read of Instance and kept from then on.
    /// </summary>
    private static PreviewImages _instance = null;

    /// <summary>
    /// Positions in _imageList, set once by the constructor and meaningful only for that list.
    /// </summary>
    private int _iconPreviewUsageIndex;
    private int _iconPreviewFileIndex;
    private int _iconPreviewRootIndex;
    private int _iconPreviewErrorIndex;
    private int _iconPreviewWarningIndex;
    private int _iconPreviewInfoIndex;
    private int _iconActionsUndoIndex;
    private int _iconActionsRedoIndex;
    private int _iconActionsRefactorIndex;
    private int _iconTabRefactoringIndex;

    /// <summary>
    /// Each is loaded from the resource key named in the constructor and also added to _imageList.
    /// </summary>
    private Image _previewUsage;
    private Image _previewFile;
    private Image _previewRoot;
    private Image _previewError;
    private Image _previewWarning;
    private Image _previewInfo;
    private Image _actionsUndo;
    private Image _actionsRedo;
    private Image _actionsRefactor;
    private Image _tabRefactoring;

    private ImageList _imageList;

    public PreviewImages()
    {
      _tabRefactoring = this.ResProvider.GetBitmap("refactoring");
      _previewUsage = this.ResProvider.GetBitmap("preview.usage");
      _previewFile = this.ResProvider.GetBitmap("preview.file");
      // Same key as the tab image, loaded again so the root has its own list position.
      _previewRoot = this.ResProvider.GetBitmap("refactoring");
      _previewError = this.ResProvider.GetBitmap("preview.error");
      _previewWarning = this.ResProvider.GetBitmap("preview.warning");
      _previewInfo = this.ResProvider.GetBitmap("preview.info");
      _actionsUndo = this.ResProvider.GetBitmap("actions.undo");
      _actionsRedo = this.ResProvider.GetBitmap("actions.redo");
      _actionsRefactor = this.ResProvider.GetBitmap("actions.refactor");
 
      _imageList = new ImageList();
      // i is read and then increased after each Add, so every index equals its image's position:
      // tab 0, usage 1, file 2, root 3, error 4, warning 5, info 6, undo 7, redo 8, refactor 9.
      // Reordering or inserting an Add shifts every later index.
      int i = 0;
     
      _imageList.Images.Add(_tabRefactoring);
      _iconTabRefactoringIndex = i++;

      _imageList.Images.Add(_previewUsage);
      _iconPreviewUsageIndex = i++;

      _imageList.Images.Add(_previewFile);
      _iconPreviewFileIndex = i++;
      
      _imageList.Images.Add(_previewRoot);
      _iconPreviewRootIndex = i++;
     
      _imageList.Images.Add(_previewError);
      _iconPreviewErrorIndex = i++;

      _imageList.Images.Add(_previewWarning);
      _iconPreviewWarningIndex = i++;

      _imageList.Images.Add(_previewInfo);
      _iconPreviewInfoIndex = i++;

      _imageList.Images.Add(_actionsUndo);
      _iconActionsUndoIndex = i++;

      _imageList.Images.Add(_actionsRedo);
      _iconActionsRedoIndex = i++;

      _imageList.Images.Add(_actionsRefactor);
      _iconActionsRefactorIndex = i++;
      
    }


    #region Public Static Members

    /// <summary>
    /// Returns the same object on every call after the first; PreviewTree reads both the list and
    /// the indexes from it, so they always agree.
    /// </summary>
    public static PreviewImages Instance
    {
      get
      {
        if (_instance == null)
        {
          _instance = new PreviewImages();
        }
        return _instance;
      }
    }
    #endregion



    /// <summary>
    /// Asks the resource manager for a provider for the assembly that Assembly.GetCallingAssembly
    /// reports, on every access instead of caching one.
    /// </summary>
    protected IResProvider ResProvider
    {
      get
      {
        return ResourcesAccess.ResManager.AssemblyResourceProvider(Assembly.GetCallingAssembly());
      }
    }
    #region Public Members

    /// <summary>
    /// Shared by every tree that assigns it; the index properties below are positions in this list.
    /// </summary>
    public ImageList Images
    {
      get
      {
        return _imageList;
      }
    }

    public Image PreviewUsage
    {
      get
      {
        return _previewUsage;
      }
    }

    public Image PreviewFile
    {
      get
      {
        return _previewFile;
      }
    }

    public Image PreviewRoot
    {
      get
      {
        return _previewRoot;
      }
    }

    public Image PreviewError
    {
      get
      {
        return _previewError;
      }
    }
    
    public Image PreviewWarning
    {
      get
      {
        return _previewWarning;
      }
    }

    public Image PreviewInfo
    {
      get
      {
        return _previewInfo;
      }
    }
    
    public Image ActionsUndo
    {
      get
      {
        return _actionsUndo;
      }
    }
    
    public Image ActionsRedo
    {
      get
      {
        return _actionsRedo;
      }
    }
    
    public Image ActionsRefactor
    {
      get
      {
        return _actionsRefactor;
      }
    }
    public Image TabRefactoring
    {
      get
      {
        return _tabRefactoring;
      }
    }


    /// <summary>
    /// Meaningful as a TreeNode.ImageIndex only when the node's tree uses Images as its ImageList.
    /// </summary>
    public int PreviewUsageIndex
    {
      get
      {
        return _iconPreviewUsageIndex;
      }
    }

    public int PreviewFileIndex
    {
      get
      {
        return _iconPreviewFileIndex;
      }
    }

    public int PreviewRootIndex
    {
      get
      {
        return _iconPreviewRootIndex;
      }
    }

    public int PreviewErrorIndex
    {
      get
      {
        return _iconPreviewErrorIndex;
      }
    }

    public int PreviewWarningIndex
    {
      get
      {
        return _iconPreviewWarningIndex;
      }
    }
    public int PreviewInfoIndex
    {
      get
      {
        return _iconPreviewInfoIndex;
      }
    }

    public int ActionsUndoIndex
    {
      get
      {
        return _iconActionsUndoIndex;
      }
    }

    public int ActionsRedoIndex
    {
      get
      {
        return _iconActionsRedoIndex;
      }
    }

    public int ActionsRefactorIndex
    {
      get
      {
        return _iconActionsRefactorIndex;
      }
    }

    public int TabRefactoringIndex
    {
      get
      {
        return _iconTabRefactoringIndex;
      }
    }

    #endregion
  }
}
