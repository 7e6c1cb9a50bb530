#region Using directives

using System;
using System.Collections;
using System.Collections.Specialized;
using System.CodeDom;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Drawing.Design;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.Design ;
using System.Configuration;
#endregion

namespace Elrevia.Studio.Host
{
    /// <summary>
    /// Provides the dynamic properties service, whose main responsibility is to provide for
    /// an extended property called 'DynamicProperties'
    /// </summary>
    [ProvideProperty("DynamicProperties", typeof(IComponent))]
    internal class DynamicPropertiesService : ITypeDescriptorFilterService, IExtenderProvider,
                                              IDesignerSerializationProvider, IDisposable
    {
        private IServiceProvider serviceProvider;
        private IDesignerHost designerHost = null;
        private ITypeDescriptorFilterService chainedFilterService;
        private ToolboxItemFilterAttribute webFormsControlFilter;
        private DynamicPropertiesCollection dynamicProperties = null;
        private DynamicPropertiesStorage propertiesStorage = null;
        private bool dirty = false;
        private Hashtable serializers;
        private Hashtable typeParsers;
        private bool storageInitialized = false;
        private Stack activeKeys;
        private Bitmap dynamicPropDisabledImage;
        private Bitmap dynamicPropEnabledImage;
        private bool serializing;
        private bool declAdded = false;

        #region CodeDomSerializer used to serialize the new configuration object

        /// <summary>
        /// The DynamicProperties settings implemenation is completely chained- the property
        /// wraps the NameValueCollection that contains its data (same as
        /// ConfigurationSettings.AppSettings).  When you enable a dynamic property, it changes
        /// the value of a string at runtime, when you disable a dynamic property, it changes
        /// the value back to its static design-time value.
        ///
        /// This means that if someone runs the app wothout the properties, it will just
        /// default back to its design-time value.
        /// </summary>
        private class DynamicPropertySerializer : CodeDomSerializer
        {
            private CodeDomSerializer chainedSerializer;
            private DynamicPropertiesService dynamicProperties;

            public DynamicPropertySerializer(DynamicPropertiesService dynamicProperties,
                                             CodeDomSerializer chainedSerializer)
            {
                this.chainedSerializer = chainedSerializer;
                this.dynamicProperties = dynamicProperties;
            }

            public override object Deserialize(IDesignerSerializationManager manager, object codeObject)
            {
                object returnObject = null;
                // Setting Serializing to false first discards any cached storage and reloads it,
                // so values read during load come from the current configuration file rather than
                // a copy left over from an earlier pass.
                dynamicProperties.Serializing = false;
                if (codeObject is CodeStatementCollection) 
                {
                    foreach (CodeStatement stmt in (CodeStatementCollection)codeObject) 
                    {
                        CodeVariableDeclarationStatement var = stmt as CodeVariableDeclarationStatement;
                        if (var != null) 
                        {
                            // The handler is added for every declaration or assignment statement
                            // seen, and OnSerializationComplete removes one registration each time
                            // it runs; the same holds for the assignment branch below.
                            manager.SerializationComplete += new EventHandler(dynamicProperties.OnSerializationComplete);
                            if (var.Name.Equals(DynamicPropertiesSettingName)) 
                            {
                                if (var.Type.BaseType == "System.Collections.Specialized.NameValueCollection") 
                                {
                                    returnObject = new DynamicPropertiesNameValueCollection(dynamicProperties, this, manager);
                                    // Only the first settings object gets registered under the
                                    // variable name with the manager; registering the same name
                                    // twice would be rejected, so later declarations in the same
                                    // pass stay unnamed.
                                    if (!dynamicProperties.DeclAdded) 
                                    {
                                        dynamicProperties.DeclAdded = true;
                                        manager.SetName(returnObject, DynamicPropertiesSettingName);
                                    }
                                }
                                else if (var.Type.BaseType == "System.Configuration.AppSettingsReader") 
                                {
                                    returnObject = new DesignTimeAppSettingsReader(dynamicProperties, this, manager);
                                    if (!dynamicProperties.DeclAdded) 
                                    {
                                        dynamicProperties.DeclAdded = true;
                                        manager.SetName(returnObject, DynamicPropertiesSettingName);
                                    }
                                }
                            }
                        }
                        else 
                        {
                            CodeAssignStatement asg = stmt as CodeAssignStatement;
                            if (asg != null) 
                            {
                                manager.SerializationComplete += new EventHandler(dynamicProperties.OnSerializationComplete);
                                if (asg.Left is CodeVariableReferenceExpression && asg.Right is CodeObjectCreateExpression) 
                                {
                                    CodeObjectCreateExpression objCreate = asg.Right as CodeObjectCreateExpression;
                                    if (objCreate.CreateType.BaseType == "System.Collections.Specialized.NameValueCollection") 
                                    {
                                        returnObject = new DynamicPropertiesNameValueCollection(dynamicProperties, this, manager);
                                        if (!dynamicProperties.DeclAdded) 
                                        {
                                            dynamicProperties.DeclAdded = true;
                                            manager.SetName(returnObject, DynamicPropertiesSettingName);
                                        }
                                    }
                                    else if (objCreate.CreateType.BaseType == "System.Configuration.AppSettingsReader") 
                                    {
                                        returnObject = new DesignTimeAppSettingsReader(dynamicProperties, this, manager);
                                        if (!dynamicProperties.DeclAdded) 
                                        {
                                            dynamicProperties.DeclAdded = true;
                                            manager.SetName(returnObject, DynamicPropertiesSettingName);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    return returnObject;
                }
                else if (codeObject is CodeExpression) 
                {
                    returnObject = DeserializeExpression(manager, null, (CodeExpression)codeObject);
                    // A CodeExpression coming back means the expression could not be resolved to a
                    // value, and null is returned so the caller does not treat the code node
                    // itself as the deserialized object.
                    if (returnObject is CodeExpression) 
                    {
                        returnObject = null;
                    }
                }
                return returnObject;
            }

            /// <summary>
            /// Recovers which component property is being assigned from the statement currently in
            /// the serialization context. Two shapes are recognised: "x.Prop = ..." and a
            /// "x.SetProp(...)" method call, where the property name is everything after the
            /// three-letter "Set" prefix. On any other shape both outputs stay null.
            /// </summary>
            public void GetDynamicPropertyDataFromContext(IDesignerSerializationManager manager, out IComponent component, out PropertyDescriptor descriptor)
            {
                component = null;
                descriptor = null;
                CodeStatement statement = (CodeStatement)manager.Context[typeof(CodeStatement)];
                if (statement == null)
                    return;

                if (statement is CodeAssignStatement) 
                {
                    CodeAssignStatement astatement = (CodeAssignStatement)statement;
                    if (!(astatement.Left is CodePropertyReferenceExpression))
                    {
                        return;
                    }

                    CodePropertyReferenceExpression propRef = (CodePropertyReferenceExpression)astatement.Left;
                    object target = DeserializeExpression(manager, null, propRef.TargetObject);
                    if (!(target is IComponent))
                    {
                        return;
                    }

                    component =  (IComponent)target;
                    descriptor = TypeDescriptor.GetProperties(component)[propRef.PropertyName];
                }
                else if (statement is CodeExpressionStatement) 
                {
                    CodeExpressionStatement cstatement = (CodeExpressionStatement)statement;
                    if (cstatement.Expression is CodeMethodInvokeExpression) 
                    {
                        CodeMethodInvokeExpression cmie = (CodeMethodInvokeExpression)cstatement.Expression;
                        CodeMethodReferenceExpression mrexpr = cmie.Method;
                        if (mrexpr.MethodName.StartsWith("Set")) 
                        {
                            string propertyName = mrexpr.MethodName.Substring(3);
                            object target = DeserializeExpression(manager, null, mrexpr.TargetObject);
                            if (target is IComponent) 
                            {
                                component = (IComponent)target;
                                descriptor = TypeDescriptor.GetProperties(component)[propertyName];
                            }
                        }
                    }
                }
            }

            public override object Serialize(IDesignerSerializationManager manager, object value)
            {
                dynamicProperties.Serializing = true;
                PropertyDescriptor property = (PropertyDescriptor)manager.Context[typeof(PropertyDescriptor)];
                if (property == null) 
                {
                    return chainedSerializer.Serialize(manager, value);
                }

                DynamicProperty edit = null;
                IComponent component = (IComponent)manager.Context[typeof(IComponent)];
                if (component != null && component.Site != null) 
                {
                    edit = dynamicProperties.DynamicProperties[component, property];
                    if (edit != null && !edit.PropIsBound) 
                        edit = null;
                }
                if (edit == null) 
                {
                    return chainedSerializer.Serialize(manager, value);
                }

                // The declaration of configurationAppSettings is written once per serialization
                // pass, before the first bound property expression that refers to it. DeclAdded is
                // reset in OnSerializationComplete, so the handler registered here is what allows
                // the next pass to write the declaration again.
                if (!dynamicProperties.DeclAdded) 
                {
                    if (WriteDeclaration(manager)) 
                    {
                        dynamicProperties.DeclAdded = true;
                        manager.SerializationComplete += new EventHandler(dynamicProperties.OnSerializationComplete);
                    }
                    else
                        return chainedSerializer.Serialize(manager, value);
                }

                // The generated expression is a cast around configurationAppSettings.GetValue(key,
                // typeof(T)), so a property bound to key "Title" of type string reads
                // (string)configurationAppSettings.GetValue("Title", typeof(string)) at runtime.
                // Deserialize recognises this shape by the variable name, so the name and the
                // method name must stay in step with DynamicPropertiesSettingName and
                // DesignTimeAppSettingsReader.GetValue.
                CodeExpression[] args = new CodeExpression[] { new CodePrimitiveExpression(edit.PropKey), new CodeTypeOfExpression(property.PropertyType) } ;
                CodeMethodInvokeExpression inv = new CodeMethodInvokeExpression(new CodeMethodReferenceExpression(new CodeVariableReferenceExpression(DynamicPropertiesSettingName), "GetValue"), args);
                return new CodeCastExpression(property.PropertyType, inv);
            }

            private bool WriteDeclaration(IDesignerSerializationManager manager)
            {
                CodeStatementCollection statements = (CodeStatementCollection)manager.Context[typeof(CodeStatementCollection)];
                if (statements != null) 
                {
                    CodeTypeReference expectedUserSettingsType = new CodeTypeReference(typeof(AppSettingsReader));
                    CodeTypeReference userSettingsType = new CodeTypeReference(typeof(AppSettingsReader));

                    CodeVariableDeclarationStatement declaration = new CodeVariableDeclarationStatement(expectedUserSettingsType, DynamicPropertiesSettingName);
                    declaration.InitExpression = new CodeObjectCreateExpression(userSettingsType);
                    statements.Add(declaration);
                    return true;
                }
                return false;
            }

            private static string DynamicPropertiesSettingName
            {
                get
                {
                    return "configurationAppSettings";
                }
            }
        }

        /// <summary>
        /// Deserialization returns this when the generated code declares a NameValueCollection, so
        /// reads through Get go through the same binding logic as the AppSettingsReader form.
        /// </summary>
        private class DynamicPropertiesNameValueCollection : NameValueCollection
        {
            private DesignTimeAppSettingsReader internalSettings;

            public DynamicPropertiesNameValueCollection(DynamicPropertiesService service, DynamicPropertySerializer serializer, IDesignerSerializationManager manager)
            {
                internalSettings = new DesignTimeAppSettingsReader(service, serializer, manager);
            }

            public override string Get(string key)
            {
                object o = internalSettings.GetValue(key, typeof(string));
                if (o != null)
                    return o.ToString();
                return null;
            }
        }

        private class DesignTimeAppSettingsReader : AppSettingsReader
        {
            private DynamicPropertiesService service;
            private DynamicPropertySerializer serializer;
            private IDesignerSerializationManager manager;
            private IDesignerHost designerHost = null;

            public DesignTimeAppSettingsReader(DynamicPropertiesService service, DynamicPropertySerializer serializer, IDesignerSerializationManager manager)
            {
                this.service = service;
                this.serializer = serializer;
                this.manager = manager;
            }

            /// <summary>
            /// This hides AppSettingsReader.GetValue with new rather than overriding it, so it only
            /// runs when called through a DesignTimeAppSettingsReader reference. During load it
            /// records that the property in context is bound to the key, and it returns the stored
            /// value when that value parses into the property type, or otherwise the property's
            /// current design-time value.
            /// </summary>
            public new object GetValue(string key, Type type)
            {
                object value = null;
                IComponent component;
                PropertyDescriptor descriptor;
                serializer.GetDynamicPropertyDataFromContext(manager, out component, out descriptor);
                if (component != null && descriptor != null) 
                {
                    DynamicProperty property = service.DynamicProperties[component, descriptor];
                    if (property == null)
                    {
                        if (designerHost == null)
                        {
                            designerHost = (IDesignerHost)manager.GetService(typeof(IDesignerHost));
                        }
                        property = new DynamicProperty(designerHost);
                        property.Component = component;
                        property.Descriptor = descriptor;
                        service.DynamicProperties.Add(property);
                    }
                    property.PropKey = key;
                    property.PropIsBound = true;
                    // Binding starts disabled and is enabled only when the stored value both
                    // exists and is applied to the property, so a missing or unparsable key leaves
                    // the property bound but showing its design-time value.
                    property.PropEnabled = false;

                    try
                    {
                        if (service.propertiesStorage.ValueExists(key))
                        {
                            string value1 = (string)service.propertiesStorage.GetValue(key);
                            if (service.SetPropValueAsString(component, descriptor, value1))
                            {
                                value = value1 == null ? null : Convert.ChangeType(value1, type);
                                property.PropEnabled = true;
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }

                    if (!property.PropEnabled)
                    {
                        value = descriptor.GetValue(component);
                    }
                }
                return value;
            }
        }

        #endregion

        /// <summary>
        /// Initialzes a new instance of the DynamicPropertiesService class.
        /// </summary>
        /// <param name="serviceProvider">the services provider</param>
        public DynamicPropertiesService(IServiceProvider serviceProvider)
        {
            // The provider must be stored before the GetService calls below, since GetService
            // returns null while serviceProvider is null.
            this.serviceProvider = serviceProvider;

            // We need to hook into a few system services: IExtendedPropertyService,
            // service container Filter Service, and Component change events.
            //
            IExtenderProviderService ex = (IExtenderProviderService)GetService(typeof(IExtenderProviderService));

            if (ex != null) 
            {
                ex.AddExtenderProvider(this);
            }

            IPropertyValueUIService uiService = (IPropertyValueUIService)GetService(typeof(IPropertyValueUIService));
            if (uiService != null) 
            {
                uiService.AddPropertyValueUIHandler(new PropertyValueUIHandler(this.GetPropertyUIValueItem));
            }

            IServiceContainer sc = (IServiceContainer)GetService(typeof(IServiceContainer));
            if (sc != null) 
            {
                // We sit in the middle of the ITypeDescriptorFilterService chain and
                // intercept each property as needed.  If another chained filter service
                // already exists, remove it and re-chain later
                chainedFilterService = (ITypeDescriptorFilterService)sc.GetService(typeof(ITypeDescriptorFilterService));
                // Only one ITypeDescriptorFilterService can be registered, so any existing one is
                // taken out and called from our own filter methods. Dispose puts it back.
                if (chainedFilterService != null) 
                {
                    sc.RemoveService(typeof(ITypeDescriptorFilterService));
                }
                sc.AddService(typeof(ITypeDescriptorFilterService), this);
            }

            IComponentChangeService cs = (IComponentChangeService)GetService(typeof(IComponentChangeService));
            if (cs != null) 
            {
                cs.ComponentAdded += new ComponentEventHandler(OnComponentAdded);
                cs.ComponentRemoved += new ComponentEventHandler(OnComponentRemoved);
                cs.ComponentChanging += new ComponentChangingEventHandler(OnComponentChanging);
                cs.ComponentChanged += new ComponentChangedEventHandler(OnComponentChanged);
                cs.ComponentRename += new ComponentRenameEventHandler(OnComponentRename);
            }
        }

        /// <summary>
        /// Disposes of the dynamic properties service
        /// </summary>
        public void Dispose()
        {
            IComponentChangeService cs = (IComponentChangeService)GetService(typeof(IComponentChangeService));
            if (cs != null) 
            {
                cs.ComponentAdded -= new ComponentEventHandler(OnComponentAdded);
                cs.ComponentRemoved -= new ComponentEventHandler(OnComponentRemoved);
                cs.ComponentChanging -= new ComponentChangingEventHandler(OnComponentChanging);
                cs.ComponentChanged -= new ComponentChangedEventHandler(OnComponentChanged);
                cs.ComponentRename -= new ComponentRenameEventHandler(OnComponentRename);
            }

            IServiceContainer sc = (IServiceContainer)GetService(typeof(IServiceContainer));
            if (sc != null) 
            {
                // Removal must come before the chained service is re-added, or AddService would
                // fail because the type is already registered.
                sc.RemoveService(typeof(ITypeDescriptorFilterService));
                // We put our chained filterservice back the way we found it
                if (chainedFilterService != null) 
                {
                    sc.AddService(typeof(ITypeDescriptorFilterService), chainedFilterService);
                }
            }

            IExtenderProviderService ex = (IExtenderProviderService)GetService(typeof(IExtenderProviderService));
            if (ex != null) 
            {
                ex.RemoveExtenderProvider(this);
            }

            IPropertyValueUIService uiService = (IPropertyValueUIService)GetService(typeof(IPropertyValueUIService));
            if (uiService != null) 
            {
                // Removal relies on delegate equality: a new delegate for the same method on the
                // same instance matches the one added in the constructor.
                uiService.RemovePropertyValueUIHandler(new PropertyValueUIHandler(this.GetPropertyUIValueItem));
            }

            serviceProvider = null;
            designerHost = null;
            chainedFilterService = null;
            webFormsControlFilter = null;
            dynamicProperties = null;
            propertiesStorage = null;
        }


        #region Component Change Event Handlers

        /// <summary>
        /// OnComponentAdded event handler, which we needed to detect when the root component
        /// finsished setting up and it's time to accept connections for all DynamicProperties
        /// </summary>
        /// <param name="sender">ComponentService</param>
        /// <param name="cea">A ComponentEventArgs that contains the event data.</param>
        private void OnComponentAdded(object sender, ComponentEventArgs cea)
        {
            if (designerHost == null)
            {
                designerHost = (IDesignerHost)GetService(typeof(IDesignerHost));
            }
            // The serialization provider is only added once the root component appears, because
            // the serialization manager is used to load and save the root's code.
            if (designerHost != null && designerHost.RootComponent == cea.Component) 
            {
                IDesignerSerializationManager manager = (IDesignerSerializationManager)GetService(typeof(IDesignerSerializationManager));
                if (manager != null) 
                {
                    manager.AddSerializationProvider(this);
                }
            }
        }

        /// <summary>
        /// OnComponentRemoved event handler, is used to dump the DynamicProperty from the collection.
        /// </summary>
        /// <param name="sender">The component raising the event</param>
        /// <param name="cea">A ComponentEventArgs that contains the event data.</param>
        private void OnComponentRemoved(object sender, ComponentEventArgs cea)
        {
            if (dynamicProperties != null) 
            {
                // The loop counts down so that RemoveAt does not shift entries that are still to
                // be visited.
                for (int idx = this.dynamicProperties.Count - 1; idx >= 0; idx--) 
                {
                    if (this.dynamicProperties[idx].Component == cea.Component) 
                    {
                        this.dynamicProperties.RemoveAt(idx);
                    }
                }
            }
        }

        /// <summary>
        /// OnComponentChanging event handler, which looks up the dynamic property of the
        /// member that is about to change.
        /// </summary>
        /// <param name="sender">ComponentService</param>
        /// <param name="ccea">A ComponentEventArgs that contains the event data.</param>
        private void OnComponentChanging(object sender, ComponentChangingEventArgs ccea)
        {
            if (this.dynamicProperties != null && ccea.Component is IComponent && ccea.Member != null) 
            {
                if (((IComponent)ccea.Component).Site != null) 
                {
                    IComponent component = (IComponent)ccea.Component;
                    PropertyDescriptor descriptor = TypeDescriptor.GetProperties(component)[ccea.Member.Name];
                    if (descriptor != null) 
                    {
                        DynamicProperty edit = this.dynamicProperties[component, descriptor];
                    }
                }
            }
        }

        /// <summary>
        /// OnComponentChnaged event handler, which detects property changes to properties
        /// that we need to link.
        /// </summary>
        /// <param name="sender">ComponentService</param>
        /// <param name="ccea">A ComponentEventArgs that contains the event data.</param>
        private void OnComponentChanged(object sender, ComponentChangedEventArgs ccea)
        {
            if (this.dynamicProperties != null && ccea.Component is IComponent && ccea.Member != null) 
            {
                // Unchanged values are ignored so that setting a property to the value it already
                // has does not rewrite the storage.
                if (((IComponent)ccea.Component).Site != null && !Equals(ccea.OldValue, ccea.NewValue)) 
                {
                    IComponent component = (IComponent)ccea.Component;

                    string componentName = component.Site.Name;
                    PropertyDescriptor descriptor = TypeDescriptor.GetProperties(component)[ccea.Member.Name];

                    if (descriptor == null)
                        return;

                    DynamicProperty edit = this.dynamicProperties[component, descriptor];
                    if (edit == null || !edit.PropIsBound)
                        return;

                    // Prevent circular firing of this event.
                    //
                    if (this.ActiveKeys.Contains(edit.PropKey))
                        return;

                    object storedValue = this.PropertiesStorage.GetValue(edit.PropKey);
                    // Changes reported through our own wrapped descriptor are skipped; only
                    // changes through the component's ordinary property descriptor update the
                    // storage.
                    if (ccea.Member is DynamicPropertyDescriptor)
                        return;

                    // Case One: the user is setting a new property value on a property that
                    // we've bound.  We need to re-set the config value, and set all other linked
                    // properties to the var (if linked).
                    //
                    object propValueObj = descriptor.GetValue(component);
                    string propValue = (propValueObj != null) ? propValueObj.ToString() : null;
                    // Values are compared as strings, since storage holds strings; a property set
                    // to 5 matches a stored "5" and is not rewritten.
                    if (!Equals(storedValue, propValue)) 
                    {
                        this.ActiveKeys.Push(edit.PropKey);

                        try 
                        {
                            // Always trust the user!
                            //
                            edit.PropEnabled = true;

                            // Resave the static value into the storage
                            //
                            PropertiesStorage.SetValue(edit.PropKey, propValue);
                            dirty = true;

                            // Now synchronize all edits for this key
                            //
                            foreach (DynamicProperty search in this.dynamicProperties) 
                            {
                                if (search.PropIsBound && search != edit && search.PropKey == edit.PropKey) 
                                {
                                    //
                                    // We only need to re-set the value if it has strickly changed.  Otherwise, 
                                    // we could get into an infinite loop
                                    //
                                    object value = search.Descriptor.GetValue(search.Component);
                                    // Linked properties are only set when their string form
                                    // differs, which keeps the nested change events from firing
                                    // without end.
                                    if (value == null || !Equals(propValue, value.ToString())) 
                                    {
                                        search.PropEnabled = SetPropValueAsString(search.Component, search.Descriptor, propValue);
                                    }
                                    else 
                                    {
                                        // A combination of the above if statement and this PropEnabled = true statement
                                        // make the case sensitive property issue go away
                                        //
                                        search.PropEnabled = true;
                                    }
                                }
                            }
                        }
                        finally 
                        {
                            // The pop runs before the write because WriteConfigurationFile does
                            // nothing while any key is still active.
                            this.ActiveKeys.Pop();
                            this.WriteConfigurationFile();
                        }

                        return;
                    }
                }
            }
        }

        /// <summary>
        /// OnComponentRename event handler, allows us to rename associated dynamic properties if
        /// a component is renamed.
        /// </summary>
        /// <param name="sender">ComponentService</param>
        /// <param name="crea">A ComponentRenameEventArgs that contains the event data.</param>
        private void OnComponentRename(object sender, ComponentRenameEventArgs crea)
        {
            if (this.dynamicProperties != null) 
            {
                for (int idx = 0; idx < this.dynamicProperties.Count; idx++) 
                {
                    if (this.dynamicProperties[idx].ComponentName == crea.OldName) 
                    {
                        this.dynamicProperties[idx].ComponentName = crea.NewName;
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// OnPropertyValueUIItemInvoke event handler, is called when a user picks a button off
        /// the property value UI.
        /// </summary>
        /// <param name="context">An ITypeDescriptorContext that can be used to gain additional context information.</param>
        /// <param name="descriptor">A PropertyDescriptor that represents the metadata for a Property and allows reflection on objects that do not have properties.</param>
        /// <param name="item">A PropertyValueUIItem, which will be the Dynamic property editor UI item.</param>
        private void OnPropertyValueUIItemInvoke(ITypeDescriptorContext context, PropertyDescriptor descriptor, PropertyValueUIItem item)
        {
            DynamicPropertyUIItem dpui = item as DynamicPropertyUIItem;
            if (dpui != null && this.dynamicProperties != null) 
            {
                IComponentChangeService ccs = (IComponentChangeService)GetService(typeof(IComponentChangeService));
                if (ccs != null) 
                {
                    ccs.OnComponentChanging(dpui.DynamicProperty.Component, dpui.DynamicProperty.Descriptor);
                }

                DynamicProperty record = EditSingleDynamicProperty(serviceProvider, dpui.DynamicProperty);
                // The dialog edits a copy, so a different instance coming back means the user
                // pressed OK; only then does the collection entry get replaced and the grid
                // refreshed.
                if (dpui.DynamicProperty != record)
                {
                    this.dynamicProperties[record.Component, record.Descriptor] = record;
                    TypeDescriptor.Refresh(record.Component);
                    if (ccs != null) 
                    {
                        ccs.OnComponentChanged(record.Component, null, null, null);
                    }
                }
            }
        }

        /// <summary>
        /// This makes sure the designer doesn't try to parse and getname our settings runtime settings obj
        /// </summary>
        private void OnSerializationComplete(object sender, EventArgs evt)
        {
            IDesignerSerializationManager manager = (IDesignerSerializationManager)sender;

            // Only a save pass writes the configuration file; after a load, serializing is false
            // and nothing is written. The flags are reset either way so the next pass starts
            // fresh.
            bool writeConfigurationFile = this.serializing;
            storageInitialized = false;
            declAdded = false;
            this.serializing = false;
            manager.SerializationComplete -= new EventHandler(OnSerializationComplete);
            if (writeConfigurationFile) 
            {
                try 
                {
                    WriteConfigurationFile();
                }
                catch (Exception e) 
                {
                    manager.ReportError(e);
                }
            }
        }

        /// <summary>
        /// A simplified GetService
        /// </summary>
        /// <param name="serviceType">service type</param>
        /// <returns>the requested service</returns>
        internal object GetService(Type serviceType)
        {
            if (serviceProvider != null)
            {
                return serviceProvider.GetService(serviceType);
            }

            return null;
        }

        /// <summary>
        /// Called when the current UI context is queried to let us add a new menu command
        /// property
        /// </summary>
        /// <param name="context">an ITypeDescriptorContext that can be used to gain additional
        ///                      context information</param>
        /// <param name="property">A PropertyDescriptor that represents the metadata for a
        ///                       Property.</param>
        /// <param name="propertyValueUIItems">A list of PropertyValueUIItem objects, which can
        ///                                   be added to.</param>
        internal void GetPropertyUIValueItem(ITypeDescriptorContext context, PropertyDescriptor property, ArrayList propertyValueUIItems)
        {
            if (context.Instance is IComponent && dynamicProperties != null) 
            {
                DynamicProperty record = this.DynamicProperties[(IComponent)context.Instance, property];
                if (record != null && record.PropIsBound) 
                {
                    if (record.PropEnabled) 
                    {
                        propertyValueUIItems.Add(new DynamicPropertyUIItem(this, record, DynamicPropEnabledImage));
                    }
                    else 
                    {
                        propertyValueUIItems.Add(new DynamicPropertyUIItem(this, record, DynamicPropDisabledImage));
                    }
                }
            }
        }

        #region Implementation of ITypeDescriptorFilterService

        /// <summary>
        /// This method is called by the parent type descriptor to allow the filter service to
        /// filter the attributes of an IComponent.  The dictionary that is passed in is live,
        /// meaning the type descriptor will use the dictionary you pass back from this method
        /// and use it as its new attribute set.
        /// </summary>
        /// <param name="component">the component</param>
        /// <param name="attributes">dictionary of attributes</param>
        /// <returns>true if we filtered anything else false</returns>
        bool ITypeDescriptorFilterService.FilterAttributes(IComponent component, IDictionary attributes)
        {
            if (chainedFilterService != null) 
            {
                return chainedFilterService.FilterAttributes(component, attributes);
            }
            return true;
        }

        /// <summary>
        /// This method is called by the parent type descriptor to allow the iltered service to
        /// filter the properties of an IComponent.  The dictionary that is passed in is live,
        /// meaning the type descriptor will use the dictionary you pass back from this method
        /// and use it as its new property set.
        /// </summary>
        /// <param name="component">the component in question</param>
        /// <param name="properties">property name = descriptor pair</param>
        /// <returns>indicator of whether we filtered the properties</returns>
        bool ITypeDescriptorFilterService.FilterProperties(IComponent component, IDictionary properties)
        {
            if (chainedFilterService != null) 
            {
                chainedFilterService.FilterProperties(component, properties);
            }

            // A component without a site has a null name, so only records whose ComponentName is
            // also null can match it.
            string name = (component.Site != null) ? component.Site.Name : null;
            foreach (DynamicProperty search in this.DynamicProperties) 
            {
                if (search.PropIsBound && search.ComponentName == name) 
                {
                    // Only want to get in a single dynamic property desc per name
                    PropertyDescriptor existing = (PropertyDescriptor)properties[search.Descriptor.Name];
                    if ((existing != null) && !(existing is DynamicPropertyDescriptor)) 
                    {
                        properties[search.Descriptor.Name] = new DynamicPropertyDescriptor(existing);
                    }
                }
            }

            if (designerHost == null)
            {
                designerHost = (IDesignerHost)GetService(typeof(IDesignerHost));
            }

            bool filtered = false;
            if (designerHost != null) 
            {
                // Returning false while the host is loading tells the type descriptor not to cache
                // this result, so the properties are filtered again once bindings read during load
                // are known.
                filtered = !designerHost.Loading;
            }
            return filtered;
        }

        /// <summary>
        /// This method is called by the parent type descriptor to allow the iltered service to
        /// filter the events of an IComponent.  The dictionary that is passed in is live,
        /// meaning the type descriptor will use the dictionary you pass back from this method
        /// and use it as its new event set.
        /// </summary>
        /// <param name="component">the component in question</param>
        /// <param name="events">event name = descriptor pair</param>
        /// <returns>indicator of whether we filtered the properties</returns>
        bool ITypeDescriptorFilterService.FilterEvents(IComponent component, IDictionary events)
        {
            if (chainedFilterService != null) 
            {
                return chainedFilterService.FilterEvents(component, events);
            }
            return true;
        }
        #endregion

        #region Implementation of IExtenderProvider

        /// <summary>
        /// This method returns true if this extender provider is interested in extending the
        /// given object.
        /// </summary>
        /// <param name="o">the extended component</param>
        /// <returns></returns>
        bool IExtenderProvider.CanExtend(Object o)
        {
            IComponent c = o as IComponent;

            if (c != null) 
            {
                if (webFormsControlFilter == null) 
                {
                    // Strange way to describe it, but there is only one type converter attribute in a webForms project
                    webFormsControlFilter = new ToolboxItemFilterAttribute("System.Web.UI");
                }

                AttributeCollection attrs = TypeDescriptor.GetAttributes(c);		
                if (attrs.Matches(webFormsControlFilter)) 
                {
                    return false;
                }
            }

            return (c != null);
        }

        #endregion

        #region Implementation of IDesignerSerializationProvider

        /// <summary>
        /// This method is called by the serialization manager when it needs a serializer
        /// instance.  The serialization manager has no serialization logic of its own, it
        /// simply delegates to custom serialization provider objects.  Each provider is
        /// asked in succession until one returns an object that is non-null.
        /// </summary>
        /// <param name="manager">Manager to MetaDataService</param>
        /// <param name="currentSerializer">DynamicPropertiesService</param>
        /// <param name="objectType">System.NameValueCollection type</param>
        /// <param name="serializerType">Custom CodeDomSerializer  we created for
        ///                             DynamicPropertySerializer</param>
        /// <returns>An object of requested type or null if the provider could not provide one.</returns>
        object IDesignerSerializationProvider.GetSerializer(IDesignerSerializationManager manager, object currentSerializer, Type objectType, Type serializerType)
        {
            // Our own serializer is never wrapped again, which keeps a second provider pass from
            // chaining a DynamicPropertySerializer around another one.
            if (serializerType == typeof(CodeDomSerializer) && currentSerializer != null && !(currentSerializer is DynamicPropertiesService.DynamicPropertySerializer)) 
            {
                // One wrapper is cached per chained serializer, so each original serializer maps
                // to a single DynamicPropertySerializer that is reused.
                if (objectType == typeof(NameValueCollection) || objectType == typeof(AppSettingsReader) || (currentSerializer != null && TypeIsSupported(objectType))) 
                {
                    object serializer = null;
                    if (serializers == null) 
                    {
                        serializers = new Hashtable();
                    }
                    else 
                    {
                        serializer = serializers[currentSerializer];
                    }
                    if (serializer == null) 
                    {
                        serializer = new DynamicPropertySerializer(this, (CodeDomSerializer)currentSerializer);
                        serializers[currentSerializer] = serializer;
                    }
                    return serializer;
                }
                else 
                {
                    return null;
                }
            }
            else 
            {
                return null;
            }
        }

        #endregion

        /// <summary>
        /// This is the main entry point for dynamic properties.
        /// </summary>
        /// <remarks>
        /// The dynamic properties are read/write associations to configuration properties.
        /// When enabled, all reads and assignments to the static property are routed
        /// to a configuration string instead, allowing that value to be configured dynamically
        /// at runtime.
        /// </remarks>
        /// <param name="component">the componnet with dynamic properties</param>
        /// <returns>the dynamic properties object</returns>
        [DynamicPropertiesCategory("Configurations")]
        [DynamicPropertiesDescription("strDynamicPropertiesDescription")]
        [return: TypeConverter(typeof(DynamicPropertiesConverter))]
        [ParenthesizePropertyName(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [RefreshProperties(RefreshProperties.All)]
        public ComponentDynamicProperties GetDynamicProperties(IComponent component)
        {
            return new ComponentDynamicProperties(component, this);
        }

        /// <summary>
        /// Gets the property keys that exist in the dynamic properties that are of or compatable
        /// to the provided type.
        /// </summary>
        /// <param name="type">the type key type</param>
        /// <returns>string array of available properties keys</returns>
        public string[] GetPropKeysForType(Type type)
        {
            // With no storage loaded yet, an empty list is returned rather than loading the file
            // only to list keys.
            if (this.propertiesStorage == null)
                return new string[0];
            Hashtable keys = new Hashtable();

            // This is primarily a string keyreference, or a string value.  If the
            // user didn't ask for a string key reference, then we need to search all the strings.
            //
            if (type != typeof(string)) 
            {
                foreach (string propKey in this.PropertiesStorage.GetHashtable().Keys) 
                {
                    //
                    // Try to convert to a String first, since the IConvertible interface will
                    // allow my enum to convert silently to  a long.  LastLoginTime is currently
                    // stored as "1", which works as an enum value...
                    //
                    object val = this.PropertiesStorage.GetValue(propKey);
                    try 
                    {
                        // A key is offered for a non-string type only when its stored value
                        // converts to that type; conversion failures just leave the key out.
                        Convert.ChangeType(val, type);
                        keys[propKey] = 1;
                    }
                    catch (System.Exception) 
                    {
                    }
                }
            }
            else 
            {
                foreach (string propKey in this.PropertiesStorage.GetHashtable().Keys) 
                {
                    keys[propKey] = 1;
                }
            }

            // Keys already bound to a property of exactly this type are added even if no stored
            // value exists for them yet.
            foreach (DynamicProperty prop in this.DynamicProperties) 
            {
                if (prop.PropIsBound && prop.Descriptor.PropertyType == type) 
                {
                    keys[prop.PropKey] = 1;
                }
            }

            string[] keyNames = new string[keys.Count];
            keys.Keys.CopyTo(keyNames, 0);
            return keyNames;
        }

        /// <summary>
        /// When a key is linked, we need to bind all other properties to the same key.
        /// </summary>
        ///<param name="sourceProperty">the source dynamic property that we need to add in</param>
        public void MakeSureKeyExists(DynamicProperty sourceProperty)
        {
            // If the key is new, storage takes the property's current value; if it exists, the
            // stored value is applied to the property, and PropEnabled records whether that
            // succeeded.
            if (sourceProperty.PropIsBound) 
            {
                string propKey = sourceProperty.PropKey;
                object value = this.PropertiesStorage.GetValue(propKey);
                if (!this.PropertiesStorage.ValueExists(propKey)) 
                {
                    object srcValue = sourceProperty.Descriptor.GetValue(sourceProperty.Component);
                    this.PropertiesStorage.SetValue(propKey, (srcValue == null) ? null : srcValue.ToString());
                    sourceProperty.PropEnabled = true;
                }
                else 
                {
                    sourceProperty.PropEnabled = SetPropValueAsString(sourceProperty.Component, sourceProperty.Descriptor, (string)value);
                }
            }
        }

        /// <summary>
        /// Marks this dynamic property as modified.
        /// </summary>
        public void MarkModified()
        {
            this.dirty = true;
        }

        /// <summary>
        /// Gets a static parsing method for the given type, cached.
        /// </summary>
        /// <param name="parseType">argument value description</param>
        /// <returns>return method information</returns>
        private MethodInfo GetTypeParser(Type parseType)
        {
            if (this.typeParsers == null) 
            {
                this.typeParsers = new Hashtable();
            }
            MethodInfo parseMethod = (MethodInfo)this.typeParsers[parseType];
            if (parseMethod == null) 
            {
                // A null result for a type with no static Parse(string) is cached too, so the
                // lookup is not repeated; SetPropValueAsString then reports failure.
                parseMethod = parseType.GetMethod("Parse", new Type[] { typeof(string) });
                this.typeParsers[parseType] = parseMethod;
            }

            return parseMethod;
        }

        /// <summary>
        /// Sets a static parse value for a given type, and returns false if it failed.
        /// </summary>
        /// <param name="component">the component</param>
        /// <param name="descriptor">the property descrption</param>
        /// <param name="value">the new property value</param>
        /// <returns>indicator of success</returns>
        private bool SetPropValueAsString(IComponent component, PropertyDescriptor descriptor, string value)
        {
            try 
            {
                object parsedValue;
                Type propType = descriptor.PropertyType;
                if (propType == typeof(string)) 
                {
                    parsedValue = value;
                }
                else 
                {
                    MethodInfo method = GetTypeParser(propType);
                    if (method == null) 
                        return false;
                    parsedValue = method.Invoke(null, new object[] { value });
                }
                descriptor.SetValue(component, parsedValue);
            }
            catch (System.Exception) 
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Serialization of static and dynamic property values.  When we write on it first writes
        /// the fixed string (for a dynamic storage) out, else it writes out the property
        /// </summary>
        internal void WriteConfigurationFile()
        {
            // Writing is skipped while a key is being propagated, when storage was never created,
            // or when nothing changed. Before saving, enabled bound properties copy their current
            // values into storage so the file matches the designer.
            if (ActiveKeys.Count == 0 && propertiesStorage != null && dirty) 
            {
                // Now sychronizeds all 'fixed' properties
                //
                foreach (DynamicProperty search in this.DynamicProperties) 
                {
                    if (search.PropIsBound && search.PropEnabled) 
                    {
                        object value = search.Descriptor.GetValue(search.Component);
                        PropertiesStorage.SetValue(search.PropKey, value == null ? null : value.ToString());
                    }
                }

                // Write out the properties
                //
                PropertiesStorage.SaveProperties();

                dirty = false;
            }
        }

        /// <summary>
        /// Gets or sets the collection of configurations for a component.  The collection
        /// is component instance specific.  That is, every component instance has its own
        /// dynamic properties collecton, defined or not.
        /// </summary>
        public DynamicPropertiesCollection DynamicProperties
        {
            get
            {
                if (dynamicProperties == null) 
                {
                    dynamicProperties = new DynamicPropertiesCollection();
                }
                return this.dynamicProperties;
            }

            set
            {
                this.dynamicProperties = value;
            }
        }

        /// <summary>
        /// The properies storage as needed, since we don't need this until state needs to be
        /// read or written (which will be rare).
        /// </summary>
        private DynamicPropertiesStorage PropertiesStorage
        {
            // The storage is created and loaded on first use, so reading PropertiesStorage can
            // touch the configuration file.
            get
            {
                if (this.propertiesStorage == null) 
                {
                    this.propertiesStorage = new DynamicPropertiesStorage(serviceProvider);
                    this.propertiesStorage.LoadProperties();
                }

                return this.propertiesStorage;
            }
        }

        /// <summary>
        /// Active key stack
        /// </summary>
        private Stack ActiveKeys
        {
            get
            {
                if (this.activeKeys == null) 
                {
                    this.activeKeys = new Stack();
                }
                return this.activeKeys;
            }
        }

        private Bitmap DynamicPropDisabledImage
        {
            get
            {
                if (dynamicPropDisabledImage == null) 
                {
                    dynamicPropDisabledImage = new Bitmap(typeof(DynamicPropertiesService).Assembly.GetManifestResourceStream("DynamicPropDisabledImage.bmp"));
                }
                return dynamicPropDisabledImage;
            }
        }

        private Bitmap DynamicPropEnabledImage
        {
            get
            {
                if (dynamicPropEnabledImage == null) 
                {
                    dynamicPropEnabledImage = new Bitmap(typeof(DynamicPropertiesService).Assembly.GetManifestResourceStream("DynamicPropEnabledImage.bmp"));
                }
                return dynamicPropEnabledImage;
            }
        }

        private bool Serializing
        {
            get
            {
                return this.serializing;
            }

            // Storage is reloaded once per serialization pass, until OnSerializationComplete
            // clears storageInitialized. On a load pass the cached storage is dropped first so
            // values are read again from the file. A load failure is rethrown with the resource
            // message strConfigLoadError.
            set
            {
                this.serializing = value;
                if (!this.storageInitialized) 
                {
                    if (!this.serializing) 
                    {
                        propertiesStorage = null;
                    }
                    try 
                    {
                        this.PropertiesStorage.LoadProperties();
                    }
                    catch (Exception e) 
                    {
                        throw new Exception(string.Format(GlobalResources.GetString("strConfigLoadError"), e.Message));
                    }
                    this.storageInitialized = true;
                }
            }
        }

        private bool DeclAdded
        {
            get
            {
                return this.declAdded;
            }

            set
            {
                this.declAdded = value;
            }
        }

        #region Static Methods

        /// <summary>
        /// The static type checker to determine if a type will suppport serialization,
        /// deserialization, and static<->dynamic conversion.
        /// </summary>
        public static bool TypeIsSupported(Type type)
        {
            // A null type counts as supported, so callers with no known type are not filtered out.
            if (type == null)
                return true;

            if (type.IsPrimitive)
                return true;

            // Among value types only primitives, DateTime, decimal and TimeSpan pass; enums and
            // other structs do not.
            if (type.IsValueType)
            {
                return type == typeof(DateTime) || type == typeof(decimal) || type == typeof(TimeSpan);
            }

            return type == typeof(string);
        }

        #endregion    Static Methods

        /// <summary>
        /// The code node for a dynamic property in the code DOM designer
        /// </summary>
        private class DynamicPropertyDescriptor : PropertyDescriptor
        {
            private PropertyDescriptor chainedPropertyDescriptor;

            /// <summary>
            /// The wrapper adds RefreshProperties.Repaint so the grid repaints after edits, and
            /// forwards everything else to the wrapped descriptor.
            /// </summary>
            public DynamicPropertyDescriptor(PropertyDescriptor chainedPropertyDescriptor) : base((MemberDescriptor)chainedPropertyDescriptor, new Attribute[] { RefreshPropertiesAttribute.Repaint })
            {
                this.chainedPropertyDescriptor = chainedPropertyDescriptor;
            }

            public override void AddValueChanged(object component, System.EventHandler handler)
            {
                this.chainedPropertyDescriptor.AddValueChanged(component, handler);
            }

            public override bool CanResetValue(object component)
            {
                return this.chainedPropertyDescriptor.CanResetValue(component);
            }

            public override object GetValue(object component)
            {
                return this.chainedPropertyDescriptor.GetValue(component);
            }

            public override void RemoveValueChanged(object component, System.EventHandler handler)
            {
                this.chainedPropertyDescriptor.RemoveValueChanged(component, handler);
            }

            public override void ResetValue(object component)
            {
                this.chainedPropertyDescriptor.ResetValue(component);
            }

            public override void SetValue(object component, object value)
            {
                this.chainedPropertyDescriptor.SetValue(component, value);
            }

            /// <summary>
            /// Always true so a bound property is always written out, even at its default value;
            /// otherwise the config lookup would be missing from the generated code.
            /// </summary>
            public override bool ShouldSerializeValue(object component)
            {
                return true;
            }

            public override System.Type ComponentType
            {
                get
                {
                    return this.chainedPropertyDescriptor.ComponentType;
                }
            }

            public override bool IsReadOnly
            {
                get
                {
                    return this.chainedPropertyDescriptor.IsReadOnly;
                }
            }

            public override System.Type PropertyType
            {
                get
                {
                    return this.chainedPropertyDescriptor.PropertyType;
                }
            }
        }

        /// <summary>
        /// Our custom UI on the static property
        /// </summary>
        private class DynamicPropertyUIItem : PropertyValueUIItem
        {
            private DynamicProperty dynamicProperty;

            internal DynamicPropertyUIItem(DynamicPropertiesService propertiesService, DynamicProperty dynamicProperty, Bitmap bmp)
                : base(bmp, new PropertyValueUIItemInvokeHandler(propertiesService.OnPropertyValueUIItemInvoke), dynamicProperty.PropKey)
            {
                this.dynamicProperty = dynamicProperty;
            }

            internal DynamicProperty DynamicProperty
            {
                [TypeConverter(typeof(DynamicPropertyConverter))]
                [Editor(typeof(DynamicPropertyEditor), typeof(UITypeEditor))]
                get 
                {
                    return dynamicProperty;
                }
            }
        }

        /// <summary>
        /// This method allows the source property to be edited in a single dynamic property dialog instead of the designer.
        /// </summary>
        /// <param name="provider">the service port</param>
        /// <param name="property">the dynamic property to edit</param>
        /// <returns> Dynamic Property </returns>
        public DynamicProperty EditSingleDynamicProperty(System.IServiceProvider provider, DynamicProperty property)
        {
            IUIService uiSvc = null;
            DynamicProperty ret;
            // The editor service is used when present, and the UI service otherwise. With neither,
            // the result stays Cancel and the original property is returned unchanged.
            IWindowsFormsEditorService wsSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
            if (wsSvc == null)
            {
                uiSvc = (IUIService)provider.GetService(typeof(IUIService));
            }

            // The dialog works on a copy, so cancelling leaves the original record untouched;
            // callers compare the returned instance to tell the two cases apart.
            ret = new DynamicProperty(property);
            SingleDynamicPropertyDialog singlePropertyEditor = new SingleDynamicPropertyDialog(ret);
            try
            {
                DialogResult result = DialogResult.Cancel;
                if (wsSvc != null)
                {
                    result = wsSvc.ShowDialog(singlePropertyEditor);
                }
                else if (uiSvc != null)
                {
                    result = uiSvc.ShowDialog(singlePropertyEditor);
                }

                if (result == DialogResult.OK)
                {
                    property = ret;
                    MarkModified();

                    try
                    {
                        WriteConfigurationFile();
                        return property;
                    }
                    catch { } // suppress write error. An error message has already been show by the underlying layer
                    return property;
                }
            }
            finally
            {
                if (singlePropertyEditor != null)
                {
                    singlePropertyEditor.Dispose();
                }
            }
            return property;
        }
    }
}
