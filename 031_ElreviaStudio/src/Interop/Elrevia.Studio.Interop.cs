using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.IO;
using System.Text.RegularExpressions;
using Microsoft.Build.Framework;

using Elrevia.Studio.ToolsAPI;
using Elrevia.Build.Tasks.Common;

namespace Elrevia.Studio.Interop
{
    public class MessageFilterNew : Microsoft.Build.BuildEngine.ConsoleLogger
    {
        private IOTAMessageGroup outputTab;
        private IOTAMessageService messageService;
        private string unsentText;

        Regex internalTargetsPattern;
        IMSBuildInterop interop;

        public MessageFilterNew(IMSBuildInterop interop) : base(LoggerVerbosity.Normal, System.IO.TextWriter.Null.Write, null, null)
        {
            // The base logger is built with a writer that discards its output. The real handler
            // can only be set here, because a base constructor argument cannot name an instance
            // method.
            WriteHandler = Write;

            this.interop = interop;

            unsentText = "";

            // The message service is fetched once, so an IDE that is not running when this
            // constructor runs leaves it null for the logger's lifetime.
            messageService = (IOTAMessageService)ElreviaIDE.GetService(typeof(IOTAMessageService));
        }

        public override void Initialize(IEventSource eventSource)
        {
            base.Initialize(eventSource);
            // The base logger is registered first, then these handlers. Both overloads must
            // subscribe the same handlers, or errors and warnings would be lost depending on which
            // one the build engine calls.
            eventSource.WarningRaised += eventSource_WarningRaised;
            eventSource.ErrorRaised += eventSource_ErrorRaised;
        }
        public override void Initialize(IEventSource eventSource, int nodeCount)
        {
            base.Initialize(eventSource, nodeCount);
            eventSource.WarningRaised += eventSource_WarningRaised;
            eventSource.ErrorRaised += eventSource_ErrorRaised;
        }


        /// <summary>
        /// This must run before messages are meant for the output tab. It adds or finds the group
        /// by its resource name and clears it only when asked.
        /// </summary>
        public void InitMessageView(bool clearOutputTab)
        {
            outputTab = messageService.AddMessageGroup(GlobalResources.GetString("strOutputTab"));

            if (clearOutputTab)
            {
                messageService.ClearMessageGroup(outputTab);
            }
        }

        void eventSource_ErrorRaised(object sender, BuildErrorEventArgs e)
        {
            // A zero parent handle is passed when the sender has no host object with a callback.
            IntPtr parentMessageHnd = new IntPtr(0);
            IBDSHostObject hostObj = null;

            if (interop != null)
            {
                hostObj = interop.GetHostObject(e.SenderName) as IBDSHostObject;
                if (hostObj != null && hostObj.CallbackObject != null)
                    parentMessageHnd = hostObj.CallbackObject.LastParentMessage;
            }

            // This handle stays zero when there is no message callback to fill it.
            IntPtr hnd = new IntPtr(0);

            string file;
            // The full path is taken for link building. The name test uses only the file name, so
            // a directory name cannot match the pattern.
            if (e.File != null && e.File != "")
            {
                file = Path.GetFullPath(e.File);
                if (IsInternalTargetsFile(Path.GetFileName(e.File)))
                {
                    // don't show file/line links for ZalveTor.*.targets files
                    file = string.Empty;
                }
            }
            else
            {
                file = string.Empty;
            }

            // Codes starting with "F" show as fatal. Every other error, including one with a null
            // code, shows as a plain error.
            OTAMessageKind kind = e.Code != null && e.Code.StartsWith("F") ? OTAMessageKind.Fatal : OTAMessageKind.Error;
            if (interop != null && interop.MessageCallback != null)
            {
                interop.MessageCallback.AddBuildTabMessage(file,
                e.Message, 
                e.SenderName, 
                (int)kind,
                e.LineNumber, 
                e.ColumnNumber, 
                e.Code, 
                e.HelpKeyword, 
                parentMessageHnd, 
                out hnd);
            }

            // A host object with a callback records the new message handle, so later messages from
            // the same sender can nest under it. The error count is raised only for senders
            // without such a callback.
            if (hostObj != null && hostObj.CallbackObject != null)
            {
                hostObj.CallbackObject.LastMessage = hnd;
            }
            else
            {
                if (interop != null)
                {
                    ITaskErrorCounts errorCounts = interop.GetHostObject(e.SenderName) as ITaskErrorCounts;
                    if (errorCounts != null)
                        errorCounts.IncErrorCount();
                }
            }
        }

        void eventSource_WarningRaised(object sender, BuildWarningEventArgs e)
        {
            IntPtr parentMessageHnd = new IntPtr(0);
            IBDSHostObject hostObj = null;

            // Warnings with this code are dropped before any lookup or count, so they neither
            // appear in the tab nor raise a warning count.
            if (e.Code != null && e.Code.Equals("MSB4056"))
                return;

            if (interop != null)
            {
                hostObj = interop.GetHostObject(e.SenderName) as IBDSHostObject;
                if (hostObj != null && hostObj.CallbackObject != null)
                    parentMessageHnd = hostObj.CallbackObject.LastParentMessage;
            }

            IntPtr hnd = new IntPtr(0);

            string file;
            if (e.File != null && e.File != "")
            {
                file = Path.GetFullPath(e.File);
                if (IsInternalTargetsFile(Path.GetFileName(e.File)))
                {
                    // don't show file/line links for ZalveTor.*.targets files
                    file = string.Empty;
                }
            }
            else
            {
                file = string.Empty;
            }

            // Codes starting with "H" show as hints. Every other warning, including one with a
            // null code, shows as a plain warning.
            OTAMessageKind kind = e.Code != null && e.Code.StartsWith("H") ? OTAMessageKind.Hint : OTAMessageKind.Warning;
            if (interop != null && interop.MessageCallback != null)
            {
                interop.MessageCallback.AddBuildTabMessage(file,
                e.Message, 
                e.SenderName, 
                (int)kind,
                e.LineNumber, 
                e.ColumnNumber, 
                e.Code, 
                e.HelpKeyword, 
                parentMessageHnd, 
                out hnd);
            }

            // A host object with a callback records the new message handle, so later messages from
            // the same sender can nest under it. The warning count is raised only for senders
            // without such a callback.
            if (hostObj != null && hostObj.CallbackObject != null)
            {
                hostObj.CallbackObject.LastMessage = hnd;
            }
            else
            {
                if (interop != null)
                {
                    ITaskErrorCounts errorCounts = interop.GetHostObject(e.SenderName) as ITaskErrorCounts;
                    if (errorCounts != null)
                        errorCounts.IncWarningCount();
                }
            }
        }

        /// <summary>
        /// The regex is built on first use and reused. The match is case-insensitive and not
        /// anchored, so any name containing the pattern matches.
        /// </summary>
        bool IsInternalTargetsFile(string filename)
        {
            if (internalTargetsPattern == null)
                internalTargetsPattern = new Regex(@"ZalveTor\..+\.targets", RegexOptions.IgnoreCase);
            return internalTargetsPattern.IsMatch(filename);
        }

        void Send(string text)
        {
            if (interop != null && interop.MessageCallback != null)
                interop.MessageCallback.AddOutputTabMessage(text);
        }

        void Write(string text)
        {
            if (text.Contains("\n"))
            {
                text = unsentText + text;

                string[] newLine = { "\r\n" };

                string[] lines = text.Split(newLine, System.StringSplitOptions.RemoveEmptyEntries);

                foreach (string line in lines)
                {
                    Send(line);
                }

                // Everything up to the end of this chunk has been sent, including any text after
                // its last break, so the buffer starts empty again.
                unsentText = "";

            }
            else
            {
                // Text without a line break is held back so that a line written in several pieces
                // is sent whole.
                unsentText = unsentText + text;
            }
        }
    }

	internal class ObjectProperty  : System.ComponentModel.ITypeDescriptorContext, System.IServiceProvider, System.IDisposable
	{
        // CachedValue contains the intermediate target values for all of our selected objects.
        // If there is only one object, the object and its property reference always equal the
        // target values.  For multiple objects, the object and its property reference are based
        // on the first object in our list, and the target and edit values are based on all of the
        // objects.  Even with a single object the intermediate target values are used, such as with immutable
        // objects and type converters that return new objects.
        protected InteropProperty interopProp;
        protected CachedValues _cachedValues;
        protected object obj;                           // The first object we represent
        protected System.ComponentModel.PropertyDescriptor prop;    // The property  descriptor for obj
        protected object[] objs;                        // All our objects
        protected System.ComponentModel.PropertyDescriptor[] props; // An ordered list of the property descriptors for objs.
        protected System.ComponentModel.TypeConverter _converter;
        protected ObjectProperty parentProp;            // The parent property.
        protected bool hasChildProps;                   // Does this property have sub properties
        protected bool _serializePropContents;          // Should we serialize sub propety contents
        protected System.Drawing.Design.UITypeEditor typeEditor;  //  The editor to use.
        private   bool typeEditorOwnedByMe;
        protected bool immutableSet;
        protected bool _immutable;
        protected bool disposed;
        
        private System.ComponentModel.Design.IComponentChangeService compChangeService;

        public ObjectProperty(ObjectProperty aParentProp, object[] aObjs, System.ComponentModel.PropertyDescriptor[] aProps)
        {
            parentProp = aParentProp;
            props = aProps;
            objs = aObjs;
            // Empty arrays leave prop or obj null. Initialize then reads prop, so at least one
            // descriptor is needed.
            if (aProps.Length > 0)
            {
                prop = props[0];
            }
            if (aObjs.Length > 0)
            {
                obj = objs[0];
            }
            Initialize();
        }
        
        ~ObjectProperty() 
        {
            // The finalizer passes false, so only the flag is set and the cache is left alone.
            if (!disposed)
                Dispose(false);
        }

        public void Dispose() 
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing) 
        {
            if (disposing) {
                ResetCache();
            }
            disposed = true;
        }

        protected void CheckDisposed() 
        {
            if (disposed) {
                Type t = GetType();
                throw new ObjectDisposedException(t.Name);
            }
        }

        //This will create an instance of given type which meets the constraints. The instance
        //is typiacally used to edit cachedEditValues
        public virtual object ConvertTextToValue(string text)
        {
            CheckDisposed();

            try
            {
                if (Converter.CanConvertFrom(this, typeof(string)))
                {
                    return Converter.ConvertFromString(this, text);
                }
            }
            catch (Exception e)
            {
                // Reflection wraps converter exceptions, so the inner one is thrown to show the
                // real cause.
                if (e is System.Reflection.TargetInvocationException)
                {
                    throw e.InnerException;
                }
                throw e;
            }
            // Without a string conversion, the text itself is returned as the value.
            return text;
        }

        protected void Initialize()
        {
            _serializePropContents = (PropertyDescriptor.SerializationVisibility == DesignerSerializationVisibility.Content);
            hasChildProps = Converter.GetPropertiesSupported(this);
        }

        // Wraps a Designer Design Time transaction
        public System.ComponentModel.Design.DesignerTransaction BeginTransaction()
        {
            if (this.InteropProperty.DesignerHost != null)
            {
                return this.InteropProperty.DesignerHost.CreateTransaction(string.Format(GlobalResources.GetString("strPropertyTransaction"),
                    PropertyDescriptor.Name));
            }
            return null;
        }

        public void ResetCache()
        {
            _cachedValues = null;
            immutableSet = false;

            // Only editors created here are disposed. Editors from the descriptor may be shared.
            if (typeEditorOwnedByMe)
            {
                IDisposable disposable = typeEditor as IDisposable;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
                
            }
            typeEditor = null;

            // The cache on child properties is cleared too, since their values come from this
            // property's values.
            if (interopProp != null && interopProp.HasSubProperties())
            {
                for (int i = 0; i < interopProp.Count; i++)
                {
                    ((BaseProperty)interopProp[i]).ResetCache();
                }
            }
        }

        // GetSpecificPropertyValue will return the value or exception for a specific instance
        // of a property.
        //
        public object GetSpecificPropertyValue(object target, System.ComponentModel.PropertyDescriptor aProp)
        {
            if (target is System.ComponentModel.ICustomTypeDescriptor)
            {
                // For custom type descriptors, the value is read from the object that really owns
                // the property.
                target = ((System.ComponentModel.ICustomTypeDescriptor)target).GetPropertyOwner(aProp);
            }
            return GetPropValue(target, aProp);
        }

        // GetPropValue
        // objs - Objects to retrieve the value from

        public object GetPropValue(object target, System.ComponentModel.PropertyDescriptor aProp)
        {
            CheckDisposed();

            try
            {
                // Read failures come back as the message text instead of a value, so display code
                // shows the error in place of the value.
                return aProp.GetValue(target);
            }
            catch (Exception ex)
            {
                //Sometime its outer, sometimes its an inner exception
                if (ex.InnerException != null)
                    return ex.InnerException.Message;
                else
                    return ex.Message;
            }
        }

        //Gets the cached values if not cached
        public virtual void InitCache()
        {
            // We create the cache if the user actually asks for
            // the value of cachedValues
            //
            if ((_cachedValues == null) && (objs.Length > 0))
            {
                object o;
                object target = obj;
                _cachedValues = new CachedValues();
               
                o = GetSpecificPropertyValue(target, prop);
                
                _cachedValues.CachedEditValue = o;

                // Compare the values of all our objects.  If they
                // are all the same then we simply keep the values
                // we created above.  If they are different we clear
                // the property and leave it null.
                //
                for (int i = 1; i < objs.Length; i++)
                {
                    object oo = GetSpecificPropertyValue(objs[i], props[i]);

                    // Two nulls count as equal. A null against a non-null value counts as
                    // different.
                    if (oo != null || o != null)
                    {
                        if (o == null || !o.Equals(oo))
                        {
                            _cachedValues.CachedValue = null;
                            return;
                        }
                    }
                }

                // All the objects are the same!  Set our value to the one
                // we built up above.
                //
                _cachedValues.CachedValue = o;
            }
        }

        public System.ComponentModel.TypeConverter Converter
        {
            get
            {
                if (_converter == null)
                    _converter = prop.Converter;
                return _converter;
            }
        }

        private System.ComponentModel.Design.IComponentChangeService CompChangeService
        {

            get
            {
                if (compChangeService == null)
                {
                    compChangeService= (System.ComponentModel.Design.IComponentChangeService)GetService(typeof(System.ComponentModel.Design.IComponentChangeService));
                }
                return compChangeService;
            }
        }

        // ITypeDescriptorContext member that Notifies component change service.
        bool System.ComponentModel.ITypeDescriptorContext.OnComponentChanging()
        {
            // A failure from the change service refuses the change rather than throwing to the
            // caller. Objects before the failing one have already been notified.
            bool ok = true;

            if (ok && CompChangeService != null)
            {
                try
                {
                    for (int cur = 0; cur < objs.Length; cur++)
                    {
                        CompChangeService.OnComponentChanging(objs[cur], prop);
                    }
                }
                catch
                {
                    ok = false;
                }
            }
            return ok;
        }

        // ITypeDescriptorContext member that Notifies component change service.
        void System.ComponentModel.ITypeDescriptorContext.OnComponentChanged()
        {
            // Notify the change service that the change was successful..
            if (CompChangeService != null)
            {
                for (int cur = 0; cur < objs.Length; cur++)
                {
                    CompChangeService.OnComponentChanged(objs[cur], prop, null, null);
                }

            }
        }

        // IServiceProvider member that delegates for my site

        public object GetService(Type serviceType)
        {
            if (interopProp != null)
            {
                return interopProp.GetService(serviceType);
            }
            
            //Default
            return null;
        }

        // Gets a list of the standard values for this node
        public object[] GetPropertyValueList()
        {
            CheckDisposed();
            System.Collections.ICollection values = Converter.GetStandardValues(this);
           
            if (values != null)
            {
                object[] valueList = new object[values.Count];
                values.CopyTo(valueList, 0);
                return valueList;
            }
            return new object[0];
        }

        // Gets a text representation of this value
        public string GetPropertyValueText(object value)
        {
            CheckDisposed();
            try
            {
                return Converter.ConvertToString(this, value);
            }
            catch (Exception) 
            {
                return string.Empty;
            }
        }
        
        // Gets the "edit" value for this object
        public object PropertyEditValue {
            get {
                InitCache();
                // With no objects selected, the cache stays null, so this read throws.
                return _cachedValues.CachedEditValue;
            }
        }

        // Checks to see if a specific value equals all the values
        // for this node.
        public virtual bool PropertyEquals(object value)
        {
            for (int i = 0; i < objs.Length; i++)
            {
                object o = GetSpecificPropertyValue(objs[i], props[i]);
                // Two nulls count as equal, as in InitCache. With no objects this returns true.
                if (value != null || o != null)
                {
                    if (value == null || !value.Equals(o))
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        // Indicates if this value can be reset
        //
        public bool CanResetValue()
        {
            CheckDisposed();
            try
            {
                for (int i = 0; i < props.Length; i++)
                {
                    if (!props[i].CanResetValue(objs[i]))
                    {
                        return false;
                    }
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        public virtual string DisplayName {
            get {
                CheckDisposed();
                string name = PropertyDescriptor.DisplayName;
                if( interopProp != null && interopProp.ParensOnName) {
                    return "(" + name + ")";
                }
                
                return name;
            }
        }

        // Resets the object
        //
        public void ResetValue()
        {
            CheckDisposed();
            if (CanResetValue())
            {
                System.ComponentModel.Design.DesignerTransaction dt = BeginTransaction();
                try
                {
                    for (int i = 0; i < props.Length; i++)
                    {
                        System.ComponentModel.IComponent comp;
                        bool compAndSite;

                        object target;
                        object oldValue = null;
                        object newValue = null;
                        target = objs[i];

                        if (target is System.ComponentModel.ICustomTypeDescriptor)
                        {
                            target = ((System.ComponentModel.ICustomTypeDescriptor)target).GetPropertyOwner(props[i]);
                        }
                        comp = (target as System.ComponentModel.IComponent);
                        compAndSite = (comp != null && comp.Site != null);

                        // If this isn't hooked up to a site, then the component change service will not be available
                        // and we don't need to notify the compoennt.
                        //
                        if (!compAndSite || comp.Site == null)
                        {
                            // Notify the change service that the change is going to take place.
                            if (CompChangeService != null)
                            {
                                try
                                {
                                    CompChangeService.OnComponentChanging(target, props[i]);
                                }
                                catch (System.ComponentModel.Design.CheckoutException ce)
                                {
                                    if (ce == System.ComponentModel.Design.CheckoutException.Canceled)
                                        return;

                                    throw;
                                }
                            }
                        }

                        if (target != null)
                        {
                            // Store the old value.  We do this AFTER calling OnComponentChanging just in case that fails and
                            // we have to bail early.
                            oldValue = GetSpecificPropertyValue(target, props[i]);

                            props[i].ResetValue(target);
                            
                            // Store the new value, then notify the change service and the parent.
                            newValue = GetSpecificPropertyValue(target, props[i]);

                            if (!compAndSite || comp.Site == null)
                            {
                                if (CompChangeService !=null)
                                {
                                    CompChangeService.OnComponentChanged(target, props[i], oldValue, newValue);
                                }
                            }
                            PropagateParentChange(i, this);
                        }
                    }
                }
                finally
                {
                    // The transaction commits even when a reset throws, so the changes already
                    // made stay in one undo unit.
                    if (dt != null)
                        dt.Commit();
                }
            }
        }

        // Indicates if all of our values are the same.
        //
        public bool AllEqual()
        {
            if (objs.Length > 0)
            {
                object o = GetSpecificPropertyValue(this.obj, this.prop);

                for (int i = 1; i < objs.Length; i++)
                {
                    object oo = GetSpecificPropertyValue(objs[i], props[i]);

                    // Two nulls count as equal. No objects, or one object, counts as all equal.
                    if (o != null || oo != null)
                    {
                        if (o == null || !o.Equals(oo))
                        {
                            return false;
                        }
                    }
                }
            }

            return true;
        }

        public bool Immutable {
            get {
                

                // The attribute is read from the first object once and cached until ResetCache.
                if (!immutableSet)
                {
                    ImmutableObjectAttribute immutObject = (ImmutableObjectAttribute)   System.ComponentModel.TypeDescriptor.GetAttributes(obj)[typeof(ImmutableObjectAttribute)];
                    _immutable = (immutObject != null && immutObject.Immutable);
                    immutableSet=true;
                }
                return _immutable;
            }
        }

        // Gets a list of values for our objects.
        // If the retrieve failed with an exception this will return the list
        // with an exception as the first value.
        //
        public object[] GetValues()
        {
            CheckDisposed();
            try
            {
                object[] values = new object[props.Length];
                for (int i = 0; i < props.Length; i++)
                {
                    values[i] = GetSpecificPropertyValue(objs[i], props[i]);
                }
                return values;
            }
            catch (Exception e)
            {
                return new object[] { e.Message };
            }
        }

        public object[] Objects {
            get {
                return objs;
            }
            set {
                ResetCache();
                objs = value;
                // Setting an empty array throws here, after the cache has already been cleared.
                obj = objs [0];
            }
        }

        // Handles sending the notification that the parent has changed.
        // indeX and dprop specify the current property that was changed.  If we
        // have a parent, and the parent specifies NotifyParentPropertyAttribute, then
        // we fire the notification for the parent.
        public void PropagateParentChange(int index, ObjectProperty prop) {
            // Walks up the parent chain while the property at this index carries
            // NotifyParentProperty(true), and sends a changing and changed pair for each parent.
            // The same index is used at every level, so parents must hold objects in the same
            // order as their children.
            while (prop != null && prop.props[index].Attributes.Contains(System.ComponentModel.NotifyParentPropertyAttribute.Yes)) {
                prop = prop.parentProp;
                if (prop != null) {
                    object o = prop.objs[index];
                    if (CompChangeService != null) {
                        CompChangeService.OnComponentChanging(o, prop.props[index]);
                        CompChangeService.OnComponentChanged(o, prop.props[index], null, null);
                    }
                } 
            }
        }

        // Sets the property on a specific instance to a specific value.
        // This handles notification to the change service, and sending
        // the refreshValue change event.
        //
        public virtual void SetPropertyValue(int index, object value)
        {
            CheckDisposed();
            System.ComponentModel.IComponent comp;
            bool compAndSite;
            bool changedParent = false;
            object target = null;
            object oldValue = null;
            
            // The old value is read from the selected object before the switch to the property
            // owner. The change notifications then use the owner.
            target = objs[index];

            // Check the old value to make sure we don't trigger a change
            // if the value is the same.  We don't return an error here
            // because multiselect can call this multiple times.
            //
            oldValue = GetSpecificPropertyValue(target, props[index]);
            // Equal values return early, so multi-select calls that repeat a value raise no change
            // events. A null value is never skipped here, even when the old value is also null.
            if (value != null && value.Equals(oldValue))
            {
                return;
            }

            if (target is System.ComponentModel.ICustomTypeDescriptor)
            {
                target = ((System.ComponentModel.ICustomTypeDescriptor)target).GetPropertyOwner(props[index]);
            }
            comp = (target as System.ComponentModel.IComponent);
            compAndSite = (comp != null && comp.Site != null);

            // If this isn't hooked up to a site, then the component change service will not be available
            // and we don't need to notify the component (and shouldn't call the transacted set comment via the change service).
            //
            if (!compAndSite || comp.Site == null)
            {
                // Notify the change service that the change is going to take place.
                if (CompChangeService != null)
                {
                    try
                    {
                        CompChangeService.OnComponentChanging(target, props[index]);
                    }
                    catch (System.ComponentModel.Design.CheckoutException coEx)
                    {
                        if (coEx == System.ComponentModel.Design.CheckoutException.Canceled)
                            return;

                        throw;
                    }
                }
            }

            if (parentProp != null)
            {
                Type parentType = parentProp.PropertyType;
                // Value types and arrays do not share state with the parent, so after the set the
                // changed object is written back into the parent's property as well.
                changedParent = (parentType.IsValueType || parentType.IsArray);
            }

            if (target != null)
            {
                // The set happens between the changing and changed notifications, so the designer
                // can record undo state.
                props[index].SetValue(target, value);

                // If the parent is a value type or an array, push the value back into
                // the parent as well.
                if (changedParent && parentProp != null)
                {
                    parentProp.PropertyValue = target;
                }

                // Notify the change service and the parent, if this isn't hooked up to a site,
                // we don't want to notify the component change service that it was updated.
                if (!compAndSite || comp.Site == null)
                {
                    // Notify the change service that the change was successful..
                    if (CompChangeService != null)
                    {
                        CompChangeService.OnComponentChanged(target, props[index], oldValue, value);
                    }
                }
                PropagateParentChange(index, this);
            }
        }

        // The value for this object as it exists currently in the
        // property grid.
        //
        public virtual object PropertyValue {
            get {
               InitCache();
               // With no objects selected, the cache stays null, so this read throws.
               return _cachedValues.CachedValue;
            }
            set {
                // Equal values do nothing. Otherwise the cache is cleared before the set, so the
                // next read sees the new values.
                if (!PropertyEquals(value)) {
                    ResetCache();

                    try {
                        // Now, set the property
                        for (int i = 0; i < objs.Length; i++) {
                           
                                SetPropertyValue(i, value);
                          
                        }
                    }
                    catch (Exception ex)
                    {
                        // Reflection wraps setter exceptions, so the inner one is thrown to show
                        // the real cause.
                        if (ex is System.Reflection.TargetInvocationException)
                        {
                            throw ex.InnerException;
                        }
                        else
                        {
                            throw ex;
                        }
                    }
                }
            }
        }

        public virtual Type PropertyType {
            get {
                // The runtime type of the shared value is preferred. When the values differ or are
                // null, the declared type is used.
                object value = PropertyValue;
                if (value != null) {
                    return value.GetType();
                }

                return prop.PropertyType;
            }
        }

        // The property owner
        //
        public object PropertyOwner {
            get {
                object owner = obj;
                if (owner is System.ComponentModel.ICustomTypeDescriptor) {
                    owner = ((System.ComponentModel.ICustomTypeDescriptor)owner).GetPropertyOwner(prop);
                }
                return owner;
            }
        }
        public System.ComponentModel.PropertyDescriptor PropertyDescriptor {
            get
            {
                return prop;
            }
        }

        // Indicates if this object is read only
        //
        public virtual bool ReadOnly {
            get
            {
                return PropertyDescriptor.IsReadOnly;
            }
        }

        public System.ComponentModel.IContainer Container {
            get {
                System.ComponentModel.IContainer result = null;
                if (parentProp != null) {
                    result =  parentProp.Container;
                }
                // Next, see if we can get the container from our objects.
                //
                else {
                    foreach (object o in objs) {
                        System.ComponentModel.IComponent comp = o as System.ComponentModel.IComponent;

                        // A selected object that is not a component means no container. Otherwise
                        // the first site's container is used.
                        if (comp == null) {
                            result = null;
                            break;
                        }

                        if (comp.Site != null) {
                            if (result == null) {
                                result = comp.Site.Container;
                            }
                            else if (result == comp.Site.Container) {
                                break;
                            }
                        }
                    }
                }

                return result;
            }
        }
       
        public InteropProperty InteropProperty 
        {
            get 
            {
                return interopProp;
            }
            set 
            {
                interopProp = value;
            }
        }

        // Indicates if we should serialize the value contents.
        // If we do this all possible sub properties must also allow this.
        //
        public bool GetShouldSerializeValue() 
        {
            try 
            {
                for (int i = 0; i < props.Length; i++) 
                {
                    if (!props[i].ShouldSerializeValue(objs[i])) 
                    {
                        return false;
                    }
                }
                return true;
            }
            catch 
            {
                return false;
            }
        }

        public virtual bool ShouldSerializeValue {
            get {
                return GetShouldSerializeValue();
            }
        }

        // Indicates if the contents of the property should be serialized. If this property returns false, we should also have no
        // sub properties, because it just indicates that the Properties on our values should completely override serialization.
        //
        public bool SerializePropContents {
            get {
                return _serializePropContents;
            }
        }

        // We provide the owner of our parent if we have a parent and no
        // instance of our own.
        //
        public object Instance {
            get {
                object o = objs[0];
                // A null first object falls back to the parent's instance, recursively.
                if (parentProp != null && o == null) {
                    o = parentProp.Instance;
                }
                return o;
            }
        }

        // Indicates if this type is expandable.  A type is expandable if the type converter says it is, and
        // all of the objects that this object represents are not null.
        //
        public bool Expandable {
            get {
                try 
                {
                    if (hasChildProps)
                    {
                        object[] values = GetValues();
                        foreach (object o in values) 
                        {
                            // An expandable type with any null value is not expandable. A read
                            // failure gives one message string, which is not null.
                            if (o == null) 
                            {
                                return false;
                            }
                        }
                    }
                        // Without child properties this is always false.
                        return hasChildProps;

                }
                catch (Exception) 
                {
                    return false;
                }
            }
        }
        
        /// <summary>
        /// Looks for an editor attribute whose base type matches. When its type name refers to a
        /// designer assembly, the type named in asmName is created, passing the property type when
        /// it has a constructor taking a Type. Otherwise this returns null.
        /// </summary>
        private object GetVSDesignerEditor(PropertyDescriptor descriptor, Type editorBaseType) {
			AttributeCollection attributes = descriptor.Attributes;

			// walk thru the attribute list, looking for the right one
			for (int i = 0; i < attributes.Count; i++) {
				EditorAttribute attr = attributes[i] as EditorAttribute;
				
				if (attr != null) {
					// look for an attribute that refs this editor base type
					Type type = Type.GetType(attr.EditorBaseTypeName);

					if (editorBaseType == type) {
						// we have a class name match, look for the "support" assembly
						string asmName = null;
						
						if (Host.TypeResolutionServiceUtils.IsVSDesignerAssemblyInTypeName(attr.EditorTypeName, ref asmName))
						{
							Type vsType = System.Type.GetType(asmName);
							if (vsType != null) {
								Type[] ctorProps = { typeof(Type) };

								if (vsType.GetConstructor(ctorProps) != null) {
									return TypeDescriptor.CreateInstance(null, vsType, ctorProps, new object[] { descriptor.PropertyType });
								}
								else {
									return TypeDescriptor.CreateInstance(null, vsType, null, null);
								}
							}
						}
					}
				}
			}

			return null;

        }
        public UITypeEditor UITypeEditor {
            get {
                if (typeEditor == null) {
                    object type = null;
                    typeEditorOwnedByMe = false;

                    // A failure to get the editor is treated as no editor.
                    try {
                        type = prop.GetEditor(typeof(System.Drawing.Design.UITypeEditor));
                    }
                    catch (Exception) {
                    }

                    // Without a standard editor, one is built from the editor attribute. Only this
                    // path marks the editor as owned, so ResetCache disposes it.
                    if (type == null) {
                        type = GetVSDesignerEditor(prop, typeof(UITypeEditor));
						typeEditorOwnedByMe = true;
                    }

                    if (type is System.Drawing.Design.UITypeEditor) {
                        typeEditor = (System.Drawing.Design.UITypeEditor)type;
                    }

                }
                return typeEditor;
            }
        }

        // A class to help us cache values for multiple objects.
        //
        protected class CachedValues
        {
            public object CachedValue;
            public object CachedEditValue;
        }
	}

    /// <summary>
    /// This class provides an immutable wrapper around an object.  We must
    /// use this when a type is not sub-properties visible, but needs to
    /// be expandable.  Meaning it is an immutable object but 
    /// TypeConverter.GetPropertiesSupport returns true.
    /// </summary>
    internal class ImmutableObjectProperty : ObjectProperty
    {
        public ImmutableObjectProperty(ObjectProperty aParentProp, object[] aObjs, System.ComponentModel.PropertyDescriptor[] aProps)
            : base(aParentProp, aObjs, aProps)
        {
        }

        /// <summary>
        /// The property value.  This value will be cached and will be
        /// the value of the object.
        ///
        /// The main difference between this function, and base class's
        /// function is called conversion to parent-type and setting parent's value
        /// </summary>
        public override object PropertyValue
        {
            get
            {
                CheckDisposed();
                InitCache();
                return _cachedValues.CachedValue;
            }
            set
            {
                // An immutable value cannot be changed in place. Each selected object is rebuilt
                // through the parent's converter, with the new value for this property and the
                // current values for all the others. The result is then written into the parent.
                // Nothing happens without a parent.
                if (!PropertyEquals(value) && parentProp != null)
                {
                    ResetCache();

                    for (int i = 0; i < objs.Length; i++)
                    {
                        object obj = objs[i];

                        // got to change our own value with a set to parent,
                        // create a new value and then set into the parent
                        // now we have to create a new object and set it on the parent
                        //
                        object parentObj;
                        // Immutable objects have to work differently.  To change this immutable object we
                        // construct a new class, stuff the feature value into it and then stuff
                        // that into the parent.
                        //
                        System.ComponentModel.TypeConverter tc = parentProp.Converter;
                        System.ComponentModel.PropertyDescriptorCollection desc = tc.GetProperties(this, obj);
                        IDictionary newValues = new Hashtable(desc.Count);

                        // iterate over all of the changeable properties of this descriptor
                        for (int j = 0; j < desc.Count; j++)
                        {
                            if (prop.Name != null && prop.Name == desc[j].Name)
                            {
                                // this must be the value we're changing, just put it in
                                newValues[desc[j].Name] = value;
                            }
                            else
                            {
                                // otherwise, get the old value from the current object
                                newValues[desc[j].Name] = GetSpecificPropertyValue(obj, desc[j]);
                            }
                        }

                        try
                        {
                            // now let's create the new value
                            parentObj = tc.CreateInstance(parentProp, newValues);
                        }
                        catch (Exception ex)
                        {
                            // An exception with no message is wrapped with the type name and
                            // details, so the user sees some text. Any other exception is rethrown
                            // unchanged.
                            if (ex.Message == null || ex.Message == "")
                            {
                                throw new System.Reflection.TargetInvocationException(string.Format(GlobalResources.GetString("strCreateInstanceError"), parentProp.PropertyType.FullName, ex.ToString()), ex);
                            }
                            else
                            {
                                throw;
                            }
                        }

                        // now set it on the parent, if we have one
                        // make sure the type converter actually returned us something
                        if (parentObj != null)
                        {
                            parentProp.SetPropertyValue(i, parentObj);
                            // The rebuilt object replaces the old one at the same index, so later
                            // reads and edits on this property work on the value the parent now
                            // holds.
                            objs[i] = parentObj;
                        }
                    }

                    // The parent may need to show new child values after the rebuild, so it gets a
                    // chance to refresh.
                    if (parentProp.InteropProperty != null)
                    {
                        parentProp.InteropProperty.CheckRefresh();
                    }
                     
                }
            }
        }

        public override object ConvertTextToValue(string text)
        {
            CheckDisposed();

            if (Converter.CanConvertFrom(this, typeof(string)))
            {
                return Converter.ConvertFromString(this, text);
            }

            // Without a string conversion, the current value is returned unchanged rather than the
            // text.
            return PropertyValue;
        }


        public override bool ShouldSerializeValue
        {
            get
            {
                // Serialization follows the parent, since this value only exists as part of the
                // parent's value.
                return (parentProp !=null && parentProp.GetShouldSerializeValue());
            }
        }
    }

    internal class BaseProperty : IDisposable
    {
        protected System.Collections.ArrayList subProperties;

        protected System.ComponentModel.Design.IDesignerHost _designerHost;
        protected InteropCategory interopCategory;
        protected bool disposed;

        public BaseProperty(System.ComponentModel.Design.IDesignerHost aDesignerHost)
        {
            _designerHost = aDesignerHost;
            subProperties = new System.Collections.ArrayList();
        }

        ~BaseProperty()
        {
            if (!disposed)
                Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        public virtual object GetService(Type serviceType)
        {
            // The designer host answers its own service type, and other requests are passed on to
            // it. Null is returned once it is cleared or was never given.
            if (serviceType == typeof(System.ComponentModel.Design.IDesignerHost))
            {
                return _designerHost;
            }
            else
            {
                if (_designerHost != null)
                {
                    return _designerHost.GetService(serviceType);
                }
            }
            return null;
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (subProperties != null)
                {
                    for (int i = 0; i < subProperties.Count; i++)
                    {
                        IDisposable disp = subProperties[i] as IDisposable;
                        if (disp != null)
                        {
                            disp.Dispose();
                        }
                    }
                }
            }
            // These fields are cleared even during finalization, so a disposed instance holds no
            // host or children.
            _designerHost =null;
            subProperties = null;
            this.interopCategory=null;
            disposed = true;
        }

        public void AddProperty(IInteropProperty prop)
        {
            // The list stays sorted through the elements' own comparison, and duplicates are
            // ignored. The category is set only for new entries.
            int pos = subProperties.BinarySearch(prop);

            if (pos < 0)
            {
                SetCategory(prop);
                // Insert the result in the list.  The complement of the
                // result of binary search is the next immediate element that is
                // larger than the result, so this insert will place the
                // value in the list without re-sorting.
                subProperties.Insert(~pos, prop);
            }
        }

        protected virtual void SetCategory(IInteropProperty prop)
        {

        }

        protected virtual void InitSubProperties()
        {
   
        }

        public virtual void ResetCache()
        {
            if (Property!=null) {
                this.Property.ResetCache();
            }

            if (subProperties != null)
            {
                for (int i = 0; i < subProperties.Count; i++)
                {
                    ((BaseProperty)subProperties[i]).ResetCache();
                }
            }

            // The list is dropped after the children are cleared. Count then reads 0 unless a
            // subclass rebuilds the list in InitSubProperties.
            subProperties = null;
        }
        
        // Helpers
        public int Count
        {
            get
            {
                InitSubProperties();
                if (subProperties == null)
                {
                    return 0;
                }
                return subProperties.Count;
            }
        }

        public IInteropProperty this[int index]
        {
            get
            {
                return (IInteropProperty)subProperties[index];
            }
        }

        public System.ComponentModel.Design.IDesignerHost DesignerHost
        {
            get
            {
                return _designerHost;
            }
        }

        public virtual ObjectProperty Property
        {
            get
            {
                return null;
            }
        }

        public System.Collections.ArrayList SubProperties
        {
            get
            {
                InitSubProperties();
                return subProperties;
            }
        }

        public InteropCategory Category
        {
            get 
            {
                return interopCategory;
            }
            set 
            {
                interopCategory = value;
            }
        }
    }
    
    /// <summary>
    /// This is a wrapper proeprty that represents a category.
    /// </summary>
    internal class InteropCategory : BaseProperty, IInteropProperty, IInteropCategory, IComparer, IComparable
    {
        private string categoryName; // the name of the InteropCategory

        public InteropCategory(string aCategoryName, System.ComponentModel.Design.IDesignerHost aDesignerHost)
            : base(aDesignerHost)
        {
            categoryName = aCategoryName;
        }

 
        public void GetCategoryName(out string value)
        {
            value = categoryName;
        }

        int IComparer.Compare(object x, object y)
        {
            InteropCategory catL = (InteropCategory)x;
            InteropCategory catR = (InteropCategory)y;
            return string.Compare(catL.CategoryName, catR.CategoryName);
        }

        int IComparable.CompareTo(object obj)
        {
            // A category can be compared with a plain name string as well as with another
            // category. Comparison is culture-sensitive.
            if (obj.GetType() == typeof(string))
            {
                return string.Compare(CategoryName, (string)obj);
            }
            return ((IComparer)this).Compare(this, obj);
        }

        // need to implement IInteropProperty so we can pass these categories
        // As a custom list object to the activeX parent.
        void IInteropProperty.Activate()
        {
            // shouldn't get called, so no big deal...
        }

        bool IInteropProperty.AllEqual()
        {
            return true;
        }

        bool IInteropProperty.AutoFill()
        {
            return false;
        }

        void IInteropProperty.Edit(IInteropPropertyHost propertyHost, bool DblClick)
        {
        }

        int IInteropProperty.GetAttributes()
        {
            // Categories always report sub-properties and no read-only flag, so the inspector can
            // expand them.
            return (int)ElreviaPropertyAttributes.paSubProperties;
        }

        void IInteropProperty.GetDescription(out string value)
        {
            value = "";
        }

        int IInteropProperty.GetEditLimit()
        {
            return 0;
        }

        bool IInteropProperty.GetEditValue(out string value)
        {
        
            value = string.Empty;
            return true;
        }

        void IInteropProperty.GetName(out string value)
        {
            value = categoryName;
        }

        void IInteropProperty.GetProperties(IInteropGetProp getProp)
        {
            // just enumerate all the properties and fill them.
            foreach (IInteropProperty prop in subProperties)
            {
                getProp.GetPropProc(prop);
            }
        }

        IInteropProperty[] IInteropProperty.GetProperties()
        {
            IInteropProperty[] values = new IInteropProperty[subProperties.Count];
            subProperties.CopyTo(values);
            return values;
        }

        void IInteropProperty.GetValue(out string value)
        {
            value = string.Empty;
        }

        void IInteropProperty.GetValues(IInteropGetStr getStr)
        {

        }

        string[] IInteropProperty.GetValues()
        {
            return new string[0];
        }

        void IInteropProperty.Revert()
        {

        }


        void IInteropProperty.SetValue(string value)
        {

        }

        bool IInteropProperty.ValueAvailable()
        {
            return true;
        }

        bool IInteropProperty.GetIsDefault()
        {
            return true;
        }

        bool IInteropProperty.GetIsCustomPaint()
        {
            return false;
        }


        bool IInteropProperty.CustomPropertyListDrawing
        {
            get
            {
                return false;
            }
        }

        protected override void SetCategory(IInteropProperty prop)
        {
            ((InteropProperty)prop).Category = this;
        }

        private string CategoryName
        {
            get
            {
                return categoryName;
            }
        }
    }
}
