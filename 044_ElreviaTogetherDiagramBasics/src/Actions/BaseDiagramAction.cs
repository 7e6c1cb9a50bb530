/*
 * Serves as the base for diagram commands: Apply succeeds with no work unless overridden, and
 * multi-subject support is fixed at construction. Helpers resolve the subject to its model entity
 * and write element properties into the context's template. GetTemplate creates a template and
 * adds it to the context as "$template" when the context has none, and the property helper creates
 * the template's "ElementProperties" table in the same on-demand way.
 */
using System.Collections;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Actions.Utils;
using Elrevia.Together.OpenAPI3.Model;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;

namespace Elrevia.Together.Diagram.Basics.Actions
{
  public abstract class BaseDiagramAction : AbstractAction
  {
    /// <summary>
    /// False unless set by the three-argument constructor.
    /// </summary>
    private bool m_blnMultiSubjects;

    public BaseDiagramAction()
    {
    }

    public BaseDiagramAction(AbstractAction.ActionInitializer objInitializer) : base(objInitializer)
    {
    }

    public BaseDiagramAction(AbstractAction.ActionInitializer initializer, bool blnMultiSubjects) : this(initializer)
    {
      this.m_blnMultiSubjects = blnMultiSubjects;
    }

    public override bool Apply(IActionContext context)
    {
      return true;
    }

    protected void AddElementPropertyToContext(IActionContext context, string propName, string propValue)
    {
      // A null name or value is ignored rather than stored.
      if ((propName != null) && (propValue != null))
      {
        Hashtable htProps = this.getProperties(context);
        if (htProps != null)
          htProps[propName] = propValue;
      }
    }

    public override bool CanProcessSeveralSubjects
    {
      get
      {
        return this.m_blnMultiSubjects;
      }
    }

    protected Entity GetRealSubject(IActionContext context)
    {
      return this.GetEntity(context.Subject);
    }

    protected Entity GetEntity(Element element)
    {
      Entity entity;
      // A reference is resolved to the entity it points to; any other element that is not an
      // entity gives null.
      if (element is Reference)
        entity = (element as Reference).getEntity();
      else
        entity = element as Entity;
      return entity;
    }

    protected int GetEntityId(Element element)
    {
      // -1 means the element resolves to no entity.
      int id = -1;
      Entity entity = this.GetEntity(element);
      if (entity != null)
        id = entity.getUniqueName().getID();
      return id;
    }

    protected Entity GetTemplate(IActionContext context)
    {
      Entity templ = context.Template;
      if (templ == null)
      {
        templ = ModelAccess.getInstance().createReferenceCollectionTemplate();
        Hashtable ht = new Hashtable();
        ht["$template"] = templ;
        ActionsAccess.ContextCreator.AddContextParameters(context, ht);
      }
      return templ;
    }

    private Hashtable getProperties(IActionContext a_Context)
    {
      Entity templ = this.GetTemplate(a_Context);

      Hashtable p = templ.getObjectPropertyValue("ElementProperties") as Hashtable;
      if (p == null)
      {
        p = new Hashtable();
        templ.setObjectPropertyValue("ElementProperties", p);
      }
      return p;
    }
  }
}
