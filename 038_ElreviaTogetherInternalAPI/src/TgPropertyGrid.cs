/*
 * Shows an IPropertySheetItems object, set as the grid's SelectedObject, through a custom default
 * tab that turns each sheet item into a property descriptor. Each descriptor reads and writes the
 * item's value and uses the item's display name, category, description, converter and editor when
 * they are set, falling back to the base behavior otherwise. The grid raises OnSaveData when a
 * WM_NOTIFY message carrying the PSN_APPLY code arrives, and OnPropertyChanged with the matching
 * item after a value is edited.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Windows.Forms.Design;

using Elrevia.Together.InternalAPI.UI.PropertySheet;

  internal class SheetPropertyGrid : PropertyGrid, ITgPropertyGrid
  {
    /// <summary>
    /// Handlers live in private delegate fields so WndProc and OnPropertyValueChanged can invoke
    /// them directly.
    /// </summary>
    private SaveEventHandler onSaveData = null;
    private PropertyChangedEventHandler onPropertyChanged = null;

    public SheetPropertyGrid() : base() {
    }

    public PropertyGrid PropertyGridControl {
      get {
        return this;
      }
    }

    public IntPtr getHandle() {    
      return base.Handle;
    }

    /// <summary>
    /// Null whenever the selected object is not an IPropertySheetItems.
    /// </summary>
    public IPropertySheetItems Items {
      get { 
        return base.SelectedObject as IPropertySheetItems; 
      }
    }
    
    public event SaveEventHandler OnSaveData {
      add {
        onSaveData += value;
      }
      remove {
        onSaveData -= value;
      }
    }

    public event PropertyChangedEventHandler OnPropertyChanged {
      add {
        onPropertyChanged += value;
      }
      remove {
        onPropertyChanged -= value;
      }
    }
    
    /// <summary>
    /// Makes the grid list sheet items through ItemsPropertyTab instead of the selected object's
    /// own members.
    /// </summary>
    protected override System.Type DefaultTabType {
      get {
        return typeof(ItemsPropertyTab);
      }
    }
  
    /// <summary>
    /// Exceptions from reading the header or from a save handler are swallowed, and base.WndProc
    /// runs for every message afterwards.
    /// </summary>
    protected override void WndProc(ref Message m) {
      if(m.Msg == 0x004E) { //WM_NOTIFY
        try {
          // The header layout must match the native notification header: handle, then a
          // pointer-sized id, then a 32-bit code; reordering the struct fields breaks the read.
          NotifyHeader nmhdr = (NotifyHeader)m.GetLParam(typeof(NotifyHeader));
          if(nmhdr.code == 0xFFFFFF36) {//PSN_APPLY
            if (onSaveData != null) {
              onSaveData(this, Items);
            }
          } 
        }
        catch (Exception) {
        } 
      }
      base.WndProc (ref m);
    }

    ///<summary> Called after the value of a property is changed in the property grid. </summary>
    protected override void OnPropertyValueChanged(PropertyValueChangedEventArgs e) {
      // The base handler runs first; the changed descriptor's name is then matched back to a sheet
      // item, and no event is raised when no item has that name.
      base.OnPropertyValueChanged(e);

      if (onPropertyChanged != null) {
        IPropertySheetItem item = Items.FindByName(e.ChangedItem.PropertyDescriptor.Name);
        if (item != null) {
          onPropertyChanged(this, item);
        }
      }
    }

    [StructLayout(LayoutKind.Sequential)]
    private struct NotifyHeader {
      public IntPtr handle;
      public UIntPtr sourceId;
      public uint code;
    }
  
  }

    /// <summary>
    /// Borrows the bitmap and tab name of the framework's internal properties tab so it looks like
    /// the standard tab.
    /// </summary>
    internal class ItemsPropertyTab : PropertyTab
  {
    System.Windows.Forms.PropertyGridInternal.PropertiesTab _propertiesTab = null;

        public ItemsPropertyTab()
          : base()
        {
      this._propertiesTab = new System.Windows.Forms.PropertyGridInternal.PropertiesTab();
    }

    public override System.Drawing.Bitmap Bitmap
    {
      get
      {
        return this._propertiesTab.Bitmap;
      }
    }

    public override string TabName
    {
      get
      {
        return this._propertiesTab.TabName;
      }
    }

    /// <summary>
    /// One descriptor per item in index order; a component that is not an IPropertySheetItems gives
    /// an empty collection.
    /// </summary>
    public override PropertyDescriptorCollection GetProperties(object component, Attribute[] attrs)
    {
      IPropertySheetItems items = component as IPropertySheetItems;
      System.Collections.ArrayList propDescriptors = new System.Collections.ArrayList();
      if(items != null) {
        for(int i = 0; i < items.Count; i++) {
          IPropertySheetItem itemProp = items[i];
          propDescriptors.Add(SheetItemConverter.CreateDescriptor(component, itemProp));
        }
      }

      PropertyDescriptor[] arrayProp = (PropertyDescriptor[])propDescriptors.ToArray(typeof(PropertyDescriptor));
      return new PropertyDescriptorCollection(arrayProp);
    }
  }

  internal class SheetItemConverter : TypeConverter {
    public static PropertyDescriptor CreateDescriptor(object component, IPropertySheetItem itemProp) {
      return new SheetItemDescriptor(component, itemProp);
    }


    protected class SheetItemDescriptor : TypeConverter.SimplePropertyDescriptor {
      IPropertySheetItem propItem;

      /// <summary>
      /// Registers the component's runtime type as owner, together with the item's name and type.
      /// </summary>
      public SheetItemDescriptor(object objComponent, IPropertySheetItem objPropSheetItem)
        : base(objComponent.GetType(), objPropSheetItem.Name, objPropSheetItem.Type) {
        this.propItem = objPropSheetItem;
      }

      public override bool IsReadOnly {
        get {
          return propItem.IsReadOnly;
        }
      }

      public override bool IsBrowsable {
        get {
          return true;
        }
      }

      /// <summary>
      /// True only when both the value and the default are non-null and differ, so 5 against 3
      /// gives true and a null value gives false; CanResetValue uses the same rule.
      /// </summary>
      public override bool ShouldSerializeValue(object component) {
        bool ret = false;
        if(propItem.Value != null && propItem.DefaultValue != null) {
          ret = ! propItem.Value.Equals(propItem.DefaultValue);
        }
        return ret;
      }

      public override object GetValue(object component) {
        return propItem.Value;
      }

      /// <summary>
      /// Values the converter can read from their type are converted before storing; anything else
      /// is stored as given.
      /// </summary>
      public override void SetValue(object component, object value) {
        if (this.Converter.CanConvertFrom(value.GetType())) {
          propItem.Value = this.Converter.ConvertFrom(value);
        } else {
                    propItem.Value = value;
        }
      }

      public override string DisplayName {
        get { if(propItem.DisplayName == null) return base.DisplayName;
              return propItem.DisplayName; }
      }

      public override string Category {
        get { if(propItem.Category == null) return base.Category;
              return propItem.Category; }
      }

      public override string Description {
        get { if(propItem.Description == null) return base.Description;
              return propItem.Description; }
      }

      public override bool CanResetValue(object component) {
        bool ret = false;
        if(propItem.Value != null && propItem.DefaultValue != null) {
          ret = ! propItem.Value.Equals(propItem.DefaultValue);
        }
        return ret;
      }

      public override void ResetValue(object component) {
        propItem.ResetValue();
      }

      /// <summary>
      /// Precedence: the item's own converter, then BooleanConverter for bool, EnumTypeConverter
      /// for types deriving directly from Enum, NotExpanableFontTypeConverter for Font, and finally
      /// the base converter.
      /// </summary>
      public override TypeConverter Converter
      {
        get
        {
                    if (propItem.Converter != null)
                    {
                        return propItem.Converter;
                    }
                    if (typeof(bool) == propItem.Type)
                    {
                        string str = propItem.Value.ToString();
                        return new global::BooleanConverter();
                    }
                  if(typeof(Enum) == propItem.Type.BaseType) {
                      return new EnumTypeConverter(propItem.Type);
                    }
                    if (typeof(System.Drawing.Font) == propItem.Type)
                    {
                        return new NotExpanableFontTypeConverter();
                    }
          return base.Converter;
        }
      }

      public override object GetEditor(Type editorBaseType) {
                if (propItem.Editor != null)
                {
                    return propItem.Editor;
                }

                return base.GetEditor(editorBaseType);
            }
        }
  }
