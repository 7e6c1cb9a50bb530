/*
 * Lazily created singleton that identifies the refactoring preview pane kind to the message pane
 * manager, with a localized name and a fixed Guid.
 */
using System;
using Elrevia.Together.OpenAPI3.IDECore.MessagePane;
using System.Reflection;
using Elrevia.Together.OpenAPI3.Resources;
using System.Windows.Forms;

namespace Elrevia.Together.Refactoring.Manager.Preview
{
  class RefactoringPaneType : IMessagePaneType
  {
    private static RefactoringPaneType _instance = null;

    public static RefactoringPaneType Instance
    {
      get
      {
        if (_instance == null)
        {
          _instance = new RefactoringPaneType();
        }
        return _instance;
      }
    }

    public string Name
    {
      get 
      {
        // Looked up from the "preview.title" key on each read.
        return com.elrevia.refactoring.service.I18n.getInstance().loadString("preview.title");
      
      }
    }

    public Guid Guid
    {
      get 
      {
        // A new Guid is parsed on each call, always with the same value, so value comparisons stay
        // stable.
        return new Guid("{B84899E8-C3DA-4C19-8E40-6746A2C56FA4}");
      }
    }

    protected IResProvider ResProvider
    {
      get
      {
        return ResourcesAccess.ResManager.AssemblyResourceProvider(Assembly.GetCallingAssembly());
      }
    }

  }
}
