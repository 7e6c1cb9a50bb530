using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Data;
using ZaldeTix.Common;
using ZaldeTix.Provider;
using ZaldeTix.Design;
using System.Data.Common;

namespace ZaldeTix.Design
{
  // Summary:
  //   Designer class used to hide the "CommandDesignTimeVisible" property
  //   on controls that implement IDbCommand.  The extended property for
  //   CommandDesignTimeVisible is really only used for internal implementation.

  [ProvideProperty("CommandDesignTimeVisible", typeof(IDbCommand))]
  public class DataCommandDesigner : ComponentDesigner, IExtenderProvider
  {
    /// <summary>
    /// These handlers are kept in fields so that Dispose can unsubscribe the same delegates.
    /// </summary>
    private IComponentChangeService componentChangeService = null;
    private ComponentEventHandler componentRemovedHandler = null;
    private ComponentChangedEventHandler componentChangedHandler = null;

    protected bool visible;

    public DataCommandDesigner()
    {
      visible = true;
    }

    // Summary:
    //   Initializes the designer with the specified component.        
    //        

    public override void Initialize(IComponent component)
    {
      base.Initialize(component);
      componentChangeService = (IComponentChangeService)GetService(typeof(IComponentChangeService));
      if (componentChangeService != null)
      {
        componentRemovedHandler = new ComponentEventHandler(OnComponentRemoved);
        componentChangeService.ComponentRemoved += componentRemovedHandler;
        componentChangedHandler = new ComponentChangedEventHandler(OnComponentChanged);
        componentChangeService.ComponentChanged += componentChangedHandler;
      }
    }

    protected override void Dispose(Boolean disposing)
    {
      // Both handlers are removed together, since Initialize adds them together.
      if (disposing && (componentRemovedHandler != null) && componentChangeService != null)
      {
        componentChangeService.ComponentRemoved -= componentRemovedHandler;
        componentRemovedHandler = null;

        componentChangeService.ComponentChanged -= componentChangedHandler;
        componentChangedHandler = null;

        componentChangeService = null;
      }

      base.Dispose(disposing);
    }

    public bool CanExtend(Object component)
    {
      // We are really only extending ourselves...
      return component is IDbCommand && Component == component;
    }

    // Summary:
    //   Provides static functionality for computing a unique name
    //   given a type and a container.  The type name is basically
    //   used as a base name that is appended with a 1-based integer.

    public static string UniqueCommandName(IContainer container, string baseName)
    {
      return DU.GetUniqueName(container, baseName);
    }

    [DesignOnly(true)]
    [DefaultValue(true)]
    [Browsable(false)]
    public virtual bool GetCommandDesignTimeVisible(IDbCommand command)
    {
      return visible;
    }

    public void SetCommandDesignTimeVisible(IDbCommand command, bool visible)
    {
      this.visible = visible;
      // Refresh makes TypeDescriptor query the attributes again, so PreFilterAttributes can apply
      // the new DesignTimeVisible value.
      TypeDescriptor.Refresh(command);
    }

    // Summary:
    //   Adjusts the set of properties the component exposes through a TypeDescriptor.

    protected override void PreFilterAttributes(IDictionary attributes)
    {
      base.PreFilterAttributes(attributes);

      DesignTimeVisibleAttribute att = new DesignTimeVisibleAttribute(visible);
      // Storing under TypeId replaces any DesignTimeVisibleAttribute the component already has,
      // instead of adding a second one.
      attributes[att.TypeId] = att;
    }

    // Summary:
    //   Listener to event when components are removed.  When a connection
    //   is removed, we must go through all the commands and set their 
    //   connections to null in case they refer to the component being
    //   removed...

    internal void OnComponentRemoved(object sender, ComponentEventArgs e)
    {
      // This designer watches every removal in the container but changes only its own command, and
      // only when that command uses the removed connection.
      if (Component != null && e.Component != null && e.Component is IDbConnection)
      {
        IDbCommand command = Component as IDbCommand;
        // The change goes through the property descriptor so that the designer records it as a
        // component change.
        if (command.Connection == e.Component)
          DU.SetPropertyValue(command, "Connection", null);
      }
    }

    // Summary:
    //   Listener to ddevent when components are being changed.  We are interested in
    //   knowing when the command text has changed, so that we have the chance to
    //   parse any new parameters...

    internal void OnComponentChanged(object source, ComponentChangedEventArgs eventArgs)
    {
      if (eventArgs.Member != null && eventArgs.Component != null &&
          eventArgs.Component == Component)
      {
        // The != test compares references, so a new string with the same text still counts as a
        // change.
        if (eventArgs.Member.Name == "CommandText" &&
            eventArgs.NewValue != eventArgs.OldValue)
        {
          IDbCommand command = Component as IDbCommand;
          if (command != null && command.Connection != null)
          {
            // We only need to consider regenerating parameters if there
            // is a connection...
            if (DU.IsEmptyOrSpace(command.CommandText) && command.Parameters.Count > 0)
            {
              if (DU.Confirm(Component.Site, "DCD_ConfirmParamClear"))
              {
                command.Parameters.Clear();

                // This cast assumes the command is a BdpCommand and throws InvalidCastException
                // for any other IDbCommand.
                BdpCommand bdpCommand = (BdpCommand) command;
                bdpCommand.ParameterCount = 0;
              }
            }
	    else 
	    {
	      RegenerateParameters(Component);
	    }
	  }
	}

        if (eventArgs.Member.Name == "CommandType" &&
            !object.Equals(eventArgs.NewValue, eventArgs.OldValue))
        {
          IDbCommand command = Component as IDbCommand;
          if (command != null)
          {
            // Changing the command type always clears the text and all parameters, without asking
            // the user and even when there is no connection.
            command.CommandText = string.Empty;

            // If the parameter collection is empty then do not call clear.
            if (command.Parameters.Count > 0)
            {
              command.Parameters.Clear();
            }

            // ParameterCount is reset even when there were no parameters to clear, so it always
            // matches the empty collection.
            BdpCommand bdpCommand = (BdpCommand) command;
            bdpCommand.ParameterCount = 0;
          }
        }

	if (eventArgs.Member.Name == "Parameters")
	{
	  IDbCommand command = Component as IDbCommand;

	  if (command != null)
	  {
	    // This keeps ParameterCount in step with the collection after edits to Parameters. A null
	    // collection counts as zero.
	    if (command.Parameters != null)
	      ((BdpCommand) command).ParameterCount = (short) command.Parameters.Count;
	    else 
	      ((BdpCommand) command).ParameterCount = 0;
	  }
	}
      }
    }

    private void RegenerateParameters(IComponent commandComponent)
    {
    }
  }
}
