/*
 * Acts as the design surface's host, answering service requests, holding components and filtering
 * their type descriptors. The constructor fills a ServiceContainer with this object under several
 * design-time interfaces, plus change, selection and menu command services, and GetService and
 * AddService forward to that container. Component storage, the root component and designer lookup
 * are delegated to an ITEDesignerContainer, which the IContainer members also forward to.
 * Transactions are tracked by a nesting counter and a lazily created description stack, exposed
 * through IElreviaTransactions together with methods that raise the transaction events.
 * LoadDocument brackets loading with the Loading flag, and EndLoad raises LoadComplete only when a
 * root component exists; one static event service shared by all hosts is told when a host is
 * created, activated or disposed.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Windows.Forms;
using System.Reflection;

namespace Elrevia.ITE
{
	public class ITEDesignerHost : System.IServiceProvider, System.ComponentModel.Design.Serialization.IDesignerLoaderHost, System.ComponentModel.Design.IExtenderListService, System.ComponentModel.Design.IExtenderProviderService, System.ComponentModel.Design.ITypeDescriptorFilterService, System.ComponentModel.Design.IDesignerHost, System.ComponentModel.Design.IServiceContainer, IITEDesignerHost, IElreviaTransactions, System.ComponentModel.IContainer, System.IDisposable
	{
		/// <summary>
		/// True only while LoadDocument runs the loader and Activate; the finally block there
		/// resets it even when loading throws.
		/// </summary>
		private bool m_IsLoading;
		/// <summary>
		/// Created on the first AddExtenderProvider call; while it is null, GetExtenderProviders
		/// returns an empty array.
		/// </summary>
		private ArrayList m_ExtenderProviderList;
		/// <summary>
		/// Holds the components, the root component, its class name and the designer table that the
		/// IContainer and IDesignerHost members read.
		/// </summary>
		private ITEDesignerContainer m_itedesignercontainer;
		/// <summary>
		/// Backs every service lookup; Dispose sets it to null.
		/// </summary>
		private IServiceContainer m_container;
		private ISelectionService m_selectionservice;
		private IComponentChangeService m_componentchangeservice;
		/// <summary>
		/// Created once by the static constructor and shared by every host instance.
		/// </summary>
		private static ITEDesignerEventService s_sharedEventService;
		/// <summary>
		/// Nesting depth of open transactions; InTransaction is true while it is above zero.
		/// </summary>
		private int transactionCount;
		/// <summary>
		/// Stays null until the TransactionDesciptionStack property first creates it; until then
		/// TransactionDescription returns an empty string.
		/// </summary>
		private StringStack transactionDesciptionStack;
		/// <summary>
		/// Backing delegate for the explicit TransactionClosed event, invoked by
		/// FireTransactionClosed.
		/// </summary>
		private DesignerTransactionCloseEventHandler m_DesignerHostTransactionCloseEventHandler;

		public event EventHandler Activated;
		public event EventHandler Deactivated;
		/// <summary>
		/// Subscribers are kept on the private ProcessLoadComplete event, which EndLoad raises.
		/// </summary>
		event EventHandler System.ComponentModel.Design.IDesignerHost.LoadComplete 
		{
			add
			{
				ProcessLoadComplete += value;
			}
			remove
			{
				ProcessLoadComplete -= value;
			}
		}

		static ITEDesignerHost()
		{
			s_sharedEventService = new ITEDesignerEventService();
		}

		/// <summary>
		/// Every service is registered before DoDesignerCreated runs, so the shared event service
		/// is told about a host whose services are already in place.
		/// </summary>
		public ITEDesignerHost()
		{
			transactionCount = 0;
			m_container = new ServiceContainer();
			m_container.AddService(typeof(IDesignerHost), this);
			m_container.AddService(typeof(IExtenderProviderService), this);
			m_container.AddService(typeof(IExtenderListService), this);
			m_container.AddService(typeof(ITypeDescriptorFilterService), this);
			m_itedesignercontainer = new ITEDesignerContainer(this);
			m_container.AddService(typeof(IContainer), this);
			// The same change service instance is registered under both the standard and the
			// Elrevia interface, so listeners on either one see the same events.
			m_componentchangeservice = new ElreviaComponentChangeService(this);
			m_container.AddService(typeof(IComponentChangeService), m_componentchangeservice);
			m_container.AddService(typeof(IElreviaComponentChangeService), (IElreviaComponentChangeService)m_componentchangeservice);
			m_selectionservice = new ElreviaSelectionService(this);
			m_container.AddService(typeof(ISelectionService), m_selectionservice);
			m_container.AddService(typeof(IMenuCommandService), new ITEMenuCommandService());
			s_sharedEventService.DoDesignerCreated(this);
		}

		event DesignerTransactionCloseEventHandler System.ComponentModel.Design.IDesignerHost.TransactionClosed {
			add
			{
				m_DesignerHostTransactionCloseEventHandler += value;
			}
			remove
			{
				m_DesignerHostTransactionCloseEventHandler -= value;
			}
		}
		public event DesignerTransactionCloseEventHandler TransactionClosing;
		public event EventHandler TransactionOpened;
		public event EventHandler TransactionOpening;
		bool System.ComponentModel.Design.IDesignerHost.InTransaction {
			get
			{
				return transactionCount > 0;
			}
		}
		string System.ComponentModel.Design.IDesignerHost.TransactionDescription {
			get
			{
				return transactionDesciptionStack != null ? transactionDesciptionStack.TopDown() : "";
			}
		}

		public DesignerTransaction CreateTransaction()
		{
			return CreateTransaction((string)null);
		}
		/// <summary>
		/// A null description becomes an empty string, so CreateTransaction() with no argument
		/// yields a transaction described as "".
		/// </summary>
		public DesignerTransaction CreateTransaction(string description)
		{
			if(description == null)
				description = string.Empty;
			return new ElreviaDesignerTransaction(this, description);
		}

		/// <summary>
		/// The setter writes the counter directly with no range check, so callers must keep it in
		/// step with their description pushes and pops.
		/// </summary>
		int IElreviaTransactions.TransactionCount {
			get
			{
				return transactionCount;
			}
			set
			{
				transactionCount = value;
			}
		}
		void IElreviaTransactions.PushTransactionDescription(string description)
		{
			this.TransactionDesciptionStack.Push(description);
		}
		string IElreviaTransactions.PopTransactionDescription()
		{
			return (string)this.TransactionDesciptionStack.Pop();
		}
		/// <summary>
		/// Raised with the host as sender, and only when at least one handler is attached.
		/// </summary>
		void IElreviaTransactions.FireTransactionClosed(System.ComponentModel.Design.DesignerTransactionCloseEventArgs dtc)
		{
			if(m_DesignerHostTransactionCloseEventHandler != null)
				m_DesignerHostTransactionCloseEventHandler(this, dtc);
		}
		void IElreviaTransactions.FireTransactionClosing(System.ComponentModel.Design.DesignerTransactionCloseEventArgs dtc)
		{
			if(TransactionClosing != null)
				TransactionClosing(this, dtc);
		}
		void IElreviaTransactions.FireTransactionOpening()
		{
			if(TransactionOpening != null)
				TransactionOpening(this, EventArgs.Empty);
		}
		void IElreviaTransactions.FireTransactionOpened()
		{
			if(TransactionOpened != null)
				TransactionOpened(this, EventArgs.Empty);
		}

		/// <summary>
		/// Creating the stack on first access means Push and Pop never meet a null stack.
		/// </summary>
		internal StringStack TransactionDesciptionStack
		{
			get
			{
				if(transactionDesciptionStack == null)
					transactionDesciptionStack = new StringStack();
				return transactionDesciptionStack;
			}
		}
		/// <summary>
		/// Returns the host itself, so Container.Add and Container.Remove go through the explicit
		/// IContainer members below to ITEDesignerContainer.
		/// </summary>
		public System.ComponentModel.IContainer Container
		{
			get
			{
				return this;
			}
		}

		private event EventHandler ProcessLoadComplete;
		System.ComponentModel.ComponentCollection IContainer.Components
		{
			get
			{
				return m_itedesignercontainer.Components;
			}
		}
		void IContainer.Add(System.ComponentModel.IComponent component)
		{
			m_itedesignercontainer.Add(component);
		}
		void IContainer.Add(System.ComponentModel.IComponent component, string name)
		{
			m_itedesignercontainer.Add(component, name);
		}
		void IContainer.Remove(System.ComponentModel.IComponent component)
		{
			m_itedesignercontainer.Remove(component);
		}

		/// <summary>
		/// The shared event service is told of disposal before the service container reference is
		/// dropped.
		/// </summary>
		void System.IDisposable.Dispose()
		{
			s_sharedEventService.DoDesignerDisposed(this);
			m_container = null;
		}

		bool System.ComponentModel.Design.IDesignerHost.Loading
		{
			get
			{
				return m_IsLoading;
			}
		}
		System.ComponentModel.IComponent System.ComponentModel.Design.IDesignerHost.RootComponent
		{
			get
			{
				return m_itedesignercontainer.RootComponent;
			}
		}
		string System.ComponentModel.Design.IDesignerHost.RootComponentClassName
		{
			get
			{
				return m_itedesignercontainer.RootComponentClassName;
			}
		}

		/// <summary>
		/// The host's own Activated handlers run first, then the shared event service is notified.
		/// </summary>
		public void Activate()
		{
			if(Activated != null)
				Activated(this, EventArgs.Empty);
			s_sharedEventService.DoDesignerActivated(this);
		}

		public void OnDeactivated()
		{
			if(Deactivated != null)
				Deactivated(this, EventArgs.Empty);
		}
		System.ComponentModel.IComponent System.ComponentModel.Design.IDesignerHost.CreateComponent(System.Type componentClass)
		{
			return null;
		}
		/// <summary>
		/// Only a parameterless instance constructor is accepted, public or not, so a class whose
		/// sole constructor is private and takes no arguments can still be created; the new
		/// component is added to the container under the given name.
		/// </summary>
		System.ComponentModel.IComponent System.ComponentModel.Design.IDesignerHost.CreateComponent(System.Type componentClass, string name)
		{
			System.ComponentModel.IComponent component = null;
			Type[] types = new Type[0];
			ConstructorInfo constructorinfo;

			if(componentClass == null)
				throw new ArgumentNullException("componentClass");
			
			constructorinfo = componentClass.GetConstructor(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance,
													   null,
													   CallingConventions.HasThis,
													   types,
													   null);

			if(constructorinfo == null)
				constructorinfo = componentClass.GetConstructor(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance,
													   null,
													   CallingConventions.HasThis,
													   types,
													   null);

			// Reached when the type has no parameterless instance constructor; the message carries
			// the requested name, not the type.
			if(constructorinfo == null)
				throw new Exception(string.Format("Can't find any constructor in ITEDesignerHost.CreateComponent. Class name is {0}.", name));

			if(constructorinfo != null)
			{
				object[] args = new object[0];
				component = (System.ComponentModel.IComponent)constructorinfo.Invoke(args);
				if(component != null)
					this.Container.Add(component, name);
			}
			return component;
		}
		void System.ComponentModel.Design.IDesignerHost.DestroyComponent(System.ComponentModel.IComponent component)
		{
			if(component == null)
				return;

			// Children are destroyed depth first; the loop runs from the last index down, because
			// disposing a child control takes it out of its parent's Controls collection, which
			// would shift later indexes in a forward loop.
			if(component is Control && ((Control)component).HasChildren)
			{
				Control.ControlCollection controls = ((Control)component).Controls;

				for(int i = controls.Count - 1; i >= 0; i--)
				{
					((System.ComponentModel.Design.IDesignerHost)this).DestroyComponent(controls[i]);
				}
			}
			// Only sited components are removed from the container; an unsited one is still
			// disposed.
			if(component.Site != null)
				this.Container.Remove(component);

			component.Dispose();
		}
		public System.ComponentModel.Design.IDesigner GetDesigner(System.ComponentModel.IComponent component)
		{
			if(component == null)
				throw new ArgumentNullException("component");

			// Returns whatever the designer table holds for this component.
			return (IDesigner)m_itedesignercontainer.DesignerTable[component];
		}
		System.Type System.ComponentModel.Design.IDesignerHost.GetType(string typeName)
		{
			Type type;

			// Type.GetType returns null for an unknown name, and a name without an assembly
			// qualifier is looked up only in the calling assembly and mscorlib.
			type = Type.GetType(typeName);

			return type;
		}
		/// <summary>
		/// Activate runs only when Load does not throw, whatever Load returns; that return value is
		/// passed back to the caller.
		/// </summary>
		bool IITEDesignerHost.LoadDocument(ITEBaseResourceLoader loader)
		{
			bool retVal = false;
			m_IsLoading = true;
			try
			{
				retVal = loader.Load();
				Activate();
			}
			finally
			{
				m_IsLoading = false;
			}
			return retVal;
		}
		void System.ComponentModel.Design.Serialization.IDesignerLoaderHost.EndLoad(string baseClassName, bool successful, System.Collections.ICollection errorCollection)
		{
			// A null baseClassName keeps the class name already stored.
			if(baseClassName != null)
				m_itedesignercontainer.RootComponentClassName = baseClassName;
			// Success also requires a root component: a loader that reports true but left no root
			// produces no LoadComplete event.
			successful &= (m_itedesignercontainer.RootComponent != null);
			if(!successful)
				return;
			if(ProcessLoadComplete != null)
				ProcessLoadComplete(this, EventArgs.Empty);
		}

		void System.ComponentModel.Design.Serialization.IDesignerLoaderHost.Reload()
		{
		}

		/// <summary>
		/// All AddService and RemoveService overloads forward unchanged to the service container
		/// built in the constructor.
		/// </summary>
		public void AddService(System.Type serviceType, object serviceInstance)
		{
			m_container.AddService(serviceType,serviceInstance);
		}
		public void AddService(System.Type serviceType, ServiceCreatorCallback callback)
		{
			m_container.AddService(serviceType, callback);
		}
		public void AddService(System.Type serviceType, object serviceInstance, bool promote)
		{
			m_container.AddService(serviceType, serviceInstance, promote);
		}
		public void AddService(Type serviceType, ServiceCreatorCallback callback, bool promote)
		{
			m_container.AddService(serviceType, callback, promote);
		}
		public void RemoveService(System.Type serviceType)
		{
			m_container.RemoveService(serviceType);
		}
		public void RemoveService(System.Type serviceType, bool promote) 
		{
			m_container.RemoveService(serviceType, promote);
		}
		public object GetService(Type serviceType)
		{
			return m_container.GetService(serviceType);
		}
		void System.ComponentModel.Design.IExtenderProviderService.AddExtenderProvider(System.ComponentModel.IExtenderProvider provider)
		{
			// LocalizationExtenderProvider instances are ignored; other providers are appended
			// without a duplicate check, and ArrayList.Remove drops only the first matching entry.
			if(provider is System.ComponentModel.Design.LocalizationExtenderProvider)
				return;
			
			if(m_ExtenderProviderList == null)
				m_ExtenderProviderList = new ArrayList();

			m_ExtenderProviderList.Add(provider);
		}
		void System.ComponentModel.Design.IExtenderProviderService.RemoveExtenderProvider(System.ComponentModel.IExtenderProvider provider)
		{
			if(m_ExtenderProviderList != null)
				m_ExtenderProviderList.Remove(provider);
		}
		System.ComponentModel.IExtenderProvider[] System.ComponentModel.Design.IExtenderListService.GetExtenderProviders()
		{
			if(m_ExtenderProviderList != null)
			{
				// The list is copied into a new array, so callers cannot change the registered
				// providers through the result.
				IExtenderProvider[] p = new IExtenderProvider[m_ExtenderProviderList.Count];
				m_ExtenderProviderList.CopyTo(p, 0);
				return p;
			}
			else
				return new IExtenderProvider[0];
		}

		bool System.ComponentModel.Design.ITypeDescriptorFilterService.FilterAttributes(System.ComponentModel.IComponent component, System.Collections.IDictionary attributes)
		{
			// GetDesigner throws for a null component; when the designer implements
			// IDesignerFilter, pre- and post-filtering both run on the same dictionary, in that
			// order.
			IDesigner designer = GetDesigner(component);
			IDesignerFilter designerFilter = designer as IDesignerFilter;
			if(designerFilter != null)
			{
				designerFilter.PreFilterAttributes(attributes);
				designerFilter.PostFilterAttributes(attributes);
			}
			// True whenever a designer exists, even one that filtered nothing.
			return (designer != null);
		}
		bool System.ComponentModel.Design.ITypeDescriptorFilterService.FilterEvents(System.ComponentModel.IComponent component, System.Collections.IDictionary events)
		{
			IDesigner designer = GetDesigner(component);
			IDesignerFilter designerFilter = designer as IDesignerFilter;
			if(designerFilter != null)
			{
				designerFilter.PreFilterEvents(events);
				designerFilter.PostFilterEvents(events);
			}
			// Same pattern as FilterAttributes, applied to events.
			return (designer != null);
		}
		bool System.ComponentModel.Design.ITypeDescriptorFilterService.FilterProperties(System.ComponentModel.IComponent component, System.Collections.IDictionary properties)
		{
			IDesigner designer = GetDesigner(component);
			IDesignerFilter designerFilter = designer as IDesignerFilter;
			if(designerFilter != null)
			{
				designerFilter.PreFilterProperties(properties);
				designerFilter.PostFilterProperties(properties);
			}
		
			// Same pattern as FilterAttributes, applied to properties.
			return designer != null;
		}
	}
}
