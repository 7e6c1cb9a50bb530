/*
 * Wraps one property sheet item in a PropertyDescriptor so a PropertyGrid can show and edit it.
 * The descriptor holds no value of its own: reads, writes, resets, read-only state and labels go
 * to the item. The converter and editor come from the item when it has them; otherwise they are
 * chosen by the item's type.
 */
using System;
using System.ComponentModel;
using Elrevia.Together.OpenAPI3.Model.Elements;
using System.Drawing.Design;

namespace Elrevia.Together.InternalAPI.UI.PropertySheet
{
	internal class PropertySheetDescriptorFactory : TypeConverter
	{
		public static PropertyDescriptor CreatePropertySheetDescriptor(object objComponent, IPropertySheetItem objPropSheetItem)
		{
			return new PropertySheetDescriptor(objComponent,objPropSheetItem);
		}

		protected class PropertySheetDescriptor : System.ComponentModel.TypeConverter.SimplePropertyDescriptor
		{
			private IPropertySheetItem m_objPropSheetItem;
			
			/// <summary>
			/// The descriptor name is the item's Name, which TgPropertyGrid later uses to find the
			/// item again after an edit.
			/// </summary>
			public PropertySheetDescriptor(object objComponent, IPropertySheetItem objPropSheetItem) : base(objComponent.GetType(),objPropSheetItem.Name,objPropSheetItem.Type)
			{
				m_objPropSheetItem = objPropSheetItem;
			}
			
			public override bool IsReadOnly
			{
				get {return m_objPropSheetItem.IsReadOnly;}
			}

			public override bool IsBrowsable
			{
				get {return true;}
			}

				
			/// <summary>
			/// True only when value and default are both non-null and differ: value 5 with default
			/// 3 gives true, and a null default gives false; CanResetValue uses the same test.
			/// </summary>
			public override bool ShouldSerializeValue(object component)
			{
				bool bRet = false;
				if ( m_objPropSheetItem.Value != null && m_objPropSheetItem.DefaultValue != null )
					bRet = !m_objPropSheetItem.Value.Equals(m_objPropSheetItem.DefaultValue);
				return bRet;
			}

		
			public override Object GetValue(object component)
			{
				return m_objPropSheetItem.Value;
			}

		
			public override void SetValue(object component,Object value)
			{
				// Grid edits usually arrive as text: for a bool item the localized true string
				// passes CanConvertFrom and is stored as a bool, while a value already of type
				// bool is stored as is.
				if ( this.Converter.CanConvertFrom(value.GetType()) )
				{
					m_objPropSheetItem.Value = this.Converter.ConvertFrom(value);
					return;
				}
				m_objPropSheetItem.Value = value;
			}

			public override string DisplayName
			{
				get { return m_objPropSheetItem.DisplayName != null ? m_objPropSheetItem.DisplayName : base.DisplayName;}
			}
			
			public override string Category
			{
				get { return m_objPropSheetItem.Category != null ? m_objPropSheetItem.Category : base.Category;}
			}
			
			public override string Description
			{
				get { return m_objPropSheetItem.Description != null ? m_objPropSheetItem.Description : base.Description;}
			}

			public override bool CanResetValue(object component)
			{
				bool bRet = false;
				if ( m_objPropSheetItem.Value != null && m_objPropSheetItem.DefaultValue != null )
					bRet = !m_objPropSheetItem.Value.Equals(m_objPropSheetItem.DefaultValue);
				return bRet;
			}

			public override void ResetValue(object component)
			{
				m_objPropSheetItem.ResetValue();
			}

			public override TypeConverter Converter
			{
				get 
				{ 
					// Checked in order, and a new converter is built on each call when the item
					// supplies none; enums are recognised by their direct base type.
					if ( m_objPropSheetItem.Converter != null )
						return m_objPropSheetItem.Converter;
					else if ( typeof(bool) == m_objPropSheetItem.Type )
					{
						return new LocalizedBoolTypeConverter();
					}
					else if (typeof (System.Enum) == m_objPropSheetItem.Type.BaseType)
					{
						return new LocalizedEnumTypeConverter(m_objPropSheetItem.Type);
					}
					else if ( typeof(System.Drawing.Font) == m_objPropSheetItem.Type )
					{
						return new NotExpanableFontTypeConverter();
					}
					else
						return base.Converter;
				}
			}

			public override System.Object GetEditor(System.Type editorBaseType)
			{
				if ( m_objPropSheetItem.Editor != null )
					return m_objPropSheetItem.Editor;
				else
					return base.GetEditor (editorBaseType);
			}
		}
	}
}
