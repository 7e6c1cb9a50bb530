namespace Elrevia.Together.ModelPerformers.Basics
{
  using System;
  using System.Collections;
  using Elrevia.Together.OpenAPI3.Model;
  using Elrevia.Together.OpenAPI3.Model.Elements;
  using Elrevia.Together.OpenAPI3.Model.Enums;
  using Elrevia.Together.OpenAPI3.Model.Utils;
  using Elrevia.Together.OpenAPI3.Model.Extension.Performers;
  using Elrevia.Together.ModelBasics.BasicPerformers;
  using Elrevia.SCI;

  /// <summary>
  /// Handles the Paste operation.
  /// </summary>
  public class SciPastePerformer : BasicPastePerformer
  {
    //the element type of an entity nested in another entity
    private const int ELEMENTTYPE_ENTITY = 3;

    //the stack to keep the entity path
    Stack path = new Stack();

    //the old entity path & entity id table
    Hashtable entityPath = new Hashtable();

    //the new entity path & entity id table
    Hashtable newEntityPath = new Hashtable();

    #region Constructors

    /// <summary>
    /// Default constructor. Can be overridden by derived classes.
    /// </summary>
    public SciPastePerformer()
    {
    }

    #endregion

    #region Methods

    /// <summary>
    ///  Determines if a paste operation can be performed.
    /// </summary>
    /// <returns>
    ///  true if a paste operation can be performed.
    /// </returns>
    protected override bool DoCanPaste()
    {
      // Library elements are never pasted, whatever the target parent.
      bool canPaste = false;
      if (CMUtil.IsLibraryElement(Subject))
      {
        return false;
      }

      string subjectType = Subject.getUniqueName().getMetaclass();

      bool isMoveValid = true;

      // Metaclasses not listed here keep the move valid and depend only on the parent check below.
      switch (subjectType)
      {
        case "Project":
          isMoveValid = false;
          break;
        // A class or interface is only pasted when its own source parent and the target's source
        // parent resolve to the same entity id; if either side has no source parent, the paste is
        // refused.
        case "Class":
        case "Interface":
          Entity parentType1 = GetSciParentEntity(GetEntity(Subject).getParent());
          Entity parentType2 = GetSciParentEntity(Parent);
          if (parentType1 != null && parentType2 != null && parentType2.getUniqueName().getID() == parentType1.getUniqueName().getID())
          {
            isMoveValid = true;
          }
          else
          {
            isMoveValid = false;
          }
          break;
        case "Package":
          // Nested entities are lifted to their enclosing package or project first, so the cycle
          // check compares source-backed entities.
          Entity subjectEntity = GetSciParentEntity(GetEntity(Subject));
          Entity parentEntity = GetSciParentEntity(Parent);
          isMoveValid = CanMove_PackageValidation(subjectEntity, parentEntity);
          break;
        case "Operation":
          // Constructors and destructors cannot be pasted; every other operation falls through to
          // the parent check.
          isMoveValid = !PropConverter.getInstance().Str2Bool(((PropertyMap)Subject).getPropertyValue("Constructor")) && !PropConverter.getInstance().Str2Bool(((PropertyMap)Subject).getPropertyValue("Destructor"));
          break;
      }
      
      if (isMoveValid)
      {
        // Even a valid move still needs the target container to accept a child of this metaclass.
        canPaste = ((Container)Parent).canCreateChildEntity(subjectType, null);
      }
      
      return canPaste;
    }

    /// <summary>
    /// Performs a paste.
    /// </summary>
    protected override bool DoPaste()
    {
      bool result = false;
      Entity sourceEntity = GetEntity(Subject);
      if (sourceEntity != null)
      {
        Entity newEntity = PasteElement(sourceEntity);
        if (newEntity != null)
        {
          // A copy gets a new position on the diagram; a cut gets shortcuts that stand in for the
          // moved source element instead.
          if (Buffer.IsCopied)
            SetElementLocation(newEntity);

          if (Buffer.IsCopied == false)
            CreateShortcuts(newEntity, sourceEntity);

          result = true;
        }
      }
      return result;
    }

    /// <summary>
    /// Pastes the element.
    /// </summary>
    /// <param name="objElement">The element to paste.</param>
    /// <returns>
    ///  The pasted <code>Entity</code>, <code>null</code> if the parent cannot create child elements of the given
    ///  metaclass.
    /// </returns>
    protected virtual Elrevia.Together.OpenAPI3.Model.Elements.Entity PasteElement(Elrevia.Together.OpenAPI3.Model.Elements.Entity objElement)
    {
      Elrevia.Together.OpenAPI3.Model.Elements.Entity newEntity = null;

      SciContainer sciParentContainer = CreateSciParentContainer(Parent);
      if (sciParentContainer != null)
      {
        // Pasting works on the underlying code element; a model element with no code element
        // yields null.
        SciElement sciSourceElement = CMUtil.FindCodeElement(objElement);
        if (sciSourceElement != null)
        {
          SciObject sciNewElement = null;
          // A cut is taken only when the parent accepts a copy, so a refusal leaves the source
          // untouched.
          if (Buffer.IsCopied)
            sciNewElement = sciSourceElement.Copy();
          else if (sciParentContainer.CanPaste(sciSourceElement.Copy(), null, false))
            sciNewElement = sciSourceElement.Cut();

          if (sciNewElement != null && sciParentContainer.CanPaste(sciNewElement, null, false))
          {
            SciElement sciPastedElement = sciParentContainer.Paste(sciNewElement, null, false) as SciElement;
            if (sciPastedElement != null)
            {
              // The model entity is built from the pasted code element, keeping the metaclass of
              // the source entity.
              newEntity = CreateEntityFromSciElement(Parent, sciPastedElement, objElement.getUniqueName().getMetaclass());
            }
          }
        }
      }
      
      // ---- For Undo/Redo - collect data to create pasted element ----
      if (newEntity != null)
        PostPasteElement(objElement, newEntity);

      return newEntity;
    }

    /// <summary>
    /// Find or creates the Sci2 parent of the element to be pasted.
    /// </summary>
    /// <param name="entity">The entity which the performer is in charge to create a new Sci2 element.</param>
    /// <returns>The Sci2 parent that has to hold the new element.</returns>
    private SciContainer CreateSciParentContainer(Entity entity)
    {
      SciContainer sciParentContainer = null;

      if (entity != null)
      {
        Entity entityParent = null;
        // For a nested entity, the code container is its parent's parent, and only when that is a
        // package or a project.
        if (entity.getElementType() == ELEMENTTYPE_ENTITY)
        {
          Entity entityParentOfParent = entity.getParent();
          if (entityParentOfParent != null)
          {
            string parentType = entityParentOfParent.getUniqueName().getMetaclass();
            if (Metaclass.IsPackage(parentType))
            {
              entityParent = entityParentOfParent;
            }
            else if ("Project".Equals(parentType))
            {
              // A project has no code element of its own; its root package is the code container.
              sciParentContainer = SciUtils.GetProjectRootPackage(entityParentOfParent.getUniqueName().getName());
            }
          }
        }
        else
        {
          if (entity.getUniqueName().getMetaclass() == "Project")
          {
            sciParentContainer = SciUtils.GetProjectRootPackage(entity.getUniqueName().getName());
          }
          else
          {
            entityParent = entity;
          }
        }

        if (sciParentContainer == null && entityParent != null)
          sciParentContainer = CMUtil.FindCodeElement(entityParent) as SciContainer;
      }

      return sciParentContainer;
    }

    /// <summary>
    /// Finds the parent entity which refers to a proper SCI2 Element. 
    /// It returns the given entity if it is already supported by the SCI2. 
    /// </summary>
    /// <param name="entity">The entity.</param>
    /// <returns>It returns a SCI2 supported entity.</returns>
    private Entity GetSciParentEntity(Entity entity)
    {
      Entity sciEntity = null;

      if (entity != null)
      {
        // Same lifting as in CreateSciParentContainer, but here a project entity is returned as
        // is, not replaced by its root package.
        if (entity.getElementType() == ELEMENTTYPE_ENTITY)
        {
          Entity parentOfParent = entity.getParent();
          if (parentOfParent != null)
          {
            string parentType = parentOfParent.getUniqueName().getMetaclass();
            if (Metaclass.IsPackage(parentType) || "Project".Equals(parentType))
            {
              sciEntity = parentOfParent;
            }
          }
        }
        else
        {
          sciEntity = entity;
        }
      }
      return sciEntity;
    }

    /// <summary>
    /// Creates a model element from a SCI Element.
    /// </summary>
    /// <param name="entity">The parent entity.</param>
    /// <param name="sciElement">The SCI element.</param>
    /// <param name="metaclass">The meta-class of the element.</param>
    /// <returns>The created entity, or the existing one if the entity is already created.</returns>
    private Entity CreateEntityFromSciElement(Entity entity, SciElement sciElement, string metaclass)
    {
      // The pasted code element may already be reflected by a model element; that one is reused,
      // not duplicated.
      Elrevia.Together.OpenAPI3.Model.Elements.Element existingEntity = CMUtil.FindModelElement(sciElement);
      if (existingEntity == null)
      {
        Entity parentContainer = GetSciParentEntity(entity);
        if (parentContainer != null)
        {
          Entity entityTemplate = parentContainer.getModel().createEntityTemplate();
          // The template carries the code element so that the created child is bound to the pasted
          // code.
          entityTemplate.setObjectPropertyValue("SciElement", sciElement);
          existingEntity = ((Container)parentContainer).createChildEntity(metaclass, entityTemplate);
        }
      }

      return existingEntity as Entity;
    }

    /// <summary>
    /// Creates missing data.
    /// </summary>
    /// <param name="oldEntity">The old entity.</param>
    /// <param name="newEntity">The new entity.</param>
    protected virtual void PostPasteElement(Elrevia.Together.OpenAPI3.Model.Elements.Entity oldEntity, Elrevia.Together.OpenAPI3.Model.Elements.Entity newEntity)
    {
      //Add mapping for pasted element new/old Id.
      Buffer.setCreatedId(oldEntity.getUniqueName().getID(), newEntity.getUniqueName().getID());

      // The tables are instance fields, so they must be cleared before each paste or entries from
      // an earlier paste would remap ids.
      path.Clear();
      entityPath.Clear();
      newEntityPath.Clear();

      //visit every old child entity to track entity path
      ProcessChildren(oldEntity, true);

      //visit every new child entity to track entity path
      ProcessChildren(newEntity, false);

      // Old and new children are paired by equal path strings; an old child with no matching new
      // path gets no id mapping.
      IDictionaryEnumerator idic = entityPath.GetEnumerator();

      while (idic.MoveNext())
      {
        int entityID = (int) idic.Key;
        string fullName = idic.Value as string;
        object newEntityID = newEntityPath[fullName];
        int intNewEntityID = -1;
        if (newEntityID != null)
        {
          intNewEntityID = (int) newEntityID;
        }

        // Ids of zero or less are treated as no match.
        if (intNewEntityID > 0)
          Buffer.setCreatedId(entityID, intNewEntityID);
      }

      // ---- Setup Paste-As shortcut's properties as in the source copied shortcut ----
      Reference souceShortcut = Subject as Reference;
      if (souceShortcut != null)
      {
        // Only when the pasted subject was a shortcut are its layout properties carried over to
        // the shortcut of the new entity on its diagram.
        ReferenceCollection diagram = ModelSearchHelper.FindDiagramForEntity(newEntity) as ReferenceCollection;
        if (diagram != null)
        {
          Reference newShortcut = diagram.FindReferenceForOrigin(newEntity);
          if (newShortcut != null)
          {
            CopyDesignProperies(newShortcut, souceShortcut);
          }
        }
      }
    }

    /// <summary>
    /// Iterates over all child entities.
    /// </summary>
    /// <param name="entity">The container which childs to iterator over.</param>
    /// <param name="isOldEntity">flag to identify if the entity is old/new one</param>
    private void ProcessChildren(Entity entity, bool isOldEntity)
    {
      EntityEnumeration children = ((Container)entity).childEntities();
      while (children.hasMoreElements())
      {
        Elrevia.Together.OpenAPI3.Model.Elements.Entity childEntity = children.next();
        int entityID = childEntity.getUniqueName().getID();
        string currEntityPath = GetEntityFullName(childEntity);
        // The path is the chain of ancestor names joined by "//", e.g.
        // "Class@A//Operation@f(int)", so children with equal names under different parents stay
        // distinct.
        if (path.Count > 0)
        {
          currEntityPath = path.Peek().ToString() + "//" + currEntityPath;
        }

        path.Push(currEntityPath);

        //track the entity pair
        if (isOldEntity)
        {
          // Links are recorded only from the source side, so the buffer knows which outgoing links
          // came along.
          if (IsLink(childEntity))
            Buffer.addOutgoingLink(entityID);

          // Duplicate paths among the new children overwrite each other, so only the last one
          // visited is mapped.
          entityPath[entityID] = currEntityPath;
        }
        else
        {
          newEntityPath[currEntityPath] = entityID;
        }

        //continue iterating
        ProcessChildren(childEntity, isOldEntity);

        // Pop after the recursion so that siblings get their own parent's path, not the previous
        // sibling's.
        path.Pop();
      }
    }

    /// <summary>
    /// Gets the entity's full name which can uniquely identify this entity.
    /// </summary>
    /// <param name="entity">the specified entity</param>
    /// <returns>return the entity's full name in this format: MetaClass@Name;</returns>
    private string GetEntityFullName(Elrevia.Together.OpenAPI3.Model.Elements.Entity entity)
    {
      string fullName;
      string metaclassName = entity.getUniqueName().getMetaclass();
      string name = null;

      if ("Operation".Equals(metaclassName))
      {
        // Operations use their code signature, so overloads with the same name get different keys.
        SciMethod method = CMUtil.FindCodeElement(entity) as SciMethod;
        if (method != null)
        {
          name = method.Signature;
        }
      }

      if (name == null)
      {
        name = entity.getPropertyValue("$name");
      }

      // If neither a signature nor a name is found, the key ends in an empty name after "@".
      fullName = metaclassName + "@" + name;
      return fullName;
    }

    /// <summary>
    /// Validates if it is possible to move the element under a package aspect.
    /// </summary>
    /// <param name="objPackageToPaste">The package to be pasted.</param>
    /// <param name="objParentPackage">The parent element of the package</param>
    /// <returns>true, if it is possible to paste the element</returns>
    private bool CanMove_PackageValidation(Entity objPackageToPaste, Entity objParentPackage)
    {
      bool result = false;

      if (objPackageToPaste != null && objParentPackage != null)
      {
        result = true;
        // Walks up from the target parent; meeting the pasted package means it would be pasted
        // into itself or a descendant.
        while (objParentPackage != null)
        {
          if ((objParentPackage.getUniqueName().getID() == objPackageToPaste.getUniqueName().getID()))
          {
            result = false;
            break;
          }
          objParentPackage = objParentPackage.getParent();
        }
      }
      return result;
    }

    #endregion
  }
}
