using System;
using System.Data;
using System.Data.Common;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel;
using System.ComponentModel.Design;

namespace ZaldeTix.Design
{
  // Summary:
  //   This component editor is used to configure the command associated
  //   with a DbDataAdapter.  The editor will present the designer with
  //   a list of existing commands that can be used, as well as presenting
  //   an option to create a new command.

  public sealed class DBCommandEditor : ObjectSelectorEditor
  {
    /// <summary>
    /// This holds the command being edited. FillTreeWithData reads it to decide whether to offer
    /// the "new command" option.
    /// </summary>
    IDbCommand oldValue;

    /// <summary>
    /// Passing true to the base constructor enables sub-object selection in the tree, which is used
    /// here to group existing commands under a header node.
    /// </summary>
    public DBCommandEditor() : base(true)
    {
    }

    public override object EditValue(ITypeDescriptorContext context,
	                             IServiceProvider provider, object value)
    {
      // Cache the old value regardless
      oldValue = value as IDbCommand;

      // The base editor returns whatever the chosen node carries: an existing component, the
      // command Type for "new", or null for "none".
      object val = base.EditValue(context, provider, value);

      // If a type was returned, we need to make a new instance
      if (provider != null && val is Type) 
      {
        // Only the "new" node carries a Type, so a new command of that type is created and added
        // to the designer container, which gives it a name.
        val = Activator.CreateInstance((Type)val);
        context.Container.Add((IComponent)val);

        // We don't want the user editing this directly
        DU.SetPropertyValue(val, "CommandDesignTimeVisible", false);
      }
      return val;
    }

    protected override void FillTreeWithData(Selector selector,ITypeDescriptorContext context,IServiceProvider provider)
    {
      if (selector == null || context == null || provider == null ||
	  !(context.Instance is DbDataAdapter))
	return;

      // Get the type of command we are looking for.
      System.Reflection.PropertyInfo pi = context.Instance.GetType().GetProperty("SelectCommand");
      if (pi == null)
	return;

      Type commType = pi.PropertyType;

      selector.Clear();

      IContainer container = context.Container;

      if (container != null)
      {
	SelectorNode existingNode = selector.AddNode(RM.GetString("STR_Existing"), this, null);

	foreach (IComponent comp in container.Components)
	{
	  // Only sited commands that are visible at design time are listed, so hidden commands created
	  // by this editor do not appear.
	  if (commType.IsInstanceOfType(comp) && 
	      TypeDescriptor.GetAttributes(comp).Contains(DesignTimeVisibleAttribute.Yes) && comp.Site != null)
	    selector.AddNode(comp.Site.Name, comp, existingNode);
	}

	// We are only supposed to show this option for a new command or
	// if the existing command was already DesignTimeVisible ...
	if (oldValue == null ||
	    (bool)TypeDescriptor.GetProperties(oldValue)["CommandDesignTimeVisible"].GetValue(oldValue))
	  selector.AddNode(RM.GetString("STR_New"), commType, null);

	selector.AddNode(RM.GetString("STR_None"), null, null);
      }
    }

    public override void SetValue(object value)
    {
      // The header node carries this editor as its value, so choosing the header leaves the
      // current value unchanged.
      if (value != this)
	currValue = value;
    }	
  }
}
