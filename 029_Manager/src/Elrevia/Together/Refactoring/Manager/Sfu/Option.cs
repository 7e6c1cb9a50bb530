/*
 * Binds a CheckBox to a boolean setting through delegates. The constructor loads the box from the
 * getter and then subscribes, so later checks and unchecks call the setter. CheckEnabled updates
 * the box's Enabled from the enabled delegate each time it is called.
 */
using System;
using System.Windows.Forms;

namespace Elrevia.Together.Refactoring.Manager.Sfu
{
  public class Option 
  {
    public delegate bool GetDelegate();
    public delegate void SetDelegate(bool value);
    public delegate bool EnabledDelegate(); 

    /// <summary>
    /// Holds the getter passed to the constructor.
    /// </summary>
    private GetDelegate m_enabled;
    private SetDelegate m_setDelegate;
    private EnabledDelegate m_enabledDelegate;    
    private CheckBox m_checkBox;

    // Constructor
    public Option(CheckBox checkBox, GetDelegate getDelegate, SetDelegate setDelegate, EnabledDelegate enabledDelegate)
    {
      m_enabled = getDelegate;
      m_setDelegate = setDelegate;
      m_enabledDelegate = enabledDelegate;
      // The handler is attached only after the initial Checked assignment, so loading the value
      // does not call the setter.
      m_checkBox = checkBox;
      // Set the initial check state.
      checkBox.Checked = getDelegate();
      // Attach Check state change event.
      checkBox.CheckedChanged += new EventHandler(OnChecked);
    }

    public CheckBox CheckBox
    {
      get { return m_checkBox;  }
    }

    public void CheckEnabled()
    {
      // A null enabled delegate keeps the box enabled.
      m_checkBox.Enabled = m_enabledDelegate == null || m_enabledDelegate();
    }

    private void OnChecked(object sender, EventArgs e)
    {
      try
      {
        // If the setter throws, the exception is logged and the box keeps its new check state.
        m_setDelegate(m_checkBox.Checked);
      }
      catch (Exception ex)
      {
        com.elrevia.refactoring.api.Logger.getLogger().severe(new Elrevia.Together.Refactoring.Platform.Diagnostic.JavaThrowable(ex));
      }
    }
  }
 }
