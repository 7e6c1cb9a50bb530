/*
 * Builds an action menu from an action set and defines the copy and cut actions that can appear in
 * it. ActionMenuBuilder walks the actions in set order. For each action it finds its top-level
 * group, its nearest submenu group and the group it sits under inside that submenu. By comparing
 * those groups with the previous action's, it adds action items, separators and submenus.
 * ActionMenuItem is the node type it adds, and nested items go in through a submenu item's
 * AddItem. ElementAction keeps the multi-subject flag and resolves references to entities, while
 * CopyAction and CutAction filter out link elements and hand the rest to the model clipboard in
 * PostApply.
 */
using System;
using System.Collections;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Actions.Menu;
using Elrevia.Together.OpenAPI3.Actions.Utils;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;

internal class ActionMenuBuilder : IActionMenuBuilder
{
  #region IActionMenuBuilder Members

  /// <summary>
  /// Returns an empty menu when actionSet is null. Actions with no group are skipped and leave the
  /// tracking variables unchanged. Groups are matched by Name, so distinct groups with equal names
  /// count as one.
  /// </summary>
  public IActionMenu BuildMenu(IActionSet actionSet, IActionContext context)
  {
    ActionMenu menu = new ActionMenu();
    if (actionSet != null)
    {
      // Set from actionOutterActionGroup after each placed action, so it holds the previous placed
      // action's top-level group; null until the first action is placed.
      IActionGroup lastSubmenuGroup = null;
      // Holds the previous placed action's placed-under group.
      IActionGroup lastOuterMenuGroup = null;
      // Holds the previous placed action's submenu group, or null if it had none.
      IActionGroup lastPlacedUnderGroup = null;
      ActionMenuItem lastSubmenu = null;
      bool hasOwnSubmenu = false;

      for (int ii = actionSet.Count, jj = 0; jj < ii; ++jj)
      {
        IAction action = actionSet[jj];
        IActionGroup actionOutterActionGroup = this.GetOuterMenuGroup(action, context);
        IActionGroup actionPlacedUnderGroup = this.GetParentPlacedUnderGroup(action, context);
        IActionGroup actionSubmenuGroup = this.GetParentSubmenuGroup(action, context);
        if (actionOutterActionGroup != null)
        {
          hasOwnSubmenu =  actionSubmenuGroup != null;
          if (lastSubmenuGroup == null)
          {
            if (hasOwnSubmenu)
            {
              lastSubmenu = ActionMenuItem.CreateSubmenu(actionSubmenuGroup);
              menu.AddItem(lastSubmenu);
            }
          }
          else
          {
            // A change of top-level group starts a new section: for outer groups Edit, Edit, View,
            // a separator goes in only before the View item.
            if (!lastSubmenuGroup.Name.Equals(actionOutterActionGroup.Name))
            {
              menu.AddItem(ActionMenuItem.CreateSeparator());
            }
            if (hasOwnSubmenu)
            {
              // Consecutive actions under the same submenu group share one submenu item. A new one
              // is opened when the previous action had no submenu or a differently named one.
              if (lastPlacedUnderGroup == null || !actionSubmenuGroup.Name.Equals(lastPlacedUnderGroup.Name))
              {
                lastSubmenu = ActionMenuItem.CreateSubmenu(actionSubmenuGroup);
                menu.AddItem(lastSubmenu);
              }
            }
          }
          
          // The item is built with the action set's own context, not the context parameter.
          ActionMenuItem menuItem = ActionMenuItem.CreateForAction(action, actionSet.Context);
          if (hasOwnSubmenu)
          {
            if (lastOuterMenuGroup != null)
            {
              // Inside a submenu, a change of placed-under group adds a separator: two actions in
              // submenu S under P1 then P2 give one submenu holding item, separator, item.
              // actionPlacedUnderGroup is non-null here because GetParentPlacedUnderGroup returns
              // a group whenever a submenu ancestor exists.
              if (!actionPlacedUnderGroup.Name.Equals(lastOuterMenuGroup.Name))
              {
                lastSubmenu.AddItem(ActionMenuItem.CreateSeparator());
              }
            }
            lastSubmenu.AddItem(menuItem);
          }
          else
          {
            menu.AddItem(menuItem);
          }
          // Updated only for placed actions, so each comparison is against the last action that
          // reached the menu.
          lastPlacedUnderGroup = actionSubmenuGroup;
          lastSubmenuGroup = actionOutterActionGroup;
          lastOuterMenuGroup = actionPlacedUnderGroup;
        }
      }
    }
    return menu;
  }

  public IActionMenu BuildMenu(IActionContext context)
  {
    // Fetches the actions available for the context from the registry and delegates to the other
    // overload.
    IActionSet actionSet = ActionsAccess.ActionRegistry.GetActions(context);
    return this.BuildMenu(actionSet, context);
  }

  #endregion
  #region private ActionMenuBuilder methods
  /**
   *
   * Returns the top level menu group.
   */
  private IActionGroup GetOuterMenuGroup(IAction action, IActionContext actionContext)
  {
    // Climbs ParentGroup links to the root group; stays null when the action has no group.
    IActionGroup menuGroup = action.GetUIDescriptor(actionContext).ActionGroup;
    if (menuGroup != null)
    {
      for (IActionGroup parentGroup = menuGroup.ParentGroup; parentGroup != null; parentGroup = parentGroup.ParentGroup)
      {
        menuGroup = parentGroup;
      }
    }
    return menuGroup;
  }
  /**
   * Returns the parent submenu of the initial menu group.
   */
  private IActionGroup GetParentSubmenuGroup(IAction action, IActionContext actionContext)
  {
    // The action's own group counts if it is itself a submenu.
    IActionGroup menuGroup = action.GetUIDescriptor(actionContext).ActionGroup;
    IActionGroup submenuActionGroup = null;
    for (; (menuGroup != null); menuGroup = menuGroup.ParentGroup)
    {
      if (menuGroup.IsSubmenu)
      {
        submenuActionGroup = menuGroup;
        break;
      }
    }
    return submenuActionGroup;
  }
  /**
   * Returns the menu group under which the action is placed inside its submenu, or null if the action is not in a submenu.
   */
  private IActionGroup GetParentPlacedUnderGroup(IAction action, IActionContext actionContext)
  {
    // placedUnder trails one step behind menuGroup, so when a submenu is found it is that
    // submenu's child on the path. If the action's own group is the submenu, that group itself is
    // returned.
    IActionGroup menuGroup = action.GetUIDescriptor(actionContext).ActionGroup;
    IActionGroup placedUnder = menuGroup;
    IActionGroup submenuGroup = null;
    for (; (menuGroup != null); menuGroup = menuGroup.ParentGroup)
    {
      if (menuGroup.IsSubmenu)
      {
        submenuGroup = placedUnder;
        break;
      }
      placedUnder = menuGroup;
    }
    return submenuGroup;
  }
  #endregion
}

internal partial class ActionMenuItem: IActionMenuItem
{
  private IAction action;
  private IActionContext actionContext;
  private ActionMenu submenu;
  private IActionGroup actionGroup;
  private IActionUIDescriptor descriptor;

  public static ActionMenuItem CreateForAction(IAction action, IActionContext ctx)
  {
    return new ActionMenuItem(0, action, null, ctx);
  }
  /// <summary>
  /// A separator carries no action, group or context.
  /// </summary>
  public static ActionMenuItem CreateSeparator()
  {
    return new ActionMenuItem(1, null, null, null);
  }
  public static ActionMenuItem CreateSubmenu(IActionGroup actionGroup)
  {
    return new ActionMenuItem(2, null, actionGroup, null);
  }
  #region IActionMenuItem Members

  public IAction Action
  {
    get
    {
      return action;
    }
  }

  public bool Checked
  {
    get
    {
      return descriptor.Checked;
    }
  }

  public IActionMenu Submenu
  {
    get
    {
      return submenu;
    }
  }

  #endregion
  /// <summary>
  /// Forwards to the nested menu; BuildMenu calls it only on items made by CreateSubmenu.
  /// </summary>
  public void AddItem(IActionMenuItem itemEl)
  {
    submenu.AddItem(itemEl);
  }
}

internal abstract class ElementAction : AbstractAction
{
  /// <summary>
  /// False unless the two-argument constructor sets it; reported through CanProcessSeveralSubjects.
  /// </summary>
  bool blnMultiSubjects;
  public ElementAction(ActionInitializer initializer) : base(initializer)
  {
  }

  public ElementAction(ActionInitializer initializer, bool blnMultiSubjects) : this(initializer)
  {
    this.blnMultiSubjects = blnMultiSubjects;
  }

  #region IAction Members

  public override bool CanProcessSeveralSubjects
  {
    get
    {
      return blnMultiSubjects;
    }
  }
  #endregion
  /**
   * Converts UML element to Entity, resolves references.
   */
  protected Entity GetEntity(Element element)
  {
    // References are resolved to their target entity; null, or any other element that is not an
    // Entity, gives null.
    Entity entity = (element is Reference) ? ((Reference) element).getEntity() :  (element as Entity);
    return entity;
   }

  /**
   * Returns the ID of the specified element using ID from UniqueName or -1
   */
  protected int GetEntityId(Element element)
  {
    // Stays -1 when the element resolves to no entity.
    int nId = -1;
    Entity entity = this.GetEntity(element);
    if (entity != null)
    {
      nId = entity.getUniqueName().getID(); 
    }
    return nId;
  }
}

internal class CopyAction : ElementAction
{
  /// <summary>
  /// Passes true so the action accepts several subjects at once.
  /// </summary>
  public CopyAction(ActionInitializer initializer) 
    : base(initializer, true)
  {
  }

  public override bool CanApply(Elrevia.Together.OpenAPI3.Actions.IActionContext context)
  {
    bool can = false;
    Element[] els = this.GetSubjectElements((context));
    // The filtered array, which may be empty, is left to the clipboard to judge.
    can = ModelAccess.getInstance().getModelClipboard().CanCopy(els);
    return can;
  }

  public override bool Apply(Elrevia.Together.OpenAPI3.Actions.IActionContext context)
  {
    // Does nothing itself; the copy happens in PostApply, which gathers the subjects again from
    // the context.
    return true;
  }

  public override void PostApply(Elrevia.Together.OpenAPI3.Actions.IActionContext context)
  {
    Element[] subjects = this.GetSubjectElements(context);
    ModelAccess.getInstance().getModelClipboard().Copy(subjects);
  }

  /**
   * Returns the selected UML elements with metacategory different from "Category_Link" 
   */
  protected Element[] GetSubjectElements(IActionContext context)
  {
    ArrayList arraySubjects = new ArrayList();
    
    // Null elements, elements without meta info and elements in the link category are dropped, so
    // copy and cut never pass links to the clipboard.
    IElementEnumerator selectedElements = context.GetSubjects();
    while (selectedElements.MoveNext())
    {
      Element element = selectedElements.CurrentElement;
      if (element != null)
      {
        MetaInfo metainfo = ModelAccess.getInstance().getMetaInfo(element.getUniqueName().getMetaclass());
        if (metainfo != null && metainfo.TheMetaCategory != "Category_Link")
        {
          arraySubjects.Add(element);
        }
      }
    }
    // Copies into an array sized exactly to the kept count.
    Element[] subjects = new Element[arraySubjects.Count];
    arraySubjects.CopyTo(subjects);
    return subjects;
  }
}

internal class CutAction : CopyAction
{
  public CutAction(ActionInitializer initializer) 
    : base(initializer)
  {
  }

  public override bool CanApply(Elrevia.Together.OpenAPI3.Actions.IActionContext context)
  {
    bool can = false;
    Element[] els = this.GetSubjectElements(context);
    bool readOnly = false;
    for (int i=0; i< els.Length; i++)
    {
      // The property value must equal bool.TrueString, "True", exactly. Any element that matches
      // blocks the cut before the clipboard is asked.
      if (bool.TrueString.Equals(els[i].getPropertyValue("ReadOnly")))
      {
        readOnly = true;
        break;
      }
    }
    if (!readOnly)
    {
      can = ModelAccess.getInstance().getModelClipboard().CanCut(els);
    }
    return can;
  }

  public override bool Apply(Elrevia.Together.OpenAPI3.Actions.IActionContext context)
  {
    // As in CopyAction, the work is done in PostApply.
    return true;
  }

  public override void PostApply(Elrevia.Together.OpenAPI3.Actions.IActionContext context)
  {
    Element[] subjects = this.GetSubjectElements(context);
    ModelAccess.getInstance().getModelClipboard().Cut(subjects);
  }

}
