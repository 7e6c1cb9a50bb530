using System;
using System.Reflection;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Collections;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Drawing;
using Elrevia.Studio.ToolsAPI;

namespace Elrevia.Studio.Host
{
	/// <summary>
	/// Serves three roles on one object: a type descriptor context passed to converters, the
	/// designer's event binding service, and the event methods service registered on the host. A
	/// handler leaves the source only when no component references its name and its body has no
	/// statements.
	/// </summary>
	internal class EventBindingService : ITypeDescriptorContext, IEventBindingService, IOTAEventMethodsService, IDisposable
	{
		// We manually edit the user's code, so the RootComponent designer
		// may need to regenerate its code next time it is opened. By chance,
		// it keeps a reference to its EventBindingService, meaning that we
		// would keep references to all loaded designers, which can be very 
		// expensive. So the cycle must be broken by nullifying this reference 
		// after the designer is disposed.
		//
		private IDesignerHost designerHost;

		// We declare the methods through the CodeDom manager, which
		// provides the interface to the underlying .NET CodeDom.
		//
		private CodeDomManager codeDomManager;

		// methodsByComponents is a hashtable, keyed by component.
		// The value is an array list of EventMethods it references.
		//
		// componentsByMethods contains the same references unpacked a
		// different way. It is a hashtable keyed by event method whose
		// value is an array list of components referencing it.
		//
		// methodRefCounts remembers how many references there are to
		// the event method name (no longer necessarily unique).
		//
		// All 3 structures are automatically maintained by EventMethodReferences.
		//
		private EventMethodReferences eventMethodReferences;

		// IOTADotNetModule has methods that allow us to navigate to an method
		// name or line number, either within the code editor or the form designer,
		// depending on what is active.
		//
		private IOTADotNetModule netModule;

		/// <summary>
		/// The host must also implement IServiceContainer, or the cast below throws
		/// InvalidCastException.
		/// </summary>
		public EventBindingService(IDesignerHost designerHost, CodeDomManager codeDomManager)
		{
			this.designerHost = designerHost;
			this.codeDomManager = codeDomManager;
			this.eventMethodReferences = new EventMethodReferences();
			// It is important to define the event methods service early, 
			// so plug-ins can check the state.
			// We remove it in Dispose(), when the designer services are discarded.
			((IServiceContainer) designerHost).AddService(typeof(IOTAEventMethodsService), this);
		}

		/// <summary>
		/// These context members are not tied to one component or property, so Instance and
		/// PropertyDescriptor are null; ShowCode passes this object to a converter only to reach
		/// host services.
		/// </summary>
		public void OnComponentChanged()
		//
		// ITypeDescriptorContext implementation.
		//
		{
		}

		public IContainer Container
		{
			get
			{
				return designerHost.Container; 
			}
		}

		public bool OnComponentChanging()
		{
			return false;
		}

		public object Instance
		{
			get
			{
				return null;
			}
		}

		public PropertyDescriptor PropertyDescriptor
		{
			get
			{
				return null;
			}
		}

		//
		// IServiceProvider implementation.
		//

		public object GetService(Type serviceType)
		{
			return designerHost.GetService(serviceType);
		}

		/// <summary>
		/// A second call skips RemoveService because designerHost is already null. After disposal,
		/// only RemoveComponentEventMethods and ResetState check for the cleared references.
		/// </summary>
		public void Dispose()
		{
			if (designerHost != null)
			{
				((IServiceContainer) designerHost).RemoveService(typeof(IOTAEventMethodsService));
				designerHost = null;
			}
			codeDomManager = null;
			eventMethodReferences = null;
		}

		/// <summary>
		/// Returns the name actually bound, which can differ from methodName when a suffix is
		/// added. Returns null while loading if no matching method exists. Returns methodName
		/// unchanged, with no reference recorded, when the root type is not declared yet.
		/// </summary>
		string IOTAEventMethodsService.AddComponentEventMethod(object component, 
            string methodName, EventDescriptor eventDescriptor)
		//
		// IOTAEventMethodsService implementation.
		//
		{
			if (codeDomManager.RootTypeDeclaration == null)
			{
				// If the root component is not yet declared, then we should
				// disable event support.
				return methodName;
			}

			// The eventDescriptorCodeTypes keep all type details for this method
			// in a neutral format. For example, when we lookup existing methods,
			// we match the method signature using the descriptor code types.
			EventDescriptorCodeTypes eventDescriptorCodeTypes = new EventDescriptorCodeTypes(eventDescriptor);
			// A match needs both the name (case rules of the language) and the signature. A
			// same-named method with another signature falls through to creating a new method.
			CodeMemberMethod method = FindEventMethod(methodName, eventDescriptorCodeTypes);
			if (method != null)
			{
				// We have found an event method that matches, so just add a reference, 
				// and return the event method name.
				eventMethodReferences.AddRef(component, methodName, eventDescriptor);
				return methodName;
			}

			// While loading, we just return null, which will force the component
			// for the event (and only the event) to get defaulted.
			//
			if (designerHost.Loading)
			{
				return null;
			}

			// Use reflection to check any method declared on the form with
			// the same name.
			Type type = designerHost.RootComponent.GetType().BaseType;
			// Each parameter type is resolved through the host by its CodeDom base type name. One
			// unresolved type throws before any member is added.
			Type[] types = new Type[eventDescriptorCodeTypes.Parameters.Length];
			for (int a=0; a < types.Length; a++)
			{
				// Note that the owner of the handler is the superclass component.
				String className = eventDescriptorCodeTypes.Parameters[a].Type.BaseType;
				types[a] = designerHost.GetType(className);
				if (types[a] == null)
				{
					throw new Exception(String.Format(GlobalResources.GetString("strCantLoadType"), className));
				}
			}

			MethodInfo methodInfo = type.GetMethod(methodName, types);
			
			// If a non-public method already exists on the superclass, 
			// then our method must have an adjusted name to avoid conflict.
			int alternateNameCount = 1;
			string originalMethodName = methodName;
			// The suffix counts up from 1 and is always appended to the original name, not to the
			// last try. For example, Button1_Click becomes Button1_Click1, then Button1_Click2.
			while (methodInfo != null && ! methodInfo.IsPublic)
			{
				methodName = originalMethodName + alternateNameCount.ToString();
				methodInfo = type.GetMethod(methodName, types);
				alternateNameCount++;
			}

			// Check for any conflict with other code element identifiers.
			((ICodeDomIdentifiers) codeDomManager).ValidateIdentifier(methodName);

			// A method for the event hasn't been declared yet, so we create 
			// one and create a return type and parameters to match the event.
			method = new CodeMemberMethod();
			method.Name = methodName;
			method.Parameters.AddRange(eventDescriptorCodeTypes.Parameters);
			method.ReturnType = eventDescriptorCodeTypes.ReturnType;
			method.Attributes = MemberAttributes.Private;
			// The member is added before the reference, so a failure here leaves no reference
			// behind.
			codeDomManager.AddCodeTypeMember(method);

			// Last step in creating an event method is to add a reference.
			eventMethodReferences.AddRef(component, methodName, eventDescriptor);
			return methodName;
		}

		/// <summary>
		/// Code is removed only when the count for the name reaches zero and the body is empty. A
		/// handler the user has filled stays in the source even when unreferenced.
		/// </summary>
		void IOTAEventMethodsService.RemoveComponentEventMethod(object component, 
            string methodName, EventDescriptor eventDescriptor)
		{
			// Decrement the reference count.
			int refCount = eventMethodReferences.Release(component, methodName, eventDescriptor);
			// Release also returns 0 when the component has no recorded references, so an
			// untracked name still gets the empty-method removal attempt.
			if (refCount == 0)
			{
				RemoveEventMethod(methodName, eventDescriptor);
			}
		}

		void IOTAEventMethodsService.RemoveComponentEventMethods(object component)
		{
			if (eventMethodReferences != null)
			{
				// Only methods whose name count reached zero come back here, so shared handlers
				// survive.
				EventMethod[] eventMethods = eventMethodReferences.Release(component);
				foreach (EventMethod eventMethod in eventMethods)
				{
					RemoveEventMethod(eventMethod.MethodName, eventMethod.EventDescriptor);
				}
			}
		}

		void IOTAEventMethodsService.ResetState()
		{
			if (eventMethodReferences != null)
			{
				eventMethodReferences.Clear();
			}
		}

		private void RemoveEventMethod(String methodName, EventDescriptor eventDescriptor)
		//
		// Single method removal. Ignore requests to remove empty methods, if there
		// are still references to them.
		//
		{
			if (codeDomManager.RootTypeDeclaration == null)
			{
				// If the root component is not yet declared, then we should
				// disable event support.
				return;
			}
			EventDescriptorCodeTypes eventDescriptorCodeTypes = new EventDescriptorCodeTypes(eventDescriptor);
			CodeMemberMethod method = FindEventMethod(methodName, eventDescriptorCodeTypes);
			// Only empty-bodied methods are removed, so user-written statements are never deleted.
			if (method != null && method.Statements.Count == 0)
			{
				codeDomManager.CodeTypeMemberRemoved(method);
			}
		}

		void IOTAEventMethodsService.RemoveEmptyEvents()
		//
		// Batch up empty event method removal...will be called when the form
		// is deactivated, closed, etc.
		//
		{
			CodeMemberMethod method;
			ArrayList eventMethods = eventMethodReferences.UsedEvents();
			// UsedEvents returns a fresh list. ReleaseAll can therefore change the reference
			// tables inside this loop without disturbing the enumeration.
			foreach (EventMethod eventMethod in eventMethods)
			{
				method = FindEventMethod(eventMethod.MethodName, eventMethod.EventDescriptorCodeTypes);
				if (method != null && method.Statements.Count == 0)
				{
					// References are dropped before the member goes, so no count still points at a
					// removed method.
					eventMethodReferences.ReleaseAll(eventMethod);
					codeDomManager.CodeTypeMemberRemoved(method);
				}
			}
		}

		/// <summary>
		/// Starts from site name plus event name, e.g. site button1 and event Click give
		/// button1_Click. Only methods with a compatible signature count as conflicts, compared
		/// case-sensitively. Throws if the component is not sited.
		/// </summary>
		string IEventBindingService.CreateUniqueMethodName(IComponent component, EventDescriptor e)
		{
			ISite site = component.Site;
			if (site == null)
			{
				throw new System.Exception(GlobalResources.GetString("strExpectingSite"));
			}

			// Initial default method name.
			string name = site.Name + "_" + e.Name;

			ICollection methods = ((IEventBindingService)this).GetCompatibleMethods(e);

			int alternateNameCount = 1;
			string originalMethodName = name;

			// See if any of the compatible methods conflict.
			bool found = false;
			// The whole list is rescanned after every rename, so the loop ends only when the name
			// equals none of the compatible methods.
			while (! found)
			{
				found = true;
				foreach (string testName in methods)
				{
					if (name == testName)
					{
						name = originalMethodName + alternateNameCount.ToString();
						alternateNameCount++;

						found = false;
						break;
					}
				}
			}
			return name;
		}

		/// <summary>
		/// Names of root-type methods whose return and parameter types match, in declaration order.
		/// The list is empty when the root type is not declared.
		/// </summary>
		ICollection IEventBindingService.GetCompatibleMethods(EventDescriptor e)
		{
			ArrayList methods = new ArrayList();
			CodeTypeDeclaration rootTypeDeclaration = codeDomManager.RootTypeDeclaration;
			if (rootTypeDeclaration != null)
			{
				EventDescriptorCodeTypes eventDescriptorCodeTypes = 
					new EventDescriptorCodeTypes(e);
				foreach (CodeTypeMember codeTypeMember in rootTypeDeclaration.Members)
				{
					CodeMemberMethod method = codeTypeMember as CodeMemberMethod;
					if (method != null && eventDescriptorCodeTypes.IsMatch(method))
					{
						methods.Add(method.Name);
					}
				}
			}
			return methods;
		}

		EventDescriptor IEventBindingService.GetEvent(PropertyDescriptor property)
		{
			// Only descriptors made by this service carry an event. Any other property yields
			// null.
			if (property is EventPropertyDescriptor)
			{
				return ((EventPropertyDescriptor) property).EventDescriptor;
			}
			return null;
		}

		PropertyDescriptorCollection IEventBindingService.GetEventProperties
			(EventDescriptorCollection events)
		{
			PropertyDescriptorCollection properties = 
				new PropertyDescriptorCollection(new PropertyDescriptor[0]);
			foreach (EventDescriptor eventDescriptor in events)
			{
				properties.Add(new EventPropertyDescriptor(eventDescriptor));
			}
			return properties;
		}

		PropertyDescriptor IEventBindingService.GetEventProperty(EventDescriptor e)
		{
			return new EventPropertyDescriptor(e);
		}

		private IOTADotNetModule NetModule
		{
			get
			{
				// The module is cached once found. While the service is absent, it is queried
				// again on every access.
				if (netModule == null)
				{
					netModule = (IOTADotNetModule)designerHost.GetService(typeof(IOTADotNetModule));
				}

				return netModule;
			}
		}

		bool IEventBindingService.ShowCode()
		{
			return (NetModule != null && NetModule.ShowCode());
		}

		bool IEventBindingService.ShowCode(int lineNumber)
		{
			// A negative line returns false without calling the module.
			return (NetModule != null && lineNumber >= 0 && NetModule.ShowCode(lineNumber));
		}

		bool IEventBindingService.ShowCode(IComponent component, EventDescriptor e)
		{
			// Flush the design surface by validating the currentView.
			// Otherwise, our source positions and names won't be valid
			DesignSurface ds = (DesignSurface)designerHost.GetService(typeof(DesignSurface));
			ds.Flush();
			// The name comes from the recorded references, not the property store. With no
			// reference for this event, the result is false.
			string functionName = eventMethodReferences.EventMethodName(component, e);
			if (functionName != null && NetModule != null)
			{
				// Null code types match by name alone, because only a position is needed here.
				CodeMemberMethod method = FindEventMethod(functionName, null);
				if (method != null)
				{
					object pos = method.UserData["SourcePosition"];
					if (pos != null)
					{
						// We can go right to position.
						TypeConverter converter = TypeDescriptor.GetConverter(pos);
						// SourcePosition holds X as column and Y as line. It is converted through
						// its own TypeConverter, with this object as the context.
						Point sourcePos = (Point)converter.ConvertTo(this, null, pos, typeof(Point));
						int topPos = -1;
						pos = method.UserData["TopPosition"];
						if (pos != null)
							topPos = (int)pos;
						return NetModule.ShowCode(topPos, sourcePos.Y, sourcePos.X);
					}
					else
					{
						// It must have come from an EnvDTE
						pos = method.UserData["Line"];
						if (pos != null)
						{
							int line = (int)pos;
							// Col must be present whenever Line is, since unboxing a missing value
							// throws.
							int col = (int)method.UserData["Col"];
							// -1 is passed when no top position was stored.
							int topPos = -1;
							pos = method.UserData["TopPosition"];
							if (pos != null)
								topPos = (int)pos;
							return NetModule.ShowCode(topPos, line, col);
						}
						else
						{
							pos = method.UserData["SourceOffset"];
							if (pos != null)
								return NetModule.ShowCodeOffset((int)pos);
						}
					}
				}
				// Without a method or any stored position, the editor is still shown, just not at
				// the handler.
				return NetModule.ShowCode();
			}
			return false;
		}

		private CodeMemberMethod FindEventMethod(String methodName, 
			EventDescriptorCodeTypes eventDescriptorCodeTypes)
		//
		// Look for a CodeMemberMethod that has the same name in the Root component's
		// typeDeclaration.
		//
		// If the eventDescriptorCodeTypes are non-null, then we check that the
		// event method has the same parameters and return type.
		//
		// The lookup is case insensitive for languages that are case insensitive.
		//
		{
			CodeMemberMethod foundMethod = null; // Null for reshow case.
			CodeTypeDeclaration rootTypeDeclaration = codeDomManager.RootTypeDeclaration;
			if (rootTypeDeclaration != null)
			{
				// Determine the language.
				CodeDomProvider provider = (CodeDomProvider) GetService(typeof(CodeDomProvider));
				// Without a provider, matching is case-sensitive.
				bool caseInsensitive = provider != null && (provider.LanguageOptions & LanguageOptions.CaseInsensitive) == LanguageOptions.CaseInsensitive;
				foreach (CodeTypeMember codeTypeMember in rootTypeDeclaration.Members)
				{
					CodeMemberMethod method = codeTypeMember as CodeMemberMethod;			
					// The first method that matches wins; later overloads with the same name are
					// never returned.
					if (method != null && String.Compare(method.Name, methodName, caseInsensitive) == 0)
					{
						if (eventDescriptorCodeTypes == null || eventDescriptorCodeTypes.IsMatch(method))
						{
							foundMethod = method;
							break;
						}
					}
				}
			}
			return foundMethod;
		}

		// This class keeps track of the references between the component
		// and event method name. It is hidden inside EventBindingService.
		// API is private to EventBindingService.
		private class EventMethodReferences
		{
			// methodsByComponents is a hashtable, keyed by component.
			// The value is an array list of EventMethods it references.
			//
			// componentsByMethods contains the same references unpacked a
			// different way. It is a hashtable keyed by event method whose
			// value is an array list of components referencing it.
			//
			// methodRefCounts remembers how many references there are to
			// the event method name (no longer necessarily unique).
			//
			private IDictionary methodsByComponents;
			private IDictionary componentsByMethods;
			private IDictionary methodRefCounts;

			public EventMethodReferences()
			{
				// HybridDictionary switches from a list to a hashtable as it grows. EventMethod
				// keys compare by Equals, so two instances with the same name and descriptor share
				// one entry. Counts are keyed by name only: button1.Click and button2.Click both
				// bound to OnClick give a count of 2.
				this.methodsByComponents = new System.Collections.Specialized.HybridDictionary();
				this.componentsByMethods = new System.Collections.Specialized.HybridDictionary();
				this.methodRefCounts = new System.Collections.Specialized.HybridDictionary();
			}

			public void Clear()
			{
				methodsByComponents.Clear();
				componentsByMethods.Clear();
				methodRefCounts.Clear();
			}

			/// <summary>
			/// Distinct by EventMethod.Equals across all components.
			/// </summary>
			public ArrayList UsedEvents()
			{
				ArrayList allEvents = new ArrayList();

				foreach (ArrayList events in methodsByComponents.Values)
				{
					foreach (EventMethod eventMethod in events)
					{
						if (!allEvents.Contains(eventMethod))
						{
							allEvents.Add(eventMethod);
						}
					}
				}
				return allEvents;
			}

			public void ReleaseAll(EventMethod eventMethod)
			{
				IList componentList = (IList)componentsByMethods[eventMethod];
				if (componentList != null)
				{
					// Keys are cast to Component, so only Component instances may be stored for a
					// method being released this way.
					foreach (Component component in componentList)
					{
						IList eventMethodList = (IList)methodsByComponents[component];
						if (eventMethodList != null)
						{
							eventMethodList.Remove(eventMethod);
						}
					}
				}
				methodRefCounts[eventMethod.MethodName] = null;
				componentsByMethods[eventMethod] = null;
			}

			/// <summary>
			/// Decrements the shared count for the name, for example from 2 to 1. The entry is
			/// dropped from this component's list whatever the remaining count.
			/// Returns 0 when the component or the method has no list.
			/// </summary>
			public int Release(Object component, String methodName, EventDescriptor eventDescriptor)
			{
				EventMethod eventMethod = new EventMethod(methodName, eventDescriptor);
				IList eventMethodList = (IList)methodsByComponents[component];
				IList componentList = (IList)componentsByMethods[eventMethod];
				if (eventMethodList != null && componentList != null)
				{
					componentList.Remove(component);
					int count = (int)methodRefCounts[methodName] - 1;
					methodRefCounts[methodName] = count;
					eventMethodList.Remove(eventMethod);
					return count;
				}
				return 0;
			}

			public EventMethod[] Release(Object component)
			{
				// Remove component from eventMethods list
				ArrayList eventMethodsToDispose = null;
				IList eventMethodList = (IList)methodsByComponents[component];
				if (eventMethodList != null)
				{
					eventMethodsToDispose = new ArrayList();
					// Removal is deferred until after this loop because the list cannot change
					// while it is being enumerated.
					foreach (EventMethod eventMethod in eventMethodList)
					{
						IList componentList = (IList)componentsByMethods[eventMethod];
						if (componentList.Contains(component))
						{
							componentList.Remove(component);
							int count = (int)methodRefCounts[eventMethod.MethodName] - 1;
							methodRefCounts[eventMethod.MethodName] = count;
							if (count == 0)
							{
								eventMethodsToDispose.Add(eventMethod);
							}
						}
					}
				}
				if (eventMethodsToDispose != null)
				{
					foreach (EventMethod eventMethod in eventMethodsToDispose)
					{
						eventMethodList.Remove(eventMethod);
					}

					EventMethod[] methodsArray = new EventMethod[eventMethodsToDispose.Count];
					eventMethodsToDispose.CopyTo(methodsArray);
					return methodsArray;
				}
				// An empty array rather than null, so callers can iterate directly.
				return new EventMethod[0];
			}

			public String EventMethodName(Object component, EventDescriptor eventDescriptor)
			{
				ArrayList eventMethodList = (ArrayList)methodsByComponents[component];
				if (eventMethodList != null)
				{
					foreach (EventMethod eventMethod in eventMethodList)
					{
						// The first entry whose descriptor is Equal decides the name.
						if (eventMethod.EventDescriptor.Equals(eventDescriptor))
						{
							return eventMethod.MethodName;
						}
					}
				}
				return null;
			}

			/// <summary>
			/// Appends without checking for duplicates, so a repeated AddRef adds another entry and
			/// raises the count again: 1, then 2.
			/// </summary>
			public void AddRef(Object component, String methodName, EventDescriptor eventDescriptor)
			{
				EventMethod eventMethod = new EventMethod(methodName, eventDescriptor);
				ArrayList eventMethodList = (ArrayList)methodsByComponents[component];
				if (eventMethodList == null)
				{
					eventMethodList = new ArrayList();
					methodsByComponents[component] = eventMethodList;
				}
				ArrayList componentList = (ArrayList)componentsByMethods[eventMethod];
				if (componentList == null)
				{
					componentList = new ArrayList();
					componentsByMethods[eventMethod] = componentList;
				}
				componentList.Add(component);
				eventMethodList.Add(eventMethod);
				int count;
				if (methodRefCounts[methodName] == null)
				{
					count = 1;
				}
				else
				{
					count = (int)methodRefCounts[methodName] + 1;
				}
				methodRefCounts[methodName] = count;
			}
		}

		// NB: Does not support overloaded event method names correctly.
		private class EventMethod
		{
			private String methodName;
			private EventDescriptor eventDescriptor;
			private EventDescriptorCodeTypes eventDescriptorCodeTypes;

			public EventMethod(String methodName, EventDescriptor eventDescriptor)
			{
				this.methodName = methodName;
				this.eventDescriptor = eventDescriptor;
			}

			public EventDescriptorCodeTypes EventDescriptorCodeTypes
			{
				get
				{
					// Built on first use only, by RemoveEmptyEvents.
					if (this.eventDescriptorCodeTypes == null)
					{
						this.eventDescriptorCodeTypes = 
							new EventDescriptorCodeTypes(eventDescriptor);
					}
					return this.eventDescriptorCodeTypes;
				}
			}
	
			public EventDescriptor EventDescriptor
			{
				get
				{
					return eventDescriptor;
				}
			}

			public String MethodName
			{
				get
				{
					return methodName;
				}
			}

			public override bool Equals(Object o)
			{
				EventMethod other = o as EventMethod;
				if (other != null)
				{
					return other.MethodName == this.MethodName
						&& other.EventDescriptor.Equals(eventDescriptor);
				}
				// Non-EventMethod objects fall back to reference equality.
				return base.Equals(o);
			}
		
			public override int GetHashCode()
			{
				// Built only from names, so Equal instances share a hash. Overflow wraps in the
				// default unchecked context.
				return methodName.GetHashCode() * eventDescriptor.Name.GetHashCode();
			}
		}
	}
}
