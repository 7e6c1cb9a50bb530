/*
 * Binds designer properties of components to keys in the project's appSettings configuration and
 * shows those bindings in the property grid. DynamicPropertiesStorage reads and writes the
 * key/value pairs in the configuration XML that the project's configuration provider supplies, and
 * uses a parenthesis convention to tell literal strings from resource references. DynamicProperty
 * records one binding: a component, a property descriptor, a key and a bound flag.
 * DynamicPropertiesCollection holds all bindings, reached through DynamicPropertiesService, and
 * looks them up by component and descriptor. DynamicPropertiesConverter expands a
 * ComponentDynamicProperties into one DynamicPropertyPropertyDescriptor per eligible property plus
 * an advanced entry. The converters and modal editors turn grid text or dialog results into
 * bindings, store them back in the shared collection, then write the configuration file and
 * refresh the component.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing.Design;
using System.IO;
using System.Xml;
using System.Globalization;
using Elrevia.Studio.ToolsAPI;

namespace Elrevia.Studio.Host
{
  #region DynamicPropertiesStorage
  /// <summary>
  /// Keeps appSettings key/value pairs in memory between LoadProperties and SaveProperties. Values
  /// use a parenthesis convention: "hello" is a literal, "(hello)" is a resource reference stored
  /// as null, and "((hello))" is the literal "(hello)".
  /// </summary>
  public class DynamicPropertiesStorage
  {

    /// <summary>
    /// PRIVATE DATA MEMBERS
    /// </summary>
    private IServiceProvider   serviceProvider;
    /// <summary>
    /// Maps each key to its decoded string, or to null for a resource reference. It is created only
    /// in LoadProperties, so every other member needs LoadProperties to have run first.
    /// </summary>
    private Hashtable          values;
    /// <summary>
    /// The comparison target in GetNestingLevel. The remainder inside the parentheses equals it
    /// only when that remainder is zero characters long.
    /// </summary>
    static string              EmptyString = String.Empty;


    #region SUPPORT CLASS
    //////////////////////////////////////////////////////////////////////////////////////////

    private class InternalStringWriter : StringWriter
    {
      /// <summary>
      /// PROPERTY
      /// </summary>
      public override System.Text.Encoding Encoding
      {
        // StringWriter reports UTF-16 by default, and XmlTextWriter writes the writer's Encoding
        // into the XML declaration. Returning UTF-8 here makes the saved declaration say utf-8,
        // even though the text itself is held as a .NET string.
        get
        {
          return System.Text.Encoding.UTF8;
        }
      }
    } 

    //////////////////////////////////////////////////////////////////////////////////////////
    #endregion // SUPPORT CLASS

    ///////////////////////////////////////////////////////////////
    ///
    /// CONSTRUCTOR
    ///
    ///////////////////////////////////////////////////////////////

    public DynamicPropertiesStorage(IServiceProvider serviceProvider)
    {
      // The provider is asked for IOTADotNetProject again on every load and save, so the current
      // project service is used each time.
      this.serviceProvider = serviceProvider;
    }

    ///////////////////////////////////////////////////////////////
    ///
    /// PRIVATE METHODS
    ///
    ///////////////////////////////////////////////////////////////

    private int GetNestingLevel(string value)
    {
      // Counts how many matching parenthesis pairs wrap the whole string. For example, "hello"
      // gives 0, "(hello)" gives 1, "((hello))" gives 2, and "(a)(b)" gives 1 because only the
      // outer ends match.
      int nestingLevel = 0;
      // A null value counts as length 0, so it falls through with level 0.
      int lengthOfValue = (value != null) ? value.Length : 0;

      // One character cannot be wrapped by a pair, so strings shorter than 2 stay at level 0.
      if (lengthOfValue > 1)
      {
        // Walks inward while the k-th character from the left is '(' and the k-th from the right
        // is ')'. A character cannot be both, so the count never passes half the length and the
        // index stays in range.
        while (value[nestingLevel] == '(' && value[(lengthOfValue - nestingLevel) - 1] == ')')
          nestingLevel++;

        // The compare length is what remains inside the pairs. It equals the empty string only
        // when that length is 0, so strings made only of parentheses, such as "()" or "(())", are
        // treated as plain text at level 0.
        if (nestingLevel > 0 && String.Compare(EmptyString, 0, value, nestingLevel, lengthOfValue - (2 * nestingLevel), false, CultureInfo.InvariantCulture) == 0)
        {
          nestingLevel = 0;        
        }
      }

      return nestingLevel;        
    }


    ///////////////////////////////////////////////////////////////
    ///
    /// PUBLIC METHODS
    ///
    ///////////////////////////////////////////////////////////////


    public void LoadProperties()
    {
      // Replaces the table with the appSettings entries from the project's configuration XML. A
      // root element other than "configuration" raises an exception with a localized message.
      TextReader reader;
      XmlDocument doc;
      XmlElement root;
      XmlNodeList appSettingList;
      XmlElement appSettings;
      XmlElement xmlNode;
      string key;
      string val;
      int nestingLevel;

      // The table is replaced before anything is read. A missing project service, missing provider
      // or empty configuration therefore leaves an empty table rather than stale values.
      values = new Hashtable();

      IOTADotNetProject proj = (IOTADotNetProject)serviceProvider.GetService(typeof(IOTADotNetProject));
      if (proj != null)
      {
        IOTAProjectConfigurationProvider prov = proj.ConfigurationProvider;

        if (prov != null)
        {
          string xmlData = prov.ReadProjectConfigData();
          if (xmlData != null && xmlData.Length > 0)
          {
            reader = new StringReader(xmlData);
            try
            {
              doc = new XmlDocument();
              // Malformed XML makes Load throw. The finally block still closes the reader and the
              // exception reaches the caller.
              doc.Load(reader);

              root = doc.DocumentElement;
              if (root == null || root.Name != "configuration")
                throw new Exception(GlobalResources.GetString("strNoConfigRoot"));

              // GetElementsByTagName searches all descendants of the root. Only the first
              // appSettings element in document order is read.
              appSettingList = root.GetElementsByTagName("appSettings");

              if (appSettingList.Count > 0)
              {
                appSettings = (XmlElement)appSettingList[0];
                                
                foreach (XmlNode tempXmlNode in appSettings.ChildNodes)
                {
                  xmlNode = (tempXmlNode as XmlElement);

                  // Comments, text nodes, elements with other names and "add" elements without a
                  // key are skipped.
                  if (xmlNode != null &&
                      xmlNode.Name == "add" &&
                      xmlNode.HasAttribute("key"))
                  {
                    key = xmlNode.GetAttribute("key");

                    // An "add" element that has a key but no value attribute leaves that key out
                    // of the table entirely.
                    if (xmlNode.HasAttribute("value"))
                    {
                      val = xmlNode.GetAttribute("value");


                      // Decodes the saved form. SaveProperties applies the reverse wrapping, so a
                      // round trip returns the same stored value.
                      nestingLevel = GetNestingLevel(val);

                      // nestingLevel == 0 means the value is a string: "hello".
                      // Save value in case we save the properties before a user modifies it
                      if (nestingLevel == 0)
                      {
                        // If two "add" elements share a key, the later one in the document
                        // overwrites the earlier one.
                        values[key] = val;
                      }
                      else if (nestingLevel == 1)
                      {
                        // nestingLevel == 1 means the value is a resource:  (hello)
                        // We will let the PropertyDescriptor eventually resolve this resource
                        // and return the string back.
                        // Therefore, we return null so the PropertyDescriptor will
                        // understand that this property needs to be resolved.
                        values[key] = null;
                      }
                      else
                      {
                        // nestingLevel > 1 means the user wants a string, but the value IS (hello)
                        // We will overlook the first parenthesis and save the rest.
                        values[key] = val.Substring(1, val.Length - 2);
                      }

                    }
                  }
                }
              }
            }
            finally
            {
              // The reader is closed whether loading succeeds or throws partway through.
              reader.Close();
            }
          }
        }
      }
    }

    /// <summary>
    /// Merges the table into the current configuration text rather than replacing it. Other
    /// sections, other appSettings children and keys not in the table are kept. The updated
    /// document is then handed back to the provider.
    /// </summary>
    public void SaveProperties()
    {      
      XmlDocument doc = new XmlDocument();

      IOTADotNetProject proj = (IOTADotNetProject)serviceProvider.GetService(typeof(IOTADotNetProject));
      if (proj != null)
      {
        IOTAProjectConfigurationProvider prov = proj.ConfigurationProvider;

        if (prov != null)
        {
          // The configuration is read again here rather than reused from LoadProperties, so
          // changes the provider has since received are kept.
          string xmlData = prov.ReadProjectConfigData();
          TextReader textReader;

          //read in existing XML Data
          if (xmlData != null && xmlData.Length > 0)
          {

            textReader = new StringReader(xmlData);
            try
            {
              doc.Load(textReader);
            }
            finally
            {
              textReader.Close();
            }
          }
          else
          {
            // With no existing data, saving starts from an empty configuration root, so a first
            // save still produces a valid document.
            doc.LoadXml(@"<?xml version=""1.0"" encoding=""utf-8"" ?><configuration></configuration>");
          }
          
          XmlElement root = doc.DocumentElement;
          if (root == null || root.Name != "configuration")
            throw new Exception(GlobalResources.GetString("strNotConfigRoot"));

          XmlElement appSettings = null; 
          // Records the keys already updated in place, so the append loop below does not add a
          // second element for them.
          Hashtable writtenKeys = new Hashtable();
          XmlNodeList appSettingsNodeList = root.GetElementsByTagName("appSettings");

          // With no appSettings section, a new one is created with two localized comments and
          // appended as the last child of the root.
          if (appSettingsNodeList.Count == 0)
          {
            appSettings = doc.CreateElement("appSettings");
            appSettings.AppendChild(doc.CreateComment(GlobalResources.GetString("strConfigUserComment1")));
            appSettings.AppendChild(doc.CreateComment(GlobalResources.GetString("strConfigUserComment2")));
            root.AppendChild(appSettings);
          }
          else
          {
            XmlElement xmlNode;
            string key;
            object obj;

            //enumerate existing appsettings and update the values of known properties
            appSettings = (XmlElement)appSettingsNodeList[0];
            // Updates existing "add" elements in place, so their position and any neighbouring
            // comments in the file are kept.
            foreach (XmlNode nodeTemp in appSettings.ChildNodes)
            {
              xmlNode = (nodeTemp as XmlElement);
              if (xmlNode != null &&
                  xmlNode.Name == "add" &&
                  xmlNode.HasAttribute("key"))
              {
                key = xmlNode.GetAttribute("key");
                // Keys present in the file but absent from the table are left as they are. Every
                // "add" element that carries a known key is updated.
                if (values.Contains(key))
                {
                  obj = values[key];
                  // A null value, meaning a resource reference, is written as "(None)". On reload
                  // that has level 1 and becomes null again.
                  if (obj == null)
                    obj = "(None)";
                  else
                  {
                    // Any value that already looks wrapped gets one more pair. For example,
                    // "(hello)" is saved as "((hello))", and LoadProperties sees level 2 and
                    // strips it back to "(hello)". A plain "hello" is written unchanged.
                    if (GetNestingLevel(obj.ToString()) > 0) 
                      obj = "(" + obj.ToString() + ")";
                  }
                                                      
                  xmlNode.SetAttribute("value", obj.ToString());
                  writtenKeys[key] = obj;
                }
              }
            }
          }
                              
          //save new properties
          string []keys = new string[values.Keys.Count];
          // The keys are copied into an array so they can be sorted. Hashtable enumeration order
          // is not stable.
          values.Keys.CopyTo(keys, 0);
          // The culture-invariant comparer gives new entries the same order on every machine,
          // whatever the Hashtable order or the user's culture.
          System.Array.Sort(keys,  System.Collections.Comparer.DefaultInvariant); //need to sort the properties first
            
          XmlElement xmlNode2;
          object value;

          for (int i = 0; i < keys.Length; i++)
          {
            // Only keys not updated above are appended, after all existing children of
            // appSettings.
            if (!writtenKeys.Contains(keys[i]))
            {
              xmlNode2 = doc.CreateElement("add");
              xmlNode2.SetAttribute("key", keys[i]);
              value = values[keys[i]];
              // Same encoding rules as the in-place update: null becomes "(None)", and
              // already-wrapped text gets one extra pair.
              if (value == null)
              {
                value = "(None)";
              }
              else if (GetNestingLevel(value.ToString()) > 0)
              {
                value = "(" + value.ToString() + ")";
              }
                  
              xmlNode2.SetAttribute("value", value.ToString());
              appSettings.AppendChild(xmlNode2);
            }
          }

          // Using the UTF-8-reporting writer makes the saved declaration agree with the utf-8
          // skeleton used for new files.
          TextWriter writer = new InternalStringWriter();
          try
          {
            XmlTextWriter xmlWriter = new XmlTextWriter(writer);
            try
            {
              xmlWriter.Formatting = Formatting.Indented;
              doc.Save(xmlWriter);
              // The whole document text is read from the string writer and passed to the provider
              // while both writers are still open.
              prov.WriteProjectConfigData(writer.ToString());
            }
            finally
            {
              // The XML writer is closed before the underlying string writer, in reverse order of
              // creation.
              xmlWriter.Close();
            }
          }
          finally
          {
            writer.Close();
          }
        }
      }
    }


    public bool ValueExists(string key)
    {
      // Returns true even for keys stored as null (resource references). This is the only way to
      // tell such a key from one that is absent.
      return values.Contains(key); 
    }

    public object GetValue(string key)
    {
      // The Hashtable indexer returns null for a missing key, so null here can mean either absent
      // or resource reference.
      return values[key]; 
    }

    public void SetValue(string key, object value)
    {
      // Stores the value as given. How it is encoded, wrapped or written as "(None)" is decided
      // only when SaveProperties runs.
      values[key] = value;
    }

    public Hashtable GetHashtable()
    {
      // Returns the live table, not a copy, so changes made through it are included in the next
      // save.
      return values;
    }
  }

  #endregion // DynamicPropertiesStorage

  #region DynamicPropertiesCategoryAttribute
  /// <summary>
  /// A category whose display name comes from resources when it is the fixed "Configurations"
  /// category.
  /// </summary>
  [AttributeUsage(AttributeTargets.All)]
  internal class DynamicPropertiesCategoryAttribute : CategoryAttribute
  {
    internal const string sConfigurations = "Configurations";

    public DynamicPropertiesCategoryAttribute(string category) : base(category) { } 

    protected override string GetLocalizedString(string value) 
    {
      // Only "Configurations" is localized. For any other name, returning null lets
      // CategoryAttribute show the name it was given.
      if (DynamicPropertiesCategoryAttribute.sConfigurations == value)
        return GlobalResources.GetString("strConfigCategory");
      else
        return null;
    }
  }
  #endregion // DynamicPropertiesCategoryAttribute

  #region DynamicPropertiesDescriptionAttribute
  /// <summary>
  /// The constructor argument is treated as a resource key, not as display text.
  /// </summary>
  [AttributeUsage(AttributeTargets.All)]
  internal class DynamicPropertiesDescriptionAttribute : DescriptionAttribute
  {
    /// <summary>
    /// PRIVATE CLASS MEMBERS
    /// </summary>
    private bool loadedFromResource;


    //////////////////////////////////////////////////////////////////////////////////////////

    public DynamicPropertiesDescriptionAttribute(string description) : base(description) 
    {
      loadedFromResource = false;
    }    

    //////////////////////////////////////////////////////////////////////////////////////////

    public override string Description 
    { 
      get 
      {
        // On the first read, the key in DescriptionValue is replaced by the looked-up text, and
        // the flag stops a second lookup. Later reads return the cached text.
        if (!loadedFromResource)
        {
          loadedFromResource = true;
          DescriptionValue = GlobalResources.GetString( base.Description);
        }

        return base.Description; 
      }
    }
  }
  #endregion // DynamicPropertiesDescriptionAttribute

  #region DynamicPropertyPropertyDescriptor
  /// <summary>
  /// A property grid row for one property of a component. Its value is that property's
  /// DynamicProperty binding in the shared collection, not the property's own value.
  /// </summary>
  internal class DynamicPropertyPropertyDescriptor : PropertyDescriptor
  {
    /// <summary>
    /// PRIVATE MEMBERS
    /// </summary>
    private ComponentDynamicProperties componentDynamicProperties;
    private IDesignerHost                designerHost;
    /// <summary>
    /// The component's real property descriptor. Together with the component, it is the key used to
    /// find the binding in the shared collection.
    /// </summary>
    private PropertyDescriptor           propertyDescriptor;


    //////////////////////////////////////////////////////////////////////////////////////////

    public DynamicPropertyPropertyDescriptor(ComponentDynamicProperties compDynaProps, PropertyDescriptor descriptor) : 
      base(descriptor.Name, new Attribute[]{RefreshPropertiesAttribute.All})
    {
      // The row takes the wrapped property's name. RefreshPropertiesAttribute.All makes the grid
      // re-query every row after a change, so rows appearing or disappearing with a binding are
      // shown.
      this.componentDynamicProperties = compDynaProps;
      this.propertyDescriptor = descriptor;
    }

    //////////////////////////////////////////////////////////////////////////////////////////

    public override bool CanResetValue(object value)
    {
      // A reset is always offered. ResetValue returns the binding to its unbound default.
      return true;
    }

    //////////////////////////////////////////////////////////////////////////////////////////

    public override object GetValue(object component)
    {
      // Looks up the binding for this component and property, and creates it on first access.
      DynamicProperty dynamicProperty = this.componentDynamicProperties.DynamicProperties[this.componentDynamicProperties.Component, this.propertyDescriptor];

      if (dynamicProperty == null)
      {
        // Order matters. The Component setter derives ComponentName from the site, and Initialize
        // reads ComponentName and Descriptor. For component "button1" and property "Text", the
        // default key is "button1.Text".
        dynamicProperty = new DynamicProperty(this.DesignerHost);
        dynamicProperty.Component  = this.componentDynamicProperties.Component;
        dynamicProperty.Descriptor = this.propertyDescriptor;
        dynamicProperty.Initialize();
        // The new binding is stored so later reads and the config writer see the same instance.
        this.componentDynamicProperties.DynamicProperties[this.componentDynamicProperties.Component, this.propertyDescriptor] = dynamicProperty;
      }
      
      return dynamicProperty;
    }

    //////////////////////////////////////////////////////////////////////////////////////////

    public override void ResetValue(object component)
    {
      // Resets the stored instance in place: it becomes unbound with the default key. No change
      // notification is raised and no configuration file is written here.
      DynamicProperty dynamicProperty = (DynamicProperty)GetValue(component);
      dynamicProperty.Initialize();
    }

    //////////////////////////////////////////////////////////////////////////////////////////

    public override void SetValue(object component, object value)
    {
      DynamicProperty dynaProp = null;
      // The change service is taken from the component's Site, so the component must be sited when
      // a value is set.
      IComponentChangeService componentChangeService = (IComponentChangeService)this.componentDynamicProperties.Component.Site.GetService(typeof(IComponentChangeService));

      if (componentChangeService != null)
      {
        try
        {
          // The change is announced before anything is modified. A cancelled checkout abandons the
          // edit silently, and any other checkout exception propagates.
          componentChangeService.OnComponentChanging(this.componentDynamicProperties.Component, this);
        }
        catch (CheckoutException e)
        {
          if (e == CheckoutException.Canceled)
            return;

          throw e;
        }
      }

      // Editors return a ready DynamicProperty, which is stored as is.
      if (value is DynamicProperty)
      {
        dynaProp = (DynamicProperty)value;
      }
      else
      {
        // Text from the grid becomes a copy of the current binding, so descriptor, component name
        // and key are kept. Setting DesignerHost clears the cached component, and it is found
        // again by name.
        dynaProp                 = new DynamicProperty((DynamicProperty)GetValue(component));
        dynaProp.DesignerHost    = this.DesignerHost;

        // Non-binding values must be strings here, as DynamicPropertyConverter produces. The None
        // text unbinds and keeps the old key. Any other text, such as "MyKey", binds to that key
        // and clears PropEnabled.
        if ((string)value == DynamicProperty.None)
        {
          dynaProp.PropIsBound = false;
        }
        else
        {
          dynaProp.PropIsBound = true;
          dynaProp.PropEnabled = false;
          dynaProp.PropKey     = (string)value;
        }
      }

      // Replaces the entry whose component site name and descriptor match, or appends it.
      this.componentDynamicProperties.DynamicProperties[this.componentDynamicProperties.Component, this.propertyDescriptor] = dynaProp;
      // Every grid edit makes sure the key exists, marks the service modified and writes the
      // configuration file straight away.
      this.componentDynamicProperties.Service.MakeSureKeyExists(dynaProp);
      this.componentDynamicProperties.Service.MarkModified();
      this.componentDynamicProperties.Service.WriteConfigurationFile();

      // Makes the grid rebuild its rows. A property that was just bound stays listed even if it is
      // not recommended as configurable.
      TypeDescriptor.Refresh(this.componentDynamicProperties.Component);

      if (componentChangeService != null)
      {
        // The change is completed only after the collection and the configuration file have been
        // updated.
        componentChangeService.OnComponentChanged(componentDynamicProperties.Component, null, null, null);
      }

      this.OnValueChanged(component, EventArgs.Empty);
    }

    //////////////////////////////////////////////////////////////////////////////////////////

    public override bool ShouldSerializeValue(object value)
    {
      // The binding row is never written to designer code. Its state is kept through the service's
      // configuration file instead.
      return false;
    }

    //////////////////////////////////////////////////////////////////////////////////////////

    public override System.Type ComponentType
    {
      get
      {
        // The row belongs to the ComponentDynamicProperties object that DynamicPropertiesConverter
        // expands, not to the component itself.
        return typeof(ComponentDynamicProperties);
      }
    }

    ////////////////////////////////////////////////////////////////////////////////////////// 

    public override bool IsReadOnly
    {
      get
      {
        return false;
      }
    }

    ////////////////////////////////////////////////////////////////////////////////////////// 

    public override Type PropertyType
    {
      get
      {
        // Declaring DynamicProperty as the type makes the grid use DynamicPropertyConverter and
        // DynamicPropertyEditor, which are attached to that class.
        return typeof(DynamicProperty);
      }
    }

    ////////////////////////////////////////////////////////////////////////////////////////// 

    private IDesignerHost DesignerHost
    {
      get
      {
        // The host is looked up once from the component's site and cached for the descriptor's
        // lifetime.
        if (designerHost == null)
        {

          designerHost = (IDesignerHost)this.componentDynamicProperties.Component.Site.GetService(typeof(IDesignerHost));
        }
        return designerHost;
      }
    }

    //////////////////////////////////////////////////////////////////////////////////////////
  }
  #endregion // DynamicPropertyPropertyDescriptor

  #region DynamicPropertiesConverter
  /// <summary>
  /// Expands a ComponentDynamicProperties grid entry into one binding row per eligible property,
  /// plus the advanced entry.
  /// </summary>
  public class DynamicPropertiesConverter : TypeConverter
  {
    ///////////////////////////////////////////////////////////////
    ///
    /// CONSTRUCTOR/DESTRUCTOR
    ///
    ///////////////////////////////////////////////////////////////

    public DynamicPropertiesConverter()
    {
    }

    ////////////////////////////////////////////////////////////////

    public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType) 
    {      
      if (destinationType == typeof(string))
      {
        // The parent row shows blank text, so only its expandable children carry information.
        return String.Empty;
      }

      return base.ConvertTo(context, culture, value, destinationType);
    }

    ///////////////////////////////////////////////////////////////
    ///
    /// PUBLIC METHODS
    ///
    ///////////////////////////////////////////////////////////////

    public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
    {
      // The value must be a ComponentDynamicProperties. Any other type throws on the cast.
      ComponentDynamicProperties    compDynaProps      = (ComponentDynamicProperties)value;
      IComponent                    component          = compDynaProps.Component;
      ArrayList                     descriptorList     = new ArrayList();
      DynamicPropertiesCollection   availableProps;
      PropertyDescriptor[]          thePropertyArray;
      PropertyDescriptorCollection  descriptors;
      RecommendedAsConfigurableAttribute recommendedAsConfigurableAttribute;
      bool                          recommendedAsConfigurable;

      // With no component there is nothing to expand, and null is returned instead of a
      // collection.
      if (component == null)
      {
        return null;
      }

      // Narrows the shared collection to this component's bindings before each property is
      // checked.
      availableProps = compDynaProps.DynamicProperties.GetDynamicPropsForComponent(component);

      descriptors = TypeDescriptor.GetProperties(component);

      foreach (PropertyDescriptor descriptor in descriptors)
      {
        // The type indexer of an attribute collection returns the attribute's default when a
        // property declares none. The default is "not recommended", so the value is never null
        // here.
        recommendedAsConfigurableAttribute = (RecommendedAsConfigurableAttribute)descriptor.Attributes[typeof(RecommendedAsConfigurableAttribute)];
        // Read-only properties, and types DynamicPropertiesService does not support, are never
        // offered, whatever their attributes or bindings.
        if (!descriptor.IsReadOnly && DynamicPropertiesService.TypeIsSupported(descriptor.PropertyType))
        {
          recommendedAsConfigurable = recommendedAsConfigurableAttribute.RecommendedAsConfigurable;

          DynamicProperty dynaProp = availableProps[component, descriptor];

          // A property is listed if it is recommended as configurable or already bound. Binding a
          // non-recommended property in the advanced dialog therefore makes it appear.
          if (recommendedAsConfigurable || (dynaProp != null && dynaProp.PropIsBound))
          {
            DynamicPropertyPropertyDescriptor tempDescriptor = new DynamicPropertyPropertyDescriptor(compDynaProps, descriptor);
            descriptorList.Add(tempDescriptor);
          }
        }
      }

      // The advanced entry is always added last, even when no property qualifies.
      descriptorList.Add(new AdvancedDynamicPropertyDescriptor(compDynaProps));

      thePropertyArray = new PropertyDescriptor[descriptorList.Count];
      for (int i=0; i<descriptorList.Count; ++i)
      {
        thePropertyArray[i] = (PropertyDescriptor)descriptorList[i];
      }

      return new PropertyDescriptorCollection(thePropertyArray);
    }

    ////////////////////////////////////////////////////////////////

    public override bool GetPropertiesSupported(ITypeDescriptorContext context)
    {
      // Tells the grid this value has child properties, so it shows an expand button.
      return true;
    }
  }
  #endregion // DynamicPropertiesConverter

  #region ComponentDynamicProperties
  /// <summary>
  /// Pairs one component with the service. The TypeConverter attribute is what lets the grid expand
  /// an instance into binding rows.
  /// </summary>
  [TypeConverter(typeof(DynamicPropertiesConverter))] 
  internal class ComponentDynamicProperties
  {
    /// <summary>
    /// PRIVATE DATA MEMBERS
    /// </summary>
    private IComponent component;
    private DynamicPropertiesService dynaPropService;

    //////////////////////////////////////////////////////////////////////////////////////////

    public ComponentDynamicProperties(IComponent component, DynamicPropertiesService dynaPropService)
    {
      this.component = component;
      this.dynaPropService = dynaPropService;
    }

    //////////////////////////////////////////////////////////////////////////////////////////
    
    /// <summary>
    /// PUBLIC PROPERTIES
    /// </summary>
    public DynamicPropertiesService Service
    {
      get
      {
        return dynaPropService;
      }
    }

    //////////////////////////////////////////////////////////////////////////////////////////

    public IComponent Component
    {
      get
      {
        return component;
      }
    }

    //////////////////////////////////////////////////////////////////////////////////////////

    public DynamicPropertiesCollection DynamicProperties
    {
      get
      {
        // This is the service's single collection for all components, not a per-component list, so
        // callers index it by component and descriptor.
        return dynaPropService.DynamicProperties;
      }
    }
  }
  #endregion // ComponentDynamicProperties. 

  #region AdvancedDynamicPropertyConverter
  /// <summary>
  /// Shows blank text for the advanced entry, so the row presents only the editor's button.
  /// </summary>
  public class AdvancedDynamicPropertyConverter : TypeConverter
  {    

    ///////////////////////////////////////////////////////////////
    ///
    /// CONSTRUCTOR/DESTRUCTOR
    ///
    ///////////////////////////////////////////////////////////////

    public AdvancedDynamicPropertyConverter()
    {
    }

    ////////////////////////////////////////////////////////////////

    public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType) 
    {

      if (destinationType == typeof(string))
      {
        return String.Empty;
      }

      return base.ConvertTo(context, culture, value, destinationType);
    }
  }
  #endregion //AdvancedDynamicPropertyConverter

  #region AdvancedDynamicPropertyEditor

  /// <summary>
  /// Opens the dialog that edits every binding of one component at once.
  /// </summary>
  public class AdvancedDynamicPropertyEditor : UITypeEditor
  {
    ///////////////////////////////////////////////////////////////
    ///
    /// CONSTRUCTOR/DESTRUCTOR
    ///
    ///////////////////////////////////////////////////////////////

    public AdvancedDynamicPropertyEditor()
    {
    }

    ///////////////////////////////////////////////////////////////
    ///
    /// PUBLIC METHODS
    ///
    ///////////////////////////////////////////////////////////////
  
    public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
    {
      // Modal style puts an ellipsis button on the row, and EditValue opens the dialog.
      return UITypeEditorEditStyle.Modal;
    }
    
    /// <summary>
    /// Runs the dialog and, on OK, copies its bindings into the shared collection. The grid, the
    /// change service and the configuration file are updated only when a binding actually changed.
    /// </summary>
    public override object EditValue(ITypeDescriptorContext context, System.IServiceProvider provider, object value)
    {      
      // The value is the descriptor itself, because AdvancedDynamicPropertyDescriptor.GetValue
      // returns this.
      AdvancedDynamicPropertyDescriptor    advPropDesc          = (AdvancedDynamicPropertyDescriptor)value;
      IComponentChangeService              componentChangeService = null;
      ComponentDynamicProperties           compDynaProps = advPropDesc.ComponentDynamicProperties;
      IComponent                           component = compDynaProps.Component;

      // An unsited component gets no change notifications at all.
      if (component.Site != null)
      {
        componentChangeService = (IComponentChangeService)component.Site.GetService(typeof(IComponentChangeService));
      }

      if (componentChangeService != null)
      {
        try
        {
          componentChangeService.OnComponentChanging(component, advPropDesc);
        }
        catch (CheckoutException e)
        {
          // A cancelled checkout returns the value unchanged without showing the dialog.
          if (e == CheckoutException.Canceled)
            return value;

          throw e;
        }
      }

      // Without the editor service, no dialog is shown and the value comes back unchanged.
      IWindowsFormsEditorService svc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));

      if (svc != null)
      {
        try
        {
          // The using block disposes the dialog even when processing its result throws.
          using (DynamicPropertiesDialog dialog = new DynamicPropertiesDialog(component))
          {
            DialogResult res = svc.ShowDialog(dialog);
    
            if (res == DialogResult.OK)
            {
              bool      refreshProperties        = false;  
              DynamicPropertiesCollection dynaProps = dialog.DynamicProperties;
              // The service is taken from the grid context, not from the provider. Without it, the
              // dialog's result is discarded.
              DynamicPropertiesService svc2 = (DynamicPropertiesService)context.GetService(typeof(DynamicPropertiesService));

              if (svc2 != null)
              {
                DynamicProperty existingProp;

                for(int i=0; i<dynaProps.Count; i++)
                {            
                  // The key is made to exist before the binding replaces the stored one.
                  svc2.MakeSureKeyExists(dynaProps[i]);
                  existingProp  =  svc2.DynamicProperties[component, dynaProps[i].Descriptor];

                  // A refresh is needed when a new entry is bound, or when an existing entry's
                  // bound flag or key differs. For example, changing the key from "button1.Text"
                  // to "Caption" triggers it, but a PropEnabled change alone does not.
                  if (existingProp == null)
                  {
                    if (dynaProps[i].PropIsBound)
                      refreshProperties = true;
                  }
                  else if ((existingProp.PropIsBound != dynaProps[i].PropIsBound) || 
                           (existingProp.PropKey  != dynaProps[i].PropKey))
                  {
                    refreshProperties = true;
                  }

                  // Replaces the matching entry or appends it, so every binding from the dialog
                  // ends up in the shared collection.
                  svc2.DynamicProperties[component, dynaProps[i].Descriptor] = dynaProps[i];
                }

                // The service is marked modified whenever the dialog returns OK, even if nothing
                // changed.
                svc2.MarkModified();

                // Refresh, change completion and the file write happen only when a binding
                // changed.
                if (refreshProperties)
                {
                  TypeDescriptor.Refresh(compDynaProps.Component);

                  if (componentChangeService != null)
                  {
                    componentChangeService.OnComponentChanged(compDynaProps.Component, null, null, null);
                  }
                  try
                  {
                    // Failures while writing the configuration are swallowed here, so the
                    // in-memory bindings stay as edited.
                    svc2.WriteConfigurationFile();
                  }
                  catch
                  {
                    //just make sure we don't throw an exception here
                  }
                }
                // Returns a new descriptor for the same ComponentDynamicProperties instead of the
                // one passed in.
                return new AdvancedDynamicPropertyDescriptor(compDynaProps);
              }
            }
          }
        }
        catch (Exception ex)
        {
          // Any failure while showing the dialog or applying it is shown in a message box with a
          // localized caption, and the original value is returned.
          MessageBox.Show(ex.Message, GlobalResources.GetString("strConfiguredProperties"));
        }
      }

      return value;
    }
  }
  #endregion // AdvancedDynamicPropertyEditor

  #region AdvancedDynamicPropertyDescriptor

  /// <summary>
  /// The advanced grid entry. Its converter shows blank text and its editor opens the full bindings
  /// dialog.
  /// </summary>
  [TypeConverter(typeof(AdvancedDynamicPropertyConverter))]     
  [Editor (typeof(AdvancedDynamicPropertyEditor), typeof(System.Drawing.Design.UITypeEditor))]
  internal class AdvancedDynamicPropertyDescriptor : PropertyDescriptor
  {
    private ComponentDynamicProperties dynamicProperties;

    //////////////////////////////////////////////////////////////////////////////////////////

    public AdvancedDynamicPropertyDescriptor(ComponentDynamicProperties dynamicProperties) : 
      base(GlobalResources.GetString("strAdvancedProp"), new Attribute[]{RefreshPropertiesAttribute.All, new DynamicPropertiesDescriptionAttribute("strAdvancedDesc")})
    {
      // The display name comes from resources. The description is given as the resource key
      // "strAdvancedDesc", which DynamicPropertiesDescriptionAttribute looks up on first read.
      this.dynamicProperties = dynamicProperties;
    }
    
    //////////////////////////////////////////////////////////////////////////////////////////

    public override bool CanResetValue(object component)
    {
      // The entry cannot be reset. All changes go through the editor's dialog.
      return false;
    }

    //////////////////////////////////////////////////////////////////////////////////////////

    public override object GetValue(object component)
    {
      // Returning itself hands the editor this descriptor, and with it the
      // ComponentDynamicProperties it needs. SetValue and ResetValue do nothing because the editor
      // applies changes directly.
      return this;
    }

    //////////////////////////////////////////////////////////////////////////////////////////

    public override void ResetValue(object component)
    {
    }

    //////////////////////////////////////////////////////////////////////////////////////////

    public override void SetValue(object component, object value)
    {
    }

    //////////////////////////////////////////////////////////////////////////////////////////

    public override bool ShouldSerializeValue(object component)
    {
      // The entry is never written to designer code.
      return false;
    }

    //////////////////////////////////////////////////////////////////////////////////////////

    public override System.Type ComponentType
    {
      get
      {
        return typeof(ComponentDynamicProperties);
      }
    }

    //////////////////////////////////////////////////////////////////////////////////////////

    public override bool IsReadOnly
    {
      get
      {
        return false;
      }
    }

    ////////////////////////////////////////////////////////////////////////////////////////// 

    public override Type PropertyType
    {
      get
      {
        // Using this class as the type makes the grid pick up the converter and editor attributes
        // declared on it.
        return typeof(AdvancedDynamicPropertyDescriptor);
      }
    }

    ////////////////////////////////////////////////////////////////////////////////////////// 

    public ComponentDynamicProperties ComponentDynamicProperties
    {
      get
      {
        return this.dynamicProperties;
      }
    }
  }
  #endregion // AdvancedDynamicPropertyDescriptor

  #region DynamicPropertyConverter
  /// <summary>
  /// Turns a binding into the key text shown in the grid, and turns typed text back into a key or
  /// the None marker.
  /// </summary>
  public class DynamicPropertyConverter : TypeConverter
  {
    ///////////////////////////////////////////////////////////////
    ///
    /// CONSTRUCTOR/DESTRUCTOR
    ///
    ///////////////////////////////////////////////////////////////

    public DynamicPropertyConverter()
    {
    }

    ///////////////////////////////////////////////////////////////
    ///
    /// PUBLIC METHODS
    ///
    ///////////////////////////////////////////////////////////////

    public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
    {
      if (sourceType == typeof(string))
      {
        // Strings typed into the grid can be converted, which lets users type a key directly.
        return true;
      }

      return base.CanConvertFrom(context, sourceType);
    }

    ////////////////////////////////////////////////////////////////

    public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value) 
    {      
      if (value is string)
      {
        // Surrounding whitespace is removed. For example, "  MyKey  " becomes "MyKey", and a blank
        // entry becomes None.
        string aString = ((string)value).Trim();

        if ((aString.Length == 0) || (aString == DynamicProperty.None))
        {
          return DynamicProperty.None;
        }

        // Any other text is returned as a plain string. DynamicPropertyPropertyDescriptor.SetValue
        // then treats it as the key to bind to.
        return aString; 
      }

      return base.ConvertFrom(context, culture, value);
    }

    ////////////////////////////////////////////////////////////////

    public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType) 
    {      
      // A DynamicProperty value always converts to display text, whatever destination type is
      // asked for.
      if ((destinationType == typeof(string)) ||
          (value is DynamicProperty))
      {
        if (value == null)
          return DynamicProperty.None;

        DynamicProperty dynaProp = (DynamicProperty)value;

        // An unbound property shows None even though it still holds a key.
        if (!dynaProp.PropIsBound)
        {
          return DynamicProperty.None;
        }
        
        return dynaProp.PropKey;
      }

      return base.ConvertTo(context, culture, value, destinationType);
    }

  }
  #endregion // DynamicPropertyConverter

  #region DynamicPropertyEditor

  /// <summary>
  /// Opens the service's editor for one binding from its grid row.
  /// </summary>
  public class DynamicPropertyEditor : UITypeEditor
  {
    ///////////////////////////////////////////////////////////////
    ///
    /// CONSTRUCTOR/DESTRUCTOR
    ///
    ///////////////////////////////////////////////////////////////

    public DynamicPropertyEditor()
    {
    }

    ///////////////////////////////////////////////////////////////
    ///
    /// PUBLIC METHODS
    ///
    ///////////////////////////////////////////////////////////////

    public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
    {
      return UITypeEditorEditStyle.Modal;
    }

    public override object EditValue(ITypeDescriptorContext context, System.IServiceProvider provider, object value)
    {
      // Without a service provider, no editor can be shown and the value is returned unchanged.
      if (provider == null)
        return value;

      DynamicProperty dynaProp = (value as DynamicProperty);

      if (dynaProp != null)
      {
        DynamicPropertiesService service = (DynamicPropertiesService)context.GetService(typeof(DynamicPropertiesService));

        if (service != null)
        {
          // The service runs the edit, and whatever it returns becomes the row's new value.
          return service.EditSingleDynamicProperty(provider, dynaProp);
        }
      }
      // Values that are not DynamicProperty, or a missing service, leave the value unchanged.
      return value;
    }
  }
  #endregion // DynamicPropertyEditor

  #region DynamicProperty
  /// <summary>
  /// One binding between a component's property and a configuration key. The component can be held
  /// directly or found by name through the designer host.
  /// </summary>
  [TypeConverter(typeof(DynamicPropertyConverter))]
  [Editor (typeof(DynamicPropertyEditor), typeof(System.Drawing.Design.UITypeEditor))]
  public class DynamicProperty
  {
    /// <summary>
    /// PUBLIC MEMBERS
    /// </summary>
    public static string None = GlobalResources.GetString("strConfigNone");
    /// <summary>
    /// These display strings are read from resources once, when the type is initialized. Other code
    /// compares against None by value.
    /// </summary>
    public static string Edit = GlobalResources.GetString("strConfigEdit");
    public static string Default = GlobalResources.GetString("strConfigDefault");
    /// <summary>
    /// Lists the choices in the order None, Default, Edit.
    /// </summary>
    public static string[] StandardValues = new string[] {DynamicProperty.None, DynamicProperty.Default, DynamicProperty.Edit};

    /// <summary>
    /// PRIVATE MEMBERS
    /// </summary>
    private IComponent component;
    private PropertyDescriptor descriptor;
    private IDesignerHost host;

    /// <summary>
    /// Cleared by the Component, Descriptor, PropKey and ComponentName setters. Initialize sets it
    /// back to true last.
    /// </summary>
    private bool        isDefaultValue;
    private bool        propIsBound;
    /// <summary>
    /// Key and component name start as empty strings, never null, and a new binding starts enabled.
    /// </summary>
    private string      propKey = "";
    private string      componentName = "";
    private bool        propEnabled = true;

    ///////////////////////////////////////////////////////////////
    ///
    /// CONSTRUCTOR/DESTRUCTOR
    ///
    ///////////////////////////////////////////////////////////////

    public DynamicProperty()
    {
    }

    /// <summary>
    /// Unlike the Component setter, this constructor does not take the name from the site, so
    /// ComponentName stays empty until it is set.
    /// </summary>
    public DynamicProperty(IComponent component, PropertyDescriptor descriptor) : base() 
    {
      this.component     = component;
      this.descriptor    = descriptor;
      this.componentName = "";
      this.propKey       = "";
      this.propEnabled   = true;
    }

    /// <summary>
    /// Copies every field. The component, descriptor and host references are shared, not
    /// duplicated. A null source gives a binding with the default field values.
    /// </summary>
    public DynamicProperty(DynamicProperty dynaProp):base()
    {
      if (dynaProp != null)
      {
        this.propIsBound      = dynaProp.propIsBound;
        this.propEnabled      = dynaProp.propEnabled;
        this.componentName    = dynaProp.componentName;
        this.descriptor       = dynaProp.descriptor;
        this.propKey          = dynaProp.propKey;
        this.host             = dynaProp.host;
        this.component        = dynaProp.component;
        this.isDefaultValue   = dynaProp.isDefaultValue;
      }
    }

    /// <summary>
    /// Only the host is kept. The component is found later by ComponentName through the host's
    /// container.
    /// </summary>
    public DynamicProperty(IDesignerHost host)
    {
      this.host = host;
    }
    
    ///////////////////////////////////////////////////////////////
    ///
    /// PRIVATE METHODS
    ///
    ///////////////////////////////////////////////////////////////

    private void CheckForComponent(string resKey)
    {
      // Checks the cached field, not the Component property, so no lookup by name happens here.
      if (this.component == null)
        throw new InvalidOperationException(GlobalResources.GetString(resKey));
    }


    ///////////////////////////////////////////////////////////////
    ///
    /// PUBLIC METHODS
    ///
    ///////////////////////////////////////////////////////////////

    public virtual object Clone()
    {
      // Shallow clone through the copy constructor. The clone shares the component, descriptor and
      // host with the original.
      return new DynamicProperty(this);
    }

    public void Initialize()
    {
      // Needs Descriptor to be non-null. For component name "form1" and property "Text", the key
      // becomes "form1.Text". With an empty name, it becomes ".Text".
      this.PropKey        = this.ComponentName + "." + this.Descriptor.Name;
      this.PropIsBound    = false;
      // Set after PropKey, because the PropKey setter clears this flag.
      this.IsDefaultValue = true;
    }

    ///////////////////////////////////////////////////////////////
    ///
    /// PUBLIC PROPERTIES
    ///
    ///////////////////////////////////////////////////////////////

    public IComponent Component
    {
      get
      {
        // When nothing is cached, the component is looked up by name in the host's container. The
        // result is null if no component has that name.
        if (this.component == null && this.host != null)
        {
          this.component = host.Container.Components[this.componentName];
        }

        return this.component;
      }
      set
      {

        // Null is rejected. The component must also be sited, because its name is read from the
        // Site.
        if (value == null)
          throw new ArgumentNullException("value", GlobalResources.GetString("strComponentNull"));

        this.component     = value;
        this.componentName = this.component.Site.Name;
        this.isDefaultValue = false;
      }
    }

    //////////////////////////////////////////////////////////////////////////////////////////     

    public object Value
    { 
      get
      {
        // Needs the cached component field to be set. After the DesignerHost or ComponentName
        // setter clears it, read Component first to find it again.
        CheckForComponent("strNoGetComponent");
        return Descriptor.GetValue(this.component);
      }
      set
      {
        CheckForComponent("strNoSetComponent");
        Descriptor.SetValue(this.component, value);
      }
    }

    //////////////////////////////////////////////////////////////////////////////////////////

    public IDesignerHost DesignerHost
    {
      get
      {
        return this.host;
      }
      set
      {
        // Clears the cached component, so the next Component read looks it up by name in the new
        // host.
        this.host      = value;
        this.component = null;
      }
    }    

    //////////////////////////////////////////////////////////////////////////////////////////

    public PropertyDescriptor Descriptor
    {
      get
      {
        return this.descriptor;
      }
      set
      {
        // Any descriptor change marks the binding as no longer default.
        this.descriptor     = value;
        this.isDefaultValue = false;
      }
    }    

    //////////////////////////////////////////////////////////////////////////////////////////

    public bool PropEnabled
    {
      get
      {
        return this.propEnabled;
      }
      set
      {
        this.propEnabled = value;
      }
    }

    //////////////////////////////////////////////////////////////////////////////////////////

    public bool PropIsBound
    {
      get
      {
        return this.propIsBound;
      }
      set
      {
        this.propIsBound = value;
      }
    }

    //////////////////////////////////////////////////////////////////////////////////////////

    public string PropKey
    {
      get
      {
        return this.propKey;
      }
      set
      {
        // Null becomes an empty string, so the key is never null.
        if (value == null)
          value = "";

        this.propKey        = value;
        this.isDefaultValue = false;
      }
    }

    //////////////////////////////////////////////////////////////////////////////////////////

    public bool IsDefaultValue
    {
      get
      {
        return this.isDefaultValue;
      }

      set
      {
        // Setting this flag changes nothing else, unlike the other setters, which clear it.
        isDefaultValue = value;
      }
    }

    //////////////////////////////////////////////////////////////////////////////////////////

    public string ComponentName
    {
      get
      {
        return this.componentName;
      }
      set
      {
        // Null becomes empty. Clearing the cached component makes the next Component read find it
        // again under the new name.
        if (value == null)
          value = "";

        this.componentName = value;
        this.component     = null;
        this.isDefaultValue = false;
      }
    }
  }
    
  #endregion // DynamicProperty

  #region DynamicPropertiesCollection

  /// <summary>
  /// A list of bindings for every component, with lookup by component and descriptor. The list
  /// itself does not prevent duplicates; the two-key indexer replaces a matching entry instead of
  /// adding a second one.
  /// </summary>
  public class DynamicPropertiesCollection : ICollection
  {   
    /// <summary>
    /// PRIVATE MEMBERS
    /// </summary>
    private ArrayList dynamicPropList;

    ///////////////////////////////////////////////////////////////
    ///
    /// CONSTRUCTOR/DESTRUCTOR
    ///
    ///////////////////////////////////////////////////////////////

    public DynamicPropertiesCollection()
    {
      this.dynamicPropList = new ArrayList();
    }

    ///////////////////////////////////////////////////////////////
    ///
    /// PUBLIC METHODS
    ///
    ///////////////////////////////////////////////////////////////

    public void Add (DynamicProperty dynaProp)
    {
      this.dynamicPropList.Add(dynaProp);
    }

    //////////////////////////////////////////////////////////////////////////////////////////

    public void Clear()
    {
      this.dynamicPropList.Clear();
    }

    //////////////////////////////////////////////////////////////////////////////////////////

    public void CopyTo (System.Array array, int index) 
    {
      this.dynamicPropList.CopyTo(array, index);
    }

    //////////////////////////////////////////////////////////////////////////////////////////

    public DynamicPropertiesCollection GetDynamicPropsForComponent(IComponent component) 
    {
      // Compares through each binding's Component property, which may look the component up by
      // name, and uses reference equality. The result is a new collection holding the same binding
      // instances.
      DynamicPropertiesCollection newCollection = new DynamicPropertiesCollection();

      foreach (DynamicProperty dynaProp in this.dynamicPropList)
      {
        if (dynaProp.Component == component)
        {
          newCollection.Add(dynaProp);
        }        
      }
      
      return newCollection;
    }

    //////////////////////////////////////////////////////////////////////////////////////////

    public IEnumerator GetEnumerator() 
    {
      return this.dynamicPropList.GetEnumerator();
    }

    //////////////////////////////////////////////////////////////////////////////////////////

    public IEnumerator GetEnumerator(bool allowRemove) 
    {
      // The flag is ignored, so this returns the same enumerator as the parameterless overload.
      return this.dynamicPropList.GetEnumerator();
    }

    //////////////////////////////////////////////////////////////////////////////////////////

    public void Remove (DynamicProperty dynaProp) 
    {      
      this.dynamicPropList.Remove(dynaProp);
    }

    //////////////////////////////////////////////////////////////////////////////////////////

    public void RemoveAt (int index) 
    {
      this.dynamicPropList.RemoveAt(index);
    }

    //////////////////////////////////////////////////////////////////////////////////////////

    public void SetDynamicPropsForComponent(IComponent component, DynamicPropertiesCollection newDynaProps)
    {
      // Both arguments are checked before anything is removed, so invalid input leaves the
      // collection unchanged.
      if (component == null)
        throw new ArgumentNullException("component", GlobalResources.GetString("strComponentNull"));

      if (newDynaProps == null)
        throw new ArgumentNullException("newDynaProps");


      // Removes from the end backward, so removing an item does not shift the indices still to be
      // visited.
      for(int i=Count-1; i>=0; i--)
      {
        if (this[i].Component == component)
        {
          this.RemoveAt(i);
        }
      }

      // The new bindings are appended at the end in their given order, after the other components'
      // bindings.
      for(int i=0; i<newDynaProps.Count; i++)
      {      
        this.Add(newDynaProps[i]);
      }
    }

    ///////////////////////////////////////////////////////////////
    ///
    /// PUBLIC PROPERTIES
    ///
    ///////////////////////////////////////////////////////////////
    
    public bool IsSynchronized
    {
      get
      {
        return this.dynamicPropList.IsSynchronized;
      }
    }

    //////////////////////////////////////////////////////////////////////////////////////////  
     
    public object SyncRoot
    {
      get
      {
        return this.dynamicPropList.SyncRoot;
      }
    }

    //////////////////////////////////////////////////////////////////////////////////////////  

    public int Count
    {
      get
      {
        return this.dynamicPropList.Count;
      }
    }

    //////////////////////////////////////////////////////////////////////////////////////////

    public bool IsReadOnly
    {
      get
      {
        return this.dynamicPropList.IsReadOnly;
      }
    }

    //////////////////////////////////////////////////////////////////////////////////////////

    public DynamicProperty this [int index]
    {
      [return: TypeConverter(typeof(DynamicPropertyConverter)), Editor (typeof(DynamicPropertyEditor), typeof(System.Drawing.Design.UITypeEditor))]
      get
      {
        // The cast assumes only DynamicProperty instances are ever stored, which Add and the
        // indexers ensure.
        return (DynamicProperty)this.dynamicPropList[index];
      }
      set
      {
        this.dynamicPropList[index] = value;
      }
    }

    //////////////////////////////////////////////////////////////////////////////////////////

    public DynamicProperty this[IComponent component, PropertyDescriptor descriptor]
    {
      [return: TypeConverter(typeof(DynamicPropertyConverter)), Editor (typeof(DynamicPropertyEditor), typeof(System.Drawing.Design.UITypeEditor))]
      get
      {
        
        // A missing component or descriptor, or an empty collection, returns null instead of
        // throwing.
        if (component == null || descriptor == null)
          return null;

        if (this.Count == 0)
          return null;

        // An unsited component never matches and gets null. Its name is used only as that check.
        string componentName = component.Site != null ? component.Site.Name : null;

        if (componentName != null)
        {
          for(int i=0; i<Count; i++)
          {
            // Matches by component reference and descriptor equality, and returns the first hit.
            // Every stored binding must have a non-null Descriptor.
            if (this[i].Component == component &&
              this[i].Descriptor.Equals(descriptor))
            {
              return this[i];
            }          
          }
        }
        return null;
      }
      set
      {
        // Unlike the getter, the setter throws on a missing component, descriptor or site.
        if (component == null)
          throw new ArgumentNullException("component", GlobalResources.GetString("strComponentNull"));

        if (descriptor == null)
          throw new ArgumentNullException("descriptor", GlobalResources.GetString("strDescriptorNull"));

        if (component.Site == null)
          throw new ArgumentNullException("component.Site", GlobalResources.GetString("strSiteNull"));

        // The setter matches by site name rather than by reference. A binding for "button1"
        // replaces any entry named "button1" that has the same descriptor.
        string componentName = component.Site.Name;

        for(int i=0; i<Count; i++)
        {
          if (componentName == this[i].ComponentName &&
              this[i].Descriptor.Equals(descriptor))
          {
            // Only the first matching entry is replaced.
            this[i] = value;
            return;
          }              
        }

        // With no match, the binding is appended as a new entry.
        this.Add(value);
      }
    }
  }
  #endregion // DynamicPropertiesCollection
}
