/*
 * Minimal ITypeDescriptorContext handed to a UITypeEditor. It exposes the container, the edited
 * instance and the property, forwards service requests to the instance's site, and records whether
 * the editor reported a change. OnComponentChanging always allows the change.
 */
using System;
using System.ComponentModel;

namespace Elrevia.Studio.TypeMappings
{
  public class TypeDescriptorContext : ITypeDescriptorContext, IServiceProvider
  {
    private bool m_componentChanged;
    private IContainer m_container;
    private object m_instance;
    internal PropertyDescriptor m_propertyDescriptor;
    private IServiceProvider m_serviceProvider;

    public bool ComponentChanged
    {
      get { return m_componentChanged; }
    }

    IContainer ITypeDescriptorContext.Container
    {
      get { return m_container; }
    }

    object ITypeDescriptorContext.Instance
    {
      get { return m_instance; }
    }

    PropertyDescriptor ITypeDescriptorContext.PropertyDescriptor
    {
      get { return m_propertyDescriptor; }
    }

    public TypeDescriptorContext( IContainer container, object instance, PropertyDescriptor propertyInfo )
    {
      m_componentChanged = false;
      m_container = container;
      m_instance = instance;
      m_propertyDescriptor = propertyInfo;
      // The instance must be an IComponent; anything else makes this line throw. A component
      // without a site leaves the provider null, and GetService then returns null.
      m_serviceProvider = (instance as IComponent).Site;
    }

    object IServiceProvider.GetService( Type serviceType )
    {
      if( m_serviceProvider != null )
        return m_serviceProvider.GetService( serviceType );
      return null;
    }

    void ITypeDescriptorContext.OnComponentChanged()
    {
      // Only sets the flag read through ComponentChanged; no change notification goes any further.
      m_componentChanged = true;
    }

    bool ITypeDescriptorContext.OnComponentChanging()
    {
      return true;
    }
  }
}
