/*
 * Wraps a diagram document from the Together diagram or QA document managers so the IDE can drive
 * it through IBDSDiagramDocument. Create first merges external model changes, then
 * GetDiagramDocument picks a manager by file extension; the result is wrapped and the wrapper
 * subscribes to its close event. When the wrapped document closes, OnDiagramClosed unsubscribes
 * and clears m_document. After that, every member except CanSelectAll does nothing or returns
 * false, null or an empty string.
 */
using System;
using System.IO;
using System.Windows.Forms;

using Elrevia.Studio.Interop;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Studio.Together.Impl;

using Elrevia.Together.InternalAPI.Diagram;
using Elrevia.Together.InternalAPI.Diagnostics;
using Elrevia.Together.InternalAPI.QA;
using Elrevia.Together.InternalAPI.Util.Persistence;
using Elrevia.Together.Core;
using Elrevia.Together.InternalAPI.IDEInterop;

using Elrevia.Together.OpenAPI3.Model;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Resources;

namespace Elrevia.Studio.Together.Document
{
  public class QUAVABEXDiagramDocument : IBDSDiagramDocument
  {
    /// <summary>
    /// Holds the last non-null file name read from the wrapped document, so GetFileName keeps
    /// returning it if the document's FileName later turns null.
    /// </summary>
    private string m_fileName;
    private IDiagramDocument m_document;

    public static IDiagramDocument GetDiagramDocument(string fileName, bool create)
    {
      IDiagramDocument document = null;
	    // The extension match is exact and case-sensitive: "chart.mtsbar" trims to "mtsbar" and
	    // goes to the QA manager, while "chart.MTSBAR" falls through to the model-support branch.
	    string extension = Path.GetExtension(fileName);
      string extensionWithoutDot = extension.TrimStart('.');
      if ("mtsbar" == extensionWithoutDot
        || "mtskiviat" == extensionWithoutDot)
      {
        IQADocumentManager documentManager = TogetherCore.GetServiceProvider().GetService(typeof(IQADocumentManager)) as IQADocumentManager;
        if (documentManager.IsDiagramAllowedToOpen(fileName))
        {
          // The QA lookup takes no create flag, so create only affects model diagrams.
          document = documentManager.getDocument(fileName);
        }
      }
      else
      {
        // Check if the diagram belongs to the Model Support
        // Display the document if it belongs to the Model Support
        if (ModelSupportFiles.Instance.isModelDiagramFile(fileName))
        {
          IDiagramDocumentManager documentManager = TogetherCore.GetServiceProvider().GetService(typeof(IDiagramDocumentManager)) as IDiagramDocumentManager;
          if (documentManager.IsDiagramAllowedToOpen(fileName))
          {
            document = documentManager.getDocument(fileName, create);
          }
        }
      }
      return document;
    }

    /// <summary>
    /// Private so that instances only come from Create, which also attaches the close handler.
    /// </summary>
    private QUAVABEXDiagramDocument(IDiagramDocument document)
    {
      m_document = document;
    }

    public static QUAVABEXDiagramDocument Create(string fileName)
    {
      try
      {
        // Runs before the lookup, so the document is read from the model after external edits are
        // merged.
        ModelAccess.getInstance().synchronizeExternalChanges();
        IDiagramDocument newDocument = GetDiagramDocument(fileName, true);
        if (null == newDocument)
        {
          return null;
        }

        QUAVABEXDiagramDocument quavaBexDiagramDocument = new QUAVABEXDiagramDocument(newDocument);

        // Without this subscription the wrapper would keep forwarding calls to a document that has
        // already closed.
        newDocument.DocumentClosed += new DiagramDocumentEventHandler(quavaBexDiagramDocument.OnDiagramClosed);
 
        return quavaBexDiagramDocument;
      }
      catch (Exception e)
      {
        // Any exception from the sync or the lookup is logged and reported as null, the same
        // result as "no document", so callers cannot tell the two apart.
        GlobalLog.Instance.TraceException(string.Empty, null, e);
        return null;
      }
    }

    public void OnDiagramClosed(IDiagramDocument doc)
    {
      // Removal with a fresh delegate works because C# delegate equality compares target and
      // method, not instance identity.
      doc.DocumentClosed -= new DiagramDocumentEventHandler(OnDiagramClosed);
      m_document = null;
    }

    #region IBDSDiagramDocument implementation
    
		public bool CanCopy()
    {
      if( m_document == null )
      {
        return false;
      }
      return m_document.CanCopy();
    }    

    public bool CanCut()
    {
      if( m_document == null )
      {
        return false;
      }
      return m_document.CanCut();
    }

    public bool CanPaste()
    {
      if( m_document == null )
      {
        return false;
      }
      return m_document.CanPaste();
    }    

    /// <summary>
    /// Stays true even after the document closes; SelectAll then returns without doing anything.
    /// </summary>
    public bool CanSelectAll()
    {
      return true;
    }

    public bool CanPrint()
    {
      if( m_document == null )
      {
        return false;
      }
      return m_document.CanPrint();
    }

    public bool CanDelete()
    {
      if( m_document == null )
      {
        return false;
      }
      return m_document.CanDelete();
    }

    public bool CanUndo()
    {
      if( m_document == null )
      {
        return false;
      }
      return m_document.CanUndo();      
    }

    public bool CanRedo()
    {
      if( m_document == null )
      {
        return false;
      }
      return m_document.CanRedo();
    }

    public void Copy()
    {
      if( m_document == null )
      {
        return;        
      }
      m_document.Copy();
    }    

    public void Cut()
    {
      if( m_document == null )
      {
        return;        
      }
      m_document.Cut();
    }    

    public void Paste()
    {
      if( m_document == null )
      {
        return;        
      }
      m_document.Paste();
    }    

    public void Delete()
    {
      if( m_document == null )
      {
        return;        
      }
      m_document.Delete();
     }    

    public void SelectAll()
    {
      if( m_document == null )
      {
        return;        
      }
      m_document.SelectAll();
    }

    public void Undo()
    {
      if (m_document == null)
      {
        return;
      }

      m_document.Undo(1);
    }

    public void Redo()
    {
      if (m_document == null)
      {
        return;
      }

      m_document.Redo(1);
    }

    public void Print()
    {
      if( m_document == null )
      {
        return;
      }
      m_document.Print();
    }

    public IInteropWindow GetInteropWindow()
    {
      if (m_document == null)
      {
        return null;
      }

      // Open runs on every call, before the control is fetched.
      m_document.Open();

      System.Windows.Forms.Control control = m_document.GetControl();
      
      if( control != null )
      {
        // Pressing help on the diagram control shows the IDE help for the diagram view keyword
        // through HelperListener.
        control.HelpRequested += new HelpEventHandler(new HelperListener("Help.Topic.DiagramView").HelpRequested);
      }

      return new InteropWindow( control, true );
    }

    public void Save()
    {
      if( m_document == null )
      {
        return;
      }

      // Saving is skipped entirely while file monitoring is off; the cast throws if the IDE
      // service is not a QUAVABEXIdeServiceImpl.
      if(((QUAVABEXIdeServiceImpl)IdeService.Instance).FileMonitoringEnable)
        m_document.Save();
    }

    public bool IsModified()
    {
      if( m_document == null )
      {
        return false;
      }
      // "Modified" is the wrapped document's dirty flag.
      return m_document.IsDirty();
    }

    public string GetName()
    {
      if( m_document == null )
      {
        return String.Empty;
      }
      // The displayed name is the document name placed into a format string taken from the
      // resources.
      string nameFormat = ResourcesAccess.ResManager.CallerResourceProvider().GetString("DiagramNameFormat");
      return string.Format(nameFormat, m_document.Name);
    }

    public string GetFileName()
    {
      if( m_document == null )
      {
        return String.Empty;
      }
      // Only a non-null name overwrites the cache, so a null FileName returns the last name seen,
      // or null if none was ever seen.
      if ( m_document.FileName != null  )
      {
        m_fileName = m_document.FileName;
      }      

      return m_fileName;
    }

    #endregion
  }
}
