/*
 * Presents one property of the current selection as a node in an interop property inspector tree,
 * wrapping an ObjectProperty that may span several selected objects. Child nodes are built lazily
 * by InitSubProperties and hidden when they show as read-only, unless ShowReadOnlyProps is set.
 * GetAttributes computes PropFlags and the attribute bit mask once and caches them until
 * ResetCache. Edits from text, double-click or a UITypeEditor run inside designer transactions and
 * then call CheckRefresh so the caches reload. The node also acts as the ITypeDescriptorContext
 * and service provider handed to editors, and it paints editor value swatches and property-value
 * UI glyphs into a device context.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing;
using System.Drawing.Design;

namespace Elrevia.Studio.Interop
{
	internal class InteropProperty : BaseProperty, IInteropProperty, IComparer, ITypeDescriptorContext, IServiceProvider, IComparable, IInteropCustomPropertyDrawing, IInteropCustomPropertyListDrawing, IInteropCustomPropertyUIItems
	{
		/// <summary>
		/// Three-state cache for ParensOnName: -1 means not yet computed, 0 means no, 1 means yes.
		/// </summary>
		private int parensOnName = -1;
		private InteropProperty parentProp;
		private ObjectProperty property;
		/// <summary>
		/// Bit mask returned across the interop interface by GetAttributes; it holds a valid value
		/// only while attributesSet is true.
		/// </summary>
		private int attributes;
		/// <summary>
		/// Three-state cache for ForceReadOnly (-1 unknown, 0 no, 1 yes); ResetCache sets it back
		/// to -1.
		/// </summary>
		private int forceReadOnly = -1;
		private bool attributesSet;
		/// <summary>
		/// Converter cache filled on first use; ResetCache does not clear it, only Dispose does.
		/// </summary>
		private TypeConverter _converter;
		/// <summary>
		/// Set only while Edit runs; GetService hands out an IWindowsFormsEditorService only while
		/// this is non-null.
		/// </summary>
		private IInteropPropertyHost propertyHost;
		private PropertyTab propertyTab;
		private ResetCacheDelegate resetCache;
		private IEventBindingService eventBindings;
		private PropInspInterop propInspInterop;
		/// <summary>
		/// Set once by DisplayReadOnly for read-only arrays and value types, and never cleared
		/// afterwards, not even by ResetCache.
		/// </summary>
		private bool forceDisplayReadOnly;
		private bool readOnlyVerified;

		/// <summary>
		/// Internal capability bits, separate from the numeric attribute bits passed to the host.
		/// </summary>
		private enum PropFlags
			{
			pfNone               = 0,
			pfTextEditable       = 1,
			pfEnumerable         = 2,
			pfReadOnlyEditable   = 4,
			pfCustomEditable     = 8,
			pfDropDownEditable   = 16,
			pfImmutable          = 32,
			pfCustomPaint        = 64,
			pfForceReadOnly      = 128,
			pfDisplayReadOnly    = 256
			}
		private PropFlags propFlags;
		/// <summary>
		/// Keeps the display name after Dispose so that GetName can still answer.
		/// </summary>
		private string oldDisplayName;
		/// <summary>
		/// Refilled by PropDrawNameRect; PropDrawName then fills the matching rectangles, which the
		/// IInteropCustomPropertyUIItems members use for hit-testing.
		/// </summary>
		private PropertyValueUIItem[] propValueUIItems;
		private Rectangle[] propValueUIItemRects;
		private WindowsFormsEditorServiceAdapter editorService;
		private IPropertyValueUIService propValueUISvc;
		/// <summary>
		/// Makes the service lookup run only once, even when it returns null.
		/// </summary>
		private bool svcChecked;

		public InteropProperty(InteropProperty aParentProp, ObjectProperty aProperty, IDesignerHost aDesignerHost, PropertyTab aPropertyTab, ResetCacheDelegate aResetCache, PropInspInterop propInspInterop) : base(aDesignerHost)
		{
			this.propInspInterop = propInspInterop;
			this.parentProp = aParentProp;
			this.property = aProperty;
			this.propertyTab = aPropertyTab;
			this.resetCache = aResetCache;
			// Back-link from the wrapped property to this node.
			this.property.InteropProperty = this;
		}

		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
			if (editorService != null)
			{
				this.editorService.Dispose();
				editorService = null;
			}
			propInspInterop = null;
			parentProp = null;
			if (property != null)
			{
				if (disposing)
				{
					// Captures the name before the property reference is dropped, so GetName still
					// works after disposal.
					this.oldDisplayName = property.DisplayName;
				}
			}
			property = null;
			_converter = null;
			propertyHost = null;
			propertyTab = null;
			resetCache = null;
			eventBindings = null;
		}


		// BaseProperty APIs
		internal bool HasSubProperties()
		{
			return (subProperties != null) && (subProperties.Count > 0);
		}

		/// <summary>
		/// Builds the children only when the list is empty. Calling GetAttributes on each new child
		/// fills its cache; bit 4096 is the display-read-only bit, so read-only children are
		/// dropped unless ShowReadOnlyProps is on.
		/// </summary>
		protected override void InitSubProperties()
		{
			if ((subProperties == null) || (subProperties.Count == 0))
			{
				if (Expandable)
				{
					CreateObjectPropertyDelegate createObjectPropertyDelegate = null;
					object[] values = property.GetValues();
					// A converter that can create instances means child edits must rebuild the
					// parent, so the children are made as ImmutableObjectProperty instances.
					if (property.Converter.GetCreateInstanceSupported(this))
						createObjectPropertyDelegate = new CreateObjectPropertyDelegate(CreateImmutableObjectProperty);
					ArrayList list = PropInspInterop.MergeProperties(values, property, this, propertyTab, createObjectPropertyDelegate);
					if (subProperties == null)
						subProperties = new ArrayList();
					subProperties.Clear();
					for (int index = 0; index < list.Count; ++index)
					{
						ObjectProperty obj = (ObjectProperty) list[index];
						InteropProperty prop = new InteropProperty(this, obj, _designerHost, propertyTab, resetCache, this.propInspInterop);
						int propAttr = ((IInteropProperty) prop).GetAttributes();
						if(((propAttr & 4096) != 0 &&  propInspInterop.ShowReadOnlyProps) ||
							((propAttr & 4096) == 0))
							subProperties.Add(prop);
					}
				}
			}
		}

		/// <summary>
		/// Factory passed to MergeProperties for properties whose values are rebuilt through the
		/// converter.
		/// </summary>
		public ObjectProperty CreateImmutableObjectProperty(ObjectProperty aParentProp, object[] aObjs, PropertyDescriptor[] aProps)
		{
			return new ImmutableObjectProperty(aParentProp, aObjs, aProps);
		}

		// IComparer
		int IComparer.Compare(object x, object y)
		{
			InteropProperty a = (InteropProperty) x;
			InteropProperty b = (InteropProperty) y;
			return String.Compare(a.DisplayName, b.DisplayName);
		}

		// IComparable
		int IComparable.CompareTo(object obj)
		{
			if (obj.GetType() == typeof(string))
				return String.Compare(this.DisplayName, (string)obj);
			else
				return ((IComparer)this).Compare(this, obj);
		}


		// IInteropProperty implementations
		void IInteropProperty.Activate()
		{
		}

		bool IInteropProperty.AllEqual()
		{
			// With no wrapped property the node counts as all-equal, so no mixed-value state is
			// shown.
			return (property == null) || (property.AllEqual());
		}

		bool IInteropProperty.AutoFill()
		{
			return true;
		}

		 
		/// <summary>
		/// With RefreshProperties.All on a child, walks up to the root and calls the root's
		/// resetCache, so the whole tree reloads. Otherwise it calls its own resetCache with the
		/// attribute's level, pushes the current values into each child's Objects, and, if there
		/// are children and the level was not All, also resets with All.
		/// </summary>
		internal void CheckRefresh()
		{
			if (PropertyDescriptor == null)
			{
				return;
			}
			RefreshPropertiesAttribute attr = (RefreshPropertiesAttribute) PropertyDescriptor.Attributes[typeof(RefreshPropertiesAttribute)];
			if ((attr.RefreshProperties != RefreshProperties.All) || (parentProp == null))
			{
				if ((attr != null) && (resetCache != null))
				{
					resetCache(attr.RefreshProperties);
				}
				if ((subProperties != null) && (subProperties.Count > 0))
				{
					object[] objectArray1 = property.GetValues();
					for (int index = 0; index < subProperties.Count; index++)
					{
						InteropProperty prop = (InteropProperty) subProperties[index];
						prop.property.Objects = objectArray1;
					}
					if ((attr != null) && (resetCache != null) && (attr.RefreshProperties != RefreshProperties.All))
					{
						resetCache(RefreshProperties.All);
					}
				}
			}
			else
			{
				InteropProperty prop = parentProp;
				while (prop.parentProp != null)
				{
					prop = prop.parentProp;
				}
				prop.resetCache(attr.RefreshProperties);
			}
		}

		/// <summary>
		/// Binds an event property to a handler. It returns false when there is no
		/// IEventBindingService, when the owner is not an IComponent, when the descriptor is
		/// read-only, or when no event can be found. If methodName is null it reuses the bound
		/// handler's name. If methodName already matches the bound handler, it only shows the code.
		/// Otherwise it opens a transaction named "Component.Property", generates a unique name
		/// when none is given, and assigns it.
		/// </summary>
		private bool CreateEvent(object obj, string methodName, EventDescriptor descriptor, bool showCode)
		{
			IEventBindingService eventSvc = eventBindings;
			if (eventSvc == null)
			{
				eventSvc = (IEventBindingService) GetService(typeof(IEventBindingService));
				if (eventSvc == null)
				{
					return false;
				}
			}
			IComponent component = obj as IComponent;
			if ((component == null) || property.PropertyDescriptor.IsReadOnly)
			{
				return false;
			}
			string handlerName = property.GetPropertyValueText(property.GetSpecificPropertyValue(obj, property.PropertyDescriptor));
			if ((methodName == null) && (handlerName != null) && (handlerName != ""))
			{
				methodName = handlerName;
			}
			else if ((handlerName == methodName) && (methodName != null) && (methodName != ""))
			{
				// we have an event that equals methodname; just show the code.
				if (showCode)
				{
					eventSvc.ShowCode(component, descriptor);
				}
				return true;
			}
			if (descriptor == null)
			{
				descriptor = eventSvc.GetEvent(property.PropertyDescriptor);
				if (descriptor == null)
				{
					return false;
				}
			}
			IDesignerHost host = _designerHost;
			DesignerTransaction transaction = null;
			try
			{
				if (descriptor.EventType == null)
				{
					return false;
				}
				string name = PropInspInterop.GetComponentName(component);
				if (host != null)
				{
					transaction = host.CreateTransaction(name + '.' + property.PropertyDescriptor.Name);
				}
				if (String.IsNullOrEmpty(methodName))
				{
					methodName = eventSvc.CreateUniqueMethodName(component, descriptor);
				}
				if (methodName != null)
				{
					bool foundMethod = false;
					// When the name is not among the existing compatible methods, showCode is
					// forced so that the new handler is opened.
					foreach (string str in eventSvc.GetCompatibleMethods(descriptor))
					{
						if (methodName == str)
						{
							foundMethod = true;
							break;
						}
					}
					if (!foundMethod)
					{
						showCode = true;
					}
					property.PropertyValue = methodName;
					CheckRefresh();
				}
			}
			catch (Exception)
			{
				if (transaction != null)
				{
					transaction.Cancel();
					// Set to null so that the finally block does not commit a transaction that has
					// been cancelled.
					transaction = null;
				}
				throw;
			}
			finally
			{
				if (transaction != null)
				{
					transaction.Commit();
				}
			}
			if (showCode)
			{
				eventSvc.ShowCode(component, descriptor);
			}
			return true;
		}

		/// <summary>
		/// On a double-click, an event property creates or shows its handler, and a property with
		/// standard values steps to the next value. In all other cases, and on a double-click only
		/// for Modal editors, the UITypeEditor is run. propertyHost is set for the whole call so
		/// that the editor can obtain an IWindowsFormsEditorService.
		/// </summary>
		void IInteropProperty.Edit(IInteropPropertyHost aPropertyHost, bool DblClick)
		{
			propertyHost = aPropertyHost;
			try
			{
				if (DblClick)
				{
					bool changedProperty = false;
					object propOwner = property.PropertyOwner;
					if (eventBindings == null)
						eventBindings = (IEventBindingService) GetService(typeof(IEventBindingService));
					if (eventBindings != null)
					{
						EventDescriptor descriptor = eventBindings.GetEvent(property.PropertyDescriptor);
						if (descriptor != null)
						{
							changedProperty = CreateEvent(propOwner, null, descriptor, true);
							return;
						}
					}
					if (!changedProperty && property.Converter.GetStandardValuesSupported(this))
					{
						DesignerTransaction transaction = property.BeginTransaction();
						try
						{
							object[] values = property.GetPropertyValueList();
							if (values.Length > 0)
							{
								ArrayList list = new ArrayList(values);
								// Cycles through the values. For example, with {A,B,C} and current
								// value C, the index goes 2→3, wraps to 0, and gives A. A value
								// not in the list gives IndexOf -1→0, which is the first entry.
								int index = list.IndexOf(property.PropertyValue);
								index++;
								if (index >= list.Count)
								{
									index = 0;
								}
								property.PropertyValue = list[index];
							}
						}
						finally
						{
							if (transaction != null)
							{
								transaction.Commit();
							}
						}
						return;
					}
				}
				if (property.UITypeEditor != null)  
				{
					if (!DblClick || (property.UITypeEditor.GetEditStyle() == UITypeEditorEditStyle.Modal))
					{
						DesignerTransaction transaction = property.BeginTransaction();
						try
						{
							ObjectProperty prop = property;
							object oldValue = property.PropertyValue;
							object newValue = property.UITypeEditor.EditValue((ITypeDescriptorContext) this, (IServiceProvider) this, property.PropertyValue);
							// The object operator != compares references, so an editor that
							// returns a newly boxed but equal value still causes a write and a
							// refresh.
							if (newValue != oldValue)
							{
								prop.PropertyValue = newValue;

								// if edit value has subproperties, get rid of them
								if (subProperties != null)
								{
									// Clearing the children forces InitSubProperties to rebuild
									// them for the new value.
									subProperties.Clear();
								}
								// need to potentially refresh after this happens.
								CheckRefresh();
							}
						}
						finally
						{
							if (transaction != null)
							{
								transaction.Commit();
							}
						}
					}
				}
			}
			finally
			{
				propertyHost = null;
			}
		}


		/// <summary>
		/// Bits in the result: 1 standard values, 2 expandable, 4 modal editor, 64 not
		/// text-editable, 128 resettable, 4096 display read-only, 8192 drop-down editor, 16384
		/// value-editable. The last three read propFlags, so they must be computed after all the
		/// flags are set.
		/// </summary>
		int IInteropProperty.GetAttributes()
		{
			if (!this.attributesSet)
			{
				this.attributesSet = true;
				attributes = 0;
				propFlags = PropFlags.pfNone;
				object instance = Instance;
				TypeConverter converter = Converter;
				bool excludeProp = false;
				if (parentProp != null)
					excludeProp = parentProp.Property.SerializePropContents;
				bool forcedReadOnly = ForceReadOnly;
				Attribute immutableAttr = TypeDescriptor.GetAttributes(this.PropertyType)[typeof(ImmutableObjectAttribute)];
				bool immutable = ((immutableAttr != null) && (immutableAttr.Equals(ImmutableObjectAttribute.Yes)));
				if (instance != null)
				{
					// An instance inherited as read-only forces read-only even when the
					// selection's own attributes do not.
					forcedReadOnly = forcedReadOnly || TypeDescriptor.GetAttributes(instance).Contains(InheritanceAttribute.InheritedReadOnly);
				}
				if (!forcedReadOnly && converter.CanConvertFrom(this, typeof(string)))
				{
					Converter.GetStandardValuesExclusive(this);
				}
				// Text can be typed only when the converter parses strings and the standard values
				// are not exclusive.
				if (!forcedReadOnly && converter.CanConvertFrom(this, typeof(string)) && !converter.GetStandardValuesExclusive(this))
				{
					propFlags |= PropFlags.pfTextEditable;
				}
				if (property.Converter.GetStandardValuesSupported(this))
				{
					propFlags |= PropFlags.pfEnumerable;
				}
				bool immutableOrCreatable = immutable || converter.GetCreateInstanceSupported(this);
				if (immutableOrCreatable)
				{
					propFlags |= PropFlags.pfImmutable;
				}
				if (property.Expandable)
				{
					attributes |= 2;
					// A read-only row that is expandable, not text-editable and not immutable can
					// still be changed through its children, which pfReadOnlyEditable records.
					if (!forcedReadOnly && ((propFlags & PropFlags.pfTextEditable) == 0) && !immutable)
					{
						propFlags |= PropFlags.pfReadOnlyEditable;
					}
				}
				if ((propFlags & PropFlags.pfEnumerable) != 0)
				{
					attributes |= 1;
				}
				if (property.CanResetValue())
				{
					attributes |= 128;
				}
				UITypeEditor editor = property.UITypeEditor;
				if (editor != null)  
				{
					if (editor.GetPaintValueSupported(this))
					{
						propFlags |= PropFlags.pfCustomPaint;
					}
					if (!forcedReadOnly)
					{
						UITypeEditorEditStyle style = editor.GetEditStyle(this);
						if (style == UITypeEditorEditStyle.DropDown)
						{
							propFlags |= PropFlags.pfDropDownEditable;
							attributes |= 8192;
						}
						else if (style == UITypeEditorEditStyle.Modal)
						{
							propFlags |= PropFlags.pfCustomEditable;
							attributes |= 4;
							// A Modal editor on a reference type that is neither immutable nor
							// creatable also gets pfReadOnlyEditable, which keeps the row usable
							// when its descriptor is read-only.
							if (!immutableOrCreatable && !this.PropertyType.IsValueType)
							{
								propFlags |= PropFlags.pfReadOnlyEditable;
							}
						}
					}
				}
				if (!IsTextEditable)
				{
					attributes |= 64;
				}
				if (DisplayReadOnly)
				{
					attributes |= 4096;
				}
				if (IsValueEditable)
				{
					attributes |= 16384;
				}
			}
			return attributes;
		}

		/// <summary>
		/// Makes the next GetAttributes and ForceReadOnly recompute. propFlags, _converter,
		/// parensOnName and forceDisplayReadOnly keep their values until they are recomputed or
		/// never change.
		/// </summary>
		public override void ResetCache()
		{
			base.ResetCache();
			attributesSet = false;
			forceReadOnly = -1;
		}
		// IInteropProperty implementations
		void IInteropProperty.GetDescription(out string value)
		{
			value = PropertyDescriptor.Description;
		}

		int IInteropProperty.GetEditLimit()
		{
			return -1;
		}

		/// <summary>
		/// Returns false with empty text when conversion throws; otherwise it returns true only for
		/// a text-editable row that is not shown as read-only.
		/// </summary>
		bool IInteropProperty.GetEditValue(out string value)
		{
			try
			{
				value = Converter.ConvertToString(this, ((ObjectProperty) property).PropertyEditValue);
			}
			catch (Exception)
			{
				value = string.Empty;
				return false;
			}
			if (IsTextEditable)
			{
				return !DisplayReadOnly;
			}
			return false;
		}

		void IInteropProperty.GetName(out string value)
		{
			if (property != null)
				value = property.DisplayName;
			else
				value = oldDisplayName;
		}

		/// <summary>
		/// Children are built on demand before they are handed out, one callback per child.
		/// </summary>
		void IInteropProperty.GetProperties(IInteropGetProp getProp)
		{
			InitSubProperties();
			foreach (IInteropProperty prop in subProperties)
			{
				getProp.GetPropProc(prop);
			}
		}

		IInteropProperty[] IInteropProperty.GetProperties()
		{
			InitSubProperties();
			IInteropProperty[] interopPropertys1 = new IInteropProperty[subProperties.Count];
			subProperties.CopyTo(interopPropertys1);
			return interopPropertys1;
		}

		void IInteropProperty.GetValue(out string value)
		{
			value = property.GetPropertyValueText(PropertyValue);
		}

		/// <summary>
		/// Passes each standard value's display text to the callback, in list order.
		/// </summary>
		void IInteropProperty.GetValues(IInteropGetStr getStr)
		{
			object[] objectArray1 = property.GetPropertyValueList();
			for (int index = 0; index < objectArray1.Length; index++)
			{
				getStr.GetStrProc(property.GetPropertyValueText(objectArray1[index]));
			}
		}

		string[] IInteropProperty.GetValues()
		{
			object[] values = property.GetPropertyValueList();
			string[] strings1 = new string[values.Length];
			for (int index = 0; index < values.Length; index++)
			{
				strings1[index] = property.GetPropertyValueText(values[index]);
			}
			return strings1;
		}

		void IInteropProperty.Revert()
		{
			property.ResetValue();
		}

		/// <summary>
		/// Null becomes empty text. Non-empty text is first tried as an event handler name with no
		/// code shown; only when CreateEvent returns false is the text converted and assigned.
		/// Empty text always takes the conversion path.
		/// </summary>
		void IInteropProperty.SetValue(string value)
		{
			DesignerTransaction transaction = property.BeginTransaction();
			try
			{
				if (value == null)
				{
					value = string.Empty;
				}
				object obj = property.PropertyOwner;
				if ((value == null) || (value.Length == 0) || !CreateEvent(obj, value, null, false))
				{
					object newPropertyValue = property.ConvertTextToValue(value);
					{
						property.PropertyValue = newPropertyValue;
					}
					CheckRefresh();
				}
			}
			finally
			{
				if (transaction != null)
				{
					transaction.Commit();
				}
			}
		}

		bool IInteropProperty.ValueAvailable()
		{
			return true;
		}

		bool IInteropProperty.GetIsDefault()
		{
			if (property == null)
				return true;
			// A value that would not be serialized counts as the default.
			return !this.property.ShouldSerializeValue;
		}

		bool IInteropProperty.GetIsCustomPaint()
		{
			return this.IsCustomPaint;
		}

		bool IInteropProperty.CustomPropertyListDrawing
		{
			get { return property != null && property.UITypeEditor != null; }
		}

		/// <summary>
		/// Draws the glyphs from aRect.Left as 8x8 images spaced 9 pixels apart and centred
		/// vertically. For example, with Top 10 and Height 20 the glyphs sit at y 16, and the third
		/// starts 18 pixels in. The rectangles are kept for GetItemRect.
		/// </summary>
		public virtual void  PropDrawName(IntPtr hdc, Rectangle aRect, bool selected)
		{
			if (propValueUIItems != null && propValueUIItems.Length > 0)  
			{
				Graphics g = Graphics.FromHdc(hdc);
				try  
				{
					if (propValueUIItemRects == null || propValueUIItemRects.Length != propValueUIItems.Length)
						propValueUIItemRects = new Rectangle[propValueUIItems.Length];
					for (int i = 0; i < propValueUIItems.Length; i++)
					{
						propValueUIItemRects[i] = new Rectangle(aRect.Left + 9 * i, aRect.Top + (aRect.Height - 8) / 2, 8, 8);
						g.DrawImage(propValueUIItems[i].Image, propValueUIItemRects[i]);
					}
				}  
				finally  
				{
					g.Dispose();
				}
			}
		}

		/// <summary>
		/// Paints a swatch at most 20 pixels wide, starting one pixel below the top. The
		/// translation lets the editor paint at the origin, and the one-pixel shrink keeps the
		/// outline inside the area, because DrawRectangle covers width+1 pixels.
		/// </summary>
		private void InternalPropDrawValue(IntPtr hdc, Rectangle aRect, bool selected, object propValue)
		{
			UITypeEditor editor = property.UITypeEditor;
			if (editor != null)
			{
				Graphics g = Graphics.FromHdc(hdc);
				try
				{
					Rectangle rect = new Rectangle(new Point(aRect.Left, aRect.Top + 1), new Size(Math.Min(20, aRect.Width), aRect.Height - 1));
					g.TranslateTransform(rect.X, rect.Y);
					rect.Offset(-rect.X, -rect.Y);
					editor.PaintValue(new PaintValueEventArgs(this, propValue, g, rect));
					rect.Width = rect.Width - 1;
					rect.Height = rect.Height - 1;
					g.DrawRectangle(SystemPens.WindowText, rect);
				}
				finally
				{
					g.ResetTransform();
					g.Dispose();
				}
			}
		}


		public virtual void  PropDrawValue(IntPtr hdc, Rectangle aRect, bool selected)
		{
			InternalPropDrawValue(hdc, aRect, selected, this.PropertyValue);
		}

		/// <summary>
		/// Queries the service on every call and stores the items for PropDrawName. The area is
		/// right-aligned at 9 pixels per item; for example, 2 items with Right 200 give x 182 and
		/// width 18.
		/// </summary>
		public virtual Rectangle PropDrawNameRect(Rectangle aRect)
		{
			IPropertyValueUIService svc = this.PropertyValueUIService;
			if (svc != null && this.property != null)  
			{
				this.propValueUIItems = svc.GetPropertyUIValueItems(this, this.property.PropertyDescriptor);
				if (propValueUIItems != null && propValueUIItems.Length > 0)  
				{
					int width = propValueUIItems.Length * 9;
					return new Rectangle(aRect.Right - width, aRect.Top, width, aRect.Height);
				}
			}
			return new Rectangle(aRect.Left, aRect.Top, 0, 0);
		}

		public virtual Rectangle PropDrawValueRect(Rectangle aRect)
		{
			// Reserves a 26-pixel swatch area only when the editor supports painting values.
			if (IsCustomPaint)
			{
				return new Rectangle(aRect.Left, aRect.Top, 26, aRect.Height);
			}
			return new Rectangle(aRect.Left, aRect.Top, 0, 0);
        }

		// IInteropCustomPropertyUIItems implementation
		int IInteropCustomPropertyUIItems.Count
		{
			get  
			{ 
				// Counts rectangles rather than items, so it stays 0 until PropDrawName has
				// painted.
				return this.propValueUIItemRects == null ? 0 : this.propValueUIItemRects.Length; 
			}
		}

		string IInteropCustomPropertyUIItems.GetHint(int index)
		{
			if (this.propValueUIItems != null && index >= 0 && index < this.propValueUIItems.Length)
			{
				PropertyValueUIItem item = this.propValueUIItems[index];
				return item.ToolTip;
			}
			return "";
		}

		Rectangle IInteropCustomPropertyUIItems.GetItemRect(int index)
		{
			if (this.propValueUIItemRects != null && index >= 0 && index < this.propValueUIItemRects.Length)
			{
				return new Rectangle(this.propValueUIItemRects[index].Location, this.propValueUIItemRects[index].Size);
			}
			return new Rectangle(0, 0, 0, 0);
		}

		void IInteropCustomPropertyUIItems.InvokeHandler(int index)
		{
			if (this.propValueUIItems != null && index >= 0 && index < this.propValueUIItems.Length)
			{
				PropertyValueUIItem item = this.propValueUIItems[index];
				item.InvokeHandler(this, this.property.PropertyDescriptor, item);
			}
		}


		public virtual void ListMeasureWidth(string value, IntPtr hdc, ref int aWidth)
		{
		}

		public virtual void ListMeasureHeight(string value, IntPtr hdc, ref int aHeight)
		{
		}

		/// <summary>
		/// Converts the list text back into a value so that drop-down entries are painted the same
		/// way as the current value.
		/// </summary>
		public virtual void ListDrawValue(string value, IntPtr hdc, Rectangle aRect, bool aSelected)
		{
			if (value == null)  
			{
				value = string.Empty;
			}
			object propValue = property.ConvertTextToValue(value);
			InternalPropDrawValue(hdc, aRect, aSelected, propValue);
		}

		// ITypeDescriptorContext
		public override object GetService(Type serviceType)
		{
			if (this.GetType() == serviceType)
			{
				return this;
			}
			if ((typeof(IWindowsFormsEditorService) == serviceType) && (this.propertyHost != null))
			{
				if (this.editorService == null)
					this.editorService = new WindowsFormsEditorServiceAdapter(this._designerHost, this, this.propertyHost);
				return this.editorService;
			}
			return base.GetService(serviceType);
		}



		// Property wrapper APIs
		public IContainer Container
		{
			get { return property.Container; }
		}

		public object Instance
		{
			get { return property.Instance; }
		}

		/// <summary>
		/// Writable rows are editable when any text, enum, modal or drop-down flag is set.
		/// ImmutableObjectProperty rows are editable unless the parent chain shows them as
		/// read-only.
		/// </summary>
		public bool IsValueEditable
		{
			get
			{
				if (!this.ForceReadOnly && !this.property.ReadOnly && !(this.property is ImmutableObjectProperty))
				{
					return (propFlags & (PropFlags.pfTextEditable | PropFlags.pfEnumerable | PropFlags.pfCustomEditable | PropFlags.pfDropDownEditable)) != 0;
				}
				return (this.property is ImmutableObjectProperty) && !this.DisplayReadOnly;
			}
		}

		public bool IsTextEditable
		{
			get  
			{
				return this.IsValueEditable && (propFlags & PropFlags.pfTextEditable) != 0; 
			}
		}

		/// <summary>
		/// Rows under an ImmutableObjectProperty follow their parent. A read-only array, value type
		/// or primitive loses pfReadOnlyEditable once and stays shown as read-only. A row that is
		/// otherwise read-only is still shown as editable when it serializes its contents or needs
		/// a custom edit button.
		/// </summary>
		public bool DisplayReadOnly
		{
			get
			{
				if (this.property is ImmutableObjectProperty)  
				{
					return this.parentProp.DisplayReadOnly;
				}
				if (ForceReadOnly || forceDisplayReadOnly)  
				{
					return true;
				}
				if (this.property.PropertyDescriptor.IsReadOnly && !readOnlyVerified && (propFlags & PropFlags.pfReadOnlyEditable) != 0)
				{
					// potentially verify that we can dance back and forth between this and our parent; we don't want arrays and value types.
					Type myType = this.property.PropertyType;
					if (myType != null)
					{
						if (myType.IsArray || myType.IsValueType || myType.IsPrimitive)
						{
							propFlags &= ~PropFlags.pfReadOnlyEditable;    // don't allow us to be expanded
							propFlags |= PropFlags.pfDisplayReadOnly;
							forceDisplayReadOnly = true;
						}
					}
				}
				readOnlyVerified = true;
				bool displayReadOnly = true;
				if (!ForceReadOnly && ((propFlags & PropFlags.pfDisplayReadOnly) == 0))
				{
					displayReadOnly = (!IsValueEditable && (propFlags & PropFlags.pfReadOnlyEditable) == 0);
				}
				if ((displayReadOnly) && (!property.SerializePropContents && !this.NeedsCustomEditButton))
				{
					return true;
				}
				return false;
			}
		}

		public bool NeedsCustomEditButton
		{
			// A Modal editor gets its button on an editable row, or on a read-only row that can be
			// edited in place.
			get { return (propFlags & PropFlags.pfCustomEditable) != 0 && (IsValueEditable || (propFlags & PropFlags.pfReadOnlyEditable) != 0); }
		}

		/// <summary>
		/// Builds a dotted path from the root, for example "Layout.Size.Width". In category mode,
		/// top-level rows are prefixed with their category name.
		/// </summary>
		public string PropertyPath
		{
			get
			{
				string parentName = "";
				if (parentProp != null) {
					parentName = parentProp.PropertyPath;
				} else {
					if (PropInspInterop.ArrangeMode == InspArrangeMode.iamByCategory)
						if (interopCategory != null)
							interopCategory.GetCategoryName(out parentName);
				}
				if (parentName != "")
					return parentName + "." + DisplayName;
				return DisplayName;
			}
		}

		public PropertyDescriptor PropertyDescriptor
		{
			get
			{
				if (property == null)
				{
					return null;
				}
				else
				{
					return this.property.PropertyDescriptor;
				}
			}
		}

		// ITypeDescriptorContext
		bool ITypeDescriptorContext.OnComponentChanging()
		{
			return ((ITypeDescriptorContext) property).OnComponentChanging();
				
		}

		void ITypeDescriptorContext.OnComponentChanged()
		{
			((ITypeDescriptorContext) property).OnComponentChanged();
		}

		public TypeConverter Converter
		{
			get
			{
				if (_converter == null)
					_converter = property.Converter; 
				return this._converter;
			}
		}

		public override ObjectProperty Property
		{
			get
			{
				return property;
			}
		}

		public bool ParensOnName
		{
			get
			{
				if (this.parensOnName == -1)
				{
					ParenthesizePropertyNameAttribute attr = property.PropertyDescriptor.Attributes[typeof(ParenthesizePropertyNameAttribute)] as ParenthesizePropertyNameAttribute;
					if ((attr != null) && attr.NeedParenthesis)
					{
						this.parensOnName = 1;
					}
					else
					{
						this.parensOnName = 0;
					}
				}
				return (this.parensOnName == 1);
			}
		}
		public string DisplayName
		{
			get
			{
				string name;
				((IInteropProperty) this).GetName(out name);
				return name;
			}
		}

		/// <summary>
		/// A node is expandable if it already has children or if its property reports Expandable.
		/// </summary>
		public bool Expandable
		{
			get
			{
				bool canExpand = false;
				if (subProperties != null && subProperties.Count > 0)
					canExpand = true;
				if (property != null && property.Expandable)
					canExpand = true;
				return canExpand;
			}
		}

		/// <summary>
		/// Children inherit their parent's answer. The root is forced read-only if any selected
		/// object has a non-default ReadOnlyAttribute or is inherited as read-only. The result is
		/// cached until ResetCache.
		/// </summary>
		public bool ForceReadOnly
		{
			get
			{
				if (forceReadOnly == -1)
				{
					if (parentProp != null)
					{
						if (parentProp.ForceReadOnly)
							forceReadOnly = 1;
						else
							forceReadOnly = 0;
					}
					else
					{
						
						forceReadOnly = 0;
						foreach (object instance in property.Objects)
						{
							ReadOnlyAttribute attribute = (ReadOnlyAttribute)(TypeDescriptor.GetAttributes(instance)[typeof(ReadOnlyAttribute)]);
							if (attribute != null)
							{
								if (!attribute.IsDefaultAttribute() || TypeDescriptor.GetAttributes(instance).Contains(InheritanceAttribute.InheritedReadOnly))
								{
									forceReadOnly = 1;
									break;
								}
							}
						}
					}
				}
				return (forceReadOnly == 1);
			}
		}

		private object PropertyValue
		{
			get { return property.PropertyValue; }
		}

		private Type PropertyType
		{
			get
			{
				return property.PropertyDescriptor.PropertyType;
			}
		}

		private bool IsCustomPaint
		{
			get { return (propFlags & PropFlags.pfCustomPaint) != 0; }
		}

		public IPropertyValueUIService PropertyValueUIService
		{
			get  
			{ 
				if (!svcChecked && propValueUISvc == null)  
				{
					this.propValueUISvc = (IPropertyValueUIService)GetService(typeof(IPropertyValueUIService));
					svcChecked = true;
				}
				return propValueUISvc; 
			}
		}
	}

	/// <summary>
	/// Sorts property descriptors with nulls first, then by display name, then by the property
	/// type's full name. For example, two "Size" properties of types System.Drawing.Size and
	/// System.Int32 order as Drawing before Int32.
	/// </summary>
	internal class PropertyComparer : IComparer
	{
		public PropertyComparer()
		{
		}

		public int Compare(object x, object y)
		{
			PropertyDescriptor a = (PropertyDescriptor)x;
			PropertyDescriptor b = (PropertyDescriptor)y;
			if (null == a && null == b)
				return 0;
			if (null == a)
				return -1;
			if (null == b)
				return 1;
			int result = string.Compare(a.DisplayName, b.DisplayName);
			if (result == 0)
				result = string.Compare(a.PropertyType.FullName, b.PropertyType.FullName);
			return result;
		}
	}
}
