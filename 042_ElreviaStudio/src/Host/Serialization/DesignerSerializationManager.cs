using System;
using System.Collections;
using System.ComponentModel.Design.Serialization;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Reflection;
using System.Runtime.Serialization;
using System.CodeDom;
using System.Resources;

namespace Elrevia.Studio.Host.Serialization {
    /// A basic serialization manager implementation
	public abstract class AbstractDesignerSerializationManager : IDesignerSerializationManager, IServiceProvider, IDisposable {
		private ArrayList serializationProviders;
        private Hashtable instancesByName;
        private Hashtable namesByInstance;
 
        /// The context stack used during serialization.
		private ContextStack contextStack;

        public AbstractDesignerSerializationManager() : base() {
			serializationProviders = new ArrayList();
            instancesByName = new Hashtable();
            namesByInstance = new Hashtable();
        }

        protected abstract object GetService(Type serviceType);
        protected abstract object CreateInContainer(Type type, string name);

        protected abstract object FindSerializer(Type objectType, Type serializerType);

        /// This method clears the context stack.
        protected void ClearContext() {
            contextStack = null;
        }

        /// IDisposable implementation
        void IDisposable.Dispose() {
            if (serializationProviders != null) {
                serializationProviders = null;
                instancesByName = null;
                namesByInstance = null;
            }
        }

        /// Errors that have been reported by serialization providers.  Errors are
        /// of type exception or string.
        public virtual ArrayList SerializeErrors {
            get {
                return null;
            }
        }


        /// Clears the serialization providers
        protected void ClearProviders() {
            serializationProviders.Clear();
        }

		/// Adds a designer serialization provider to the manager.
        void IDesignerSerializationManager.AddSerializationProvider(IDesignerSerializationProvider provider) {
            AddSerializationProvider(provider);
        }

        /// Adds a designer serialization provider to the manager.
        protected void AddSerializationProvider(IDesignerSerializationProvider provider) {
			// The rootSerializer MUST be first.
			if (provider.GetType().FullName == "System.ComponentModel.Design.Serialization.RootCodeDomSerializer") {
				// Inserting at index 0 puts the root provider first, so the other providers can
				// replace what it returns in GetSerializer.
				serializationProviders.Insert(0, provider);
			}
			else {
				serializationProviders.Add(provider);
			}
        }

        /// Creates an instance of the given object type.  This does not place the
        /// instance on the containing document or do anything else with it.  It creates
        /// it and returns it for you.  If the arguments are not null and there are one or
        /// more arguments this will attempt to use a constructor that takes the given
        /// arguments.  If name is not null it will be named with the given name.
        object IDesignerSerializationManager.CreateInstance(Type type, ICollection arguments, string name, bool addToContainer) 
            {            return CreateInstance(type, arguments, name, addToContainer);            }
            
        protected virtual object CreateInstance(Type type, ICollection arguments) {
            return null;
        }

        /// Creates a new instance of the type.
        private object CreateInstance(Type type, ICollection arguments, string name, bool addToContainer) {
            object instance = null;

            // Components are created through the container first; the name cache and reflection
            // are only a fallback.
            if (addToContainer && typeof(IComponent).IsAssignableFrom(type)) {
                instance = CreateInContainer(type, name);
            }

            if (instance == null) {
                // Only names created outside the container are checked against the cache.
                if (name != null && instancesByName.ContainsKey(name)) {
                    throw new SerializationException(string.Format(GlobalResources.GetString("strDupeName"), name));
                }

                instance = CreateInstance(type, arguments);

                if (instance == null) {

                    object[] objArgs = null;
                    if (arguments != null && arguments.Count > 0) {
                        objArgs = new object[arguments.Count];
                        arguments.CopyTo(objArgs, 0);
                    }

                    instance = Activator.CreateInstance(type, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, objArgs, null);
                }

                if (instance != null && name != null) {
                    instancesByName[name] = instance;
                    namesByInstance[instance] = name;
                }
            }

            return instance;
        }

        /// Retrieves the serialized instance with the given name.
        object IDesignerSerializationManager.GetInstance(string name) {
            return GetInstance(name);
        }

        /// Retrieves the serialized instance with the given name.
        protected virtual object GetInstance(string name) {

            if (name == null) {
                throw new ArgumentNullException("name");
            }

            // Check our own name cache first.
            object instance = instancesByName[name];
            if (instance == null) {
                instance = OnResolveName(name);
            }

            return instance;
        }

        protected string GetName(object value) {
            if (value == null) {
                throw new ArgumentNullException("value");
            }
            string name = (string)namesByInstance[value];
            if (name == null && value is IComponent) {
                ISite site = ((IComponent)value).Site;
                if (site != null) {
                    name = site.Name;
                }
            }

            return name;
        }
        /// Gets the name of the object. 
        string IDesignerSerializationManager.GetName(object value) {
            return GetName(value);
        }

		/// Retrieves the serializer for the given object type.  If a serializer is not
		/// found this returns null.  The serializerType determines the serializer base
		/// type that is requested.
		object IDesignerSerializationManager.GetSerializer(Type objectType, Type serializerType) {
			object serializer = FindSerializer(objectType, serializerType);

			// Every provider is asked in order and the last non-null answer wins, so providers
			// added later take precedence.
			foreach (IDesignerSerializationProvider provider in serializationProviders) {
				object testSerializer = provider.GetSerializer(this, serializer, objectType, serializerType);
				if (testSerializer != null) {
					serializer = testSerializer;
				}
			}

			return serializer;
		}


		/// Retrieves a type by name.  The base implementation resolves nothing.
        public virtual Type GetType(string typeName) 
        {
            return null;
        }

        /// Removes the serialization provider from the manager.
        void IDesignerSerializationManager.RemoveSerializationProvider(IDesignerSerializationProvider provider) 
        {
            serializationProviders.Remove(provider);
        }

        public virtual void ReportError(object errorInformation) {
        }


        /// Sets the name of the object. 
        void IDesignerSerializationManager.SetName(object instance, string name) {
            if (instance == null) {
                throw new ArgumentNullException("instance");
            }
            if (name == null) {
                throw new ArgumentNullException("name");
            }

            // A name and an instance are each registered at most once, keeping the two tables in
            // step.
            if (instancesByName[name] != null) {
                throw new ArgumentException(string.Format(GlobalResources.GetString("strSerializerNameInUse"), name));
            }
            if (namesByInstance[instance] != null) {
                throw new ArgumentException(string.Format(GlobalResources.GetString("strObjectNamed"), name, (string)namesByInstance[instance]));
            }

            instancesByName[name] = instance;
            namesByInstance[instance] = name;
        }

        /// The context stack, created on first use.
        ContextStack IDesignerSerializationManager.Context {
            get {
                if (contextStack == null) {
                    contextStack = new ContextStack();
                }

                return contextStack;
            }
        }
		/// <summary>
        /// Retrieves the set of properties that the serialization manager
        /// supports. In this manner, serializers can query the serialization
        /// manager for various properties on it.
        /// </summary>
        PropertyDescriptorCollection IDesignerSerializationManager.Properties {
            get {
                return Properties;
            }
        }

        protected virtual PropertyDescriptorCollection Properties {
            get {
                return new PropertyDescriptorCollection(new PropertyDescriptor[0]);
            }
        }

        public event ResolveNameEventHandler ResolveName;
        event EventHandler IDesignerSerializationManager.SerializationComplete {
            add {
                serializationComplete += value;
            }
            remove {
                serializationComplete -= value;
            }
        }


        private object OnResolveName(string name) {
            ResolveNameEventHandler handler = this.ResolveName;
            if (handler != null) {
                ResolveNameEventArgs e = new ResolveNameEventArgs(name);
                handler(this, e);
                return e.Value;
            }
            return null;
        }

        protected virtual bool DependentLoad 
        {
            get 
            {
                return false;
            }
        }
        
        private void ClearHashTables()
        {
            instancesByName.Clear();
            namesByInstance.Clear();
        }
        

        private EventHandler serializationComplete;

        // Clears the transient state and notifies our listeners that our serialization is complete.
        protected void OnSerializationComplete() {
            if (serializationComplete != null) {
                // Each listener is called separately so that an exception in one is reported and
                // the others still run.
                Delegate[] invocationList = serializationComplete.GetInvocationList();
                for(int i = 0; i < invocationList.Length; i++) {
                    try {
                        invocationList[i].DynamicInvoke(new object[] { this, EventArgs.Empty });
                    }
                    catch (Exception e) {
                        ReportError(e);
                    }
                }
            }

            // During a dependent load the name tables stay filled until DependentLoadComplete, so
            // later lookups can still resolve names.
            if (!DependentLoad) 
            {
                ClearHashTables();
            }
        }

		public void DependentLoadComplete() {
			if (DependentLoad) {
                ClearHashTables();
			}
		}

        
        object IServiceProvider.GetService(Type serviceType) {
            return GetService(serviceType);
        }		
	}

    /// Serialization manager that loads the designer from the code DOM
    /// and flushes designer changes back into it.
    internal class DesignerSerializationManager : AbstractDesignerSerializationManager {
        private Hashtable serializers;
        private ArrayList serializeErrors;
        private bool dependentLoad;
        private OldCodeDomManager codeDomManager;
        private IDesignerHost designerHost;
        private PropertyDescriptorCollection props;

        public DesignerSerializationManager(OldCodeDomManager codeDomManager, IDesignerHost designerHost) {
            this.designerHost = designerHost;
            this.codeDomManager = codeDomManager;
        }

        protected override bool DependentLoad {
            get {
                return dependentLoad;
            }
        }

        public override ArrayList SerializeErrors {
            get {
                if (serializeErrors == null) {
                    serializeErrors = new ArrayList();
                }
                return serializeErrors;
            }
        }

        protected override PropertyDescriptorCollection Properties {
            get {
                if (props == null) {
                    // Exposes the SupportsStatementGeneration property of this class, which is
                    // always true, to serializers.
                    PropertyDescriptor supportsStatements = TypeDescriptor.CreateProperty(typeof(DesignerSerializationManager), "SupportsStatementGeneration", typeof(bool), null);
                    props = new PropertyDescriptorCollection(new PropertyDescriptor[] { supportsStatements });
                }
                return props;
            }
        }

        protected bool SupportsStatementGeneration {
            get {
                return true;
            }
        }

        protected override object CreateInContainer(Type type, string name) {
            if (name == null) {
                return designerHost.CreateComponent(type);
            }
            return designerHost.CreateComponent(type, name);
        }

        /// Looks the name up in the designer's container before the name cache.
        protected override object GetInstance(string name) {
            if (name != null) {
                // Components already in the designer's container take precedence over instances in
                // the name cache.
                object instance = designerHost.Container.Components[name];
                if (instance != null) {
                    return instance;
                }
            }
            return base.GetInstance(name);
        }

        /// Finds a serializer through the DesignerSerializer attributes of the type,
        /// caching the result per type.
        protected override object FindSerializer(Type objectType, Type serializerType) {
            if (objectType == null) {
                return null;
            }

            object serializer = null;
            if (serializers != null) {
                serializer = serializers[objectType];
                // A cached serializer of the wrong base type is ignored and looked up again, which
                // then replaces the cache entry.
                if (serializer != null && !serializerType.IsAssignableFrom(serializer.GetType())) {
                    serializer = null;
                }
            }

            if (serializer == null) {
                AttributeCollection attributes = TypeDescriptor.GetAttributes(objectType);
                foreach (Attribute attribute in attributes) {
                    DesignerSerializerAttribute serializerAttribute = attribute as DesignerSerializerAttribute;
                    if (serializerAttribute != null) {
                        string baseTypeName = serializerAttribute.SerializerBaseTypeName;
                        // Only attributes whose base type resolves to exactly the requested
                        // serializer type count; the first one that resolves wins.
                        if (baseTypeName != null && GetType(baseTypeName) == serializerType
                            && serializerAttribute.SerializerTypeName != null && serializerAttribute.SerializerTypeName.Length > 0) {
                            Type serializerClass = GetType(serializerAttribute.SerializerTypeName);
                            if (serializerClass != null) {
                                serializer = CreationManager.CreateObject(serializerClass, null, null, true);
                                break;
                            }
                        }
                    }
                }

                if (serializer != null) {
                    if (serializers == null) {
                        serializers = new Hashtable();
                    }
                    serializers[objectType] = serializer;
                }
            }

            return serializer;
        }

        public override Type GetType(string typeName) {
            return designerHost.GetType(typeName);
        }

        public override void ReportError(object errorInformation) {
            SerializeErrors.Add(errorInformation);
        }

        protected override object GetService(Type serviceType) {
            return designerHost.GetService(serviceType);
        }

        /// Deserializes the root type of the code DOM into the designer.
        public bool Load(out string baseClassName, bool dependentLoad, out string fatalError) {
            this.dependentLoad = dependentLoad;

            CodeNamespace rootNamespace;
            CodeTypeDeclaration rootType;
            if (!codeDomManager.GetRootInfo(out rootNamespace, out rootType)) {
                baseClassName = null;
                // When the root type cannot be found, baseClassName is null, which BeginLoad also
                // treats as a failure.
                if (codeDomManager.RootDesignerCreationError != null) {
                    fatalError = codeDomManager.RootDesignerCreationError;
                }
                else {
                    fatalError = GlobalResources.GetString("strNoDesignType");
                }
                return false;
            }

            fatalError = null;
            try {
                if (serializers != null) {
                    serializers.Clear();
                }
                ClearContext();

                CodeDomSerializer rootSerializer = codeDomManager.GetRootSerializer();
                if (rootSerializer != null) {
                    rootSerializer.Deserialize(this, rootType);
                }
            }
            catch (Exception e) {
                fatalError = string.Format(GlobalResources.GetString("strDesignerException"), e.Message);
            }
            finally {
                // Runs even after a deserialization error, so listeners are notified and the name
                // tables are handled as usual.
                OnSerializationComplete();
            }

            // For example, namespace "App" and type "Form1" give "App.Form1"; an empty namespace
            // gives just "Form1".
            if (rootNamespace != null && rootNamespace.Name.Length > 0) {
                baseClassName = rootNamespace.Name + "." + rootType.Name;
            }
            else {
                baseClassName = rootType.Name;
            }

            return fatalError == null;
        }

        /// Serializes the root component and merges the result into the code DOM
        /// if the designer is dirty.  Returns whether the designer was dirty.
        public bool Flush() {
            if (serializeErrors != null) {
                serializeErrors.Clear();
            }
            ClearContext();

            bool dirty = codeDomManager.DesignerDirty;
            CodeNamespace rootNamespace;
            CodeTypeDeclaration rootType;
            if (dirty && codeDomManager.GetRootInfo(out rootNamespace, out rootType)) {
                object rootCode = null;
                try {
                    // The flag is reset in an inner finally, so it cannot stay set if
                    // serialization throws.
                    codeDomManager.FlushingResources = true;
                    try {
                        rootCode = codeDomManager.GetRootSerializer().Serialize(this, designerHost.RootComponent);
                    }
                    finally {
                        codeDomManager.FlushingResources = false;
                    }
                }
                finally {
                    OnSerializationComplete();
                    // A null result, from failure or exception, leaves the code DOM unchanged and
                    // adds a flush error instead.
                    if (rootCode != null) {
                        codeDomManager.MergeAndFlushCodeDom((CodeTypeDeclaration)rootCode);
                    }
                    else {
                        ReportError(GlobalResources.GetString("strFlushFailed"));
                    }
                }
            }

            return dirty;
        }
    }
}
