/*
 * Deletes the selected Reference elements from the view that contains them. IsApplicable and
 * CanApply require every subject to be a plain reference inside a reference collection. Apply
 * wraps the work in a ModelBatch run by the model's transaction helper, which calls batchProcess
 * with the subject enumerator; batchProcess goes through processSelection to deleteReference for
 * each reference. deleteReference also removes the references tied to an association class, so the
 * class and its connector or link aspect leave the view together.
 */
using System;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Actions.Utils;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.Model.Utils.Batch;


namespace Elrevia.Together.Diagram.Basics.Actions
{
  /// <summary>
  /// 
  /// </summary>
  public class DeleteFromViewAction : BaseDiagramAction
  {
    public DeleteFromViewAction(ActionInitializer initializer)
      : base(initializer)
    {
    }

    #region IAction
    /// <summary>
    /// Every subject must be a Reference that has no referenced_property, is not itself a
    /// collection and sits in a parent ReferenceCollection. The first subject that fails ends the
    /// loop with false.
    /// </summary>
    public override bool IsApplicable(IActionContext context)
    {
      bool applicable = false;

      if (base.IsApplicable(context) && context.SubjectCount > 0)
      {
        applicable = true;
        IElementEnumerator selected = context.GetSubjects();
        while (selected.MoveNext() && applicable != false)
        {
          if (!(selected.CurrentElement is Reference))
          {
            applicable = false;
            break;
          }
          else
          {
            Reference reference = selected.CurrentElement as Reference;
            if (reference.hasProperty("referenced_property"))
            {
              applicable = false;
              break;
            }
            if (reference is ReferenceCollection)
            {
              applicable = false;
              break;
            }
            else
            {
              ReferenceCollection parentCollection = reference.getParentReference() as ReferenceCollection;

              if (parentCollection != null)
              {
                // Inside a default-diagram meta family, imported references always pass and
                // diagram-category references fail. Any other reference passes only when the
                // parent's meta info cannot hold a child of that reference's registration class.
                if (parentCollection.getMetaInfo().TheMetaFamily == "mf:defaultDiagram")
                {
                  if (reference.hasProperty("$imported"))
                  {
                    continue;
                  }
                  else if (reference.getMetaInfo().TheMetaCategory == "Category_Diagram")
                  {
                    applicable = false;
                    break;
                  }
                  else if (!(applicable = !isReferenceApplicable(parentCollection, reference.getMetaInfo().TheRegistrationClass)))
                  {
                    break;
                  }
                }
                else if (applicable && REF_CLASS_OBJECT.Equals(
                  reference.getMetaInfo().TheRegistrationClass))
                {
                  applicable = !isReferenceApplicable(parentCollection, reference);
                }
              }
              else
              {
                applicable = false;
                break;
              }
            }
          }
        }
      }

      return applicable;
    }

    /// <summary>
    /// Only Reference subjects are checked, and each needs a non-null getReferenceCollection.
    /// Subjects of other kinds are ignored.
    /// </summary>
    public override bool CanApply(IActionContext context)
    {
      bool canApply = false;
      if (0 < context.SubjectCount)
      {
        canApply = true;
        IElementEnumerator selected = context.GetSubjects();
        while (selected.MoveNext())
        {
          if (selected.Current is Reference)
          {
            Reference reference = selected.Current as Reference;
            ReferenceCollection parentCollection = reference.getReferenceCollection();
            if (null == parentCollection)
            {
              canApply = false;

              break;
            }
          }
        }
      }

      return canApply;
    }

    /// <summary>
    /// The subject enumerator is the single batch argument, so batchProcess reads it from args[0].
    /// Returns true however many deletions were vetoed.
    /// </summary>
    public override bool Apply(IActionContext context)
    {
      ModelTransactionHelper modelTransactionHelper = Elrevia.Together.OpenAPI3.Model.Elements.ModelAccess.getInstance().getTransactionHelper();
     
      ModelBatch modelBatch = new ModelBatch(this.batchProcess);
      modelTransactionHelper.ExecuteBatchProcess(modelBatch, new object[] { context.GetSubjects() });
      
      return true;
    }

    public override bool CanProcessSeveralSubjects
    {
      get
      {
        return true;
      }
    }
    #endregion

    #region private methods

    /// <summary>
    /// True only for sequence and collaboration diagrams whose first Interaction Container Link
    /// child has, as its destination, the very object that is the parent of the subject's entity.
    /// The comparison is by reference identity, not by Equals.
    /// </summary>
    private bool isReferenceApplicable(ReferenceCollection collection, Reference subject)
    {
      string referenceClass = collection.getMetaInfo().TheRegistrationClass;
      bool result = false;
      if (REF_CLASS_SEQUENCE_DIAGRAM.Equals(referenceClass) ||
        REF_CLASS_COLLABORATION_DIAGRAM.Equals(referenceClass))
      {
        Entity child = ModelSearchHelper.FindFirstChildEntityByMetaclass(collection, MC_INTERACTION_CONTAINER);
        if (child != null)
        {
          Entity destination = child.Destination as Entity;
          if ((object)destination == (object)subject.getEntity().getParent())
          {
            result = true;
          }
        }
      }
      return result;
    }

    /// <summary>
    /// Answers whether the collection's meta info can hold a child node of the given registration
    /// class.
    /// </summary>
    private bool isReferenceApplicable(ReferenceCollection collection, string referenceClass)
    {
      return collection.getMetaInfo().canHaveChildNode(referenceClass);
    }

    /// <summary>
    /// 
    /// </summary>
    /// <param name="args">The first item should be the enumerator of the selected elements.</param>
    private object batchProcess(params object[] args)
    {
      processSelection(args[0] as IElementEnumerator);
      return true;
    }

    private void processSelection(IElementEnumerator selected)
    {
      while (selected.MoveNext())
      {
        // Entries that are not References are skipped.
        Reference subject = selected.Current as Reference;
        if (null != subject)
        {
          deleteReference(subject);
        }
      }
    }
    /// <summary>
    /// Actually this method contains the real action.
    /// </summary>
    /// <param name="subject"></param>
    protected virtual void deleteReference(Reference subject)
    {
      // The try covers every step, so a VetoException from a related reference also skips deleting
      // the subject.
      try
      {
        // Delete from view also removes the connector aspects of an association class
        if(subject.getUniqueName().getMetaclass()==METACLASS_ASSOCIATION_CLASS)
        {
          // delete the connector aspect that is associated to the association class
          ReferenceEnumeration enumeration = subject.references();
          while(enumeration.hasMoreElements())
          {
            Reference reference = enumeration.next();
            if(reference.getUniqueName().getMetaclass()==METACLASS_ASSOCIATION_CLASS_CONNECTOR 
              && reference.Destination!=null)
            {
              reference.Destination.delete();
            }
          }
        }
        else if(subject.getUniqueName().getMetaclass()==METACLASS_ASSOCIATION_CLASS_LINK)
        {
          // or the association class if the aspect reference is deleted
          Entity associationAsClass =  ModelAccess.getInstance().findElement(subject.getEntity().getPropertyValue("@associationAsClass")) as Entity;

          if(associationAsClass!=null)
          {
            // Deletes every sibling reference in the same parent whose entity equals the
            // association class named by @associationAsClass; there may be more than one.
            ReferenceEnumeration enumeration = subject.getParentReference().references();
            while(enumeration.hasMoreElements())
            {
              Reference reference = enumeration.next();
              if(associationAsClass.Equals(reference.getEntity()))
              {
                reference.delete(); 

              }
            }
          }
        }

        // The subject itself is deleted last, after its related references.
        subject.delete();
      }
      catch (Elrevia.Together.OpenAPI3.Model.Elements.VetoException)
      {
        // Delete canceled.
      }
    }
    #endregion

    #region fields

    /// <summary>
    /// Registration class names that IsApplicable compares with the meta info of collections and
    /// references.
    /// </summary>
    private static readonly string REF_CLASS_SEQUENCE_DIAGRAM = "rc:Sequence Diagram";
    private static readonly string REF_CLASS_COLLABORATION_DIAGRAM = "rc:Collaboration Diagram";
    private static readonly string REF_CLASS_OBJECT = "Object";

    private static readonly string MC_INTERACTION_CONTAINER = "Interaction Container Link";

    private static readonly string METACLASS_ASSOCIATION_CLASS = "AssociationClass";
    private static readonly string METACLASS_ASSOCIATION_CLASS_LINK = "AssociationClassLinkAspect";
    private static readonly string METACLASS_ASSOCIATION_CLASS_CONNECTOR = "AssociationClassConnectorAspect";

    #endregion
  }
}
