/*
 * Holds one row of a property sheet: its name, type, current value, labels, read-only flag,
 * optional default, editor and converter. The shorter constructors chain to the full one, passing
 * null labels, false for read-only and no default. The value given at construction is kept
 * separately so a later change can be detected, and the default is used only by ResetValue.
 */
using System;
using System.Drawing.Design;
using System.ComponentModel;

namespace Elrevia.Together.InternalAPI.UI.PropertySheet
{
	public class PropertySheetItem : IPropertySheetItem
	{
		private string			m_sName;
		private Type			m_Type;

		private object			m_objValue;

		private string			m_sDisplayName;
		private string			m_sCategory;
		private string			m_sDescription;
		private bool			m_bIsReadOnly;
		private object		m_objOriginalValue;
		private object      m_DefaultValue;
		private UITypeEditor			m_Editor;
		private TypeConverter           m_Converter;

		public PropertySheetItem(string sName, Type type, object objValue) : this(sName, type, objValue, null)
		{}

		public PropertySheetItem(string sName, Type type, object objValue, string sDisplayName) : this(sName, type, objValue, sDisplayName, null)
		{}

		public PropertySheetItem(string sName, Type type, object objValue, string sDisplayName, string sCategory) 
					: this(sName, type, objValue, sDisplayName, sCategory, null)
		{}

		public PropertySheetItem(string sName, Type type, object objValue, string sDisplayName, string sCategory, string sDescription) 
					: this(sName, type, objValue, sDisplayName, sCategory, sDescription, false)
		{}

		public PropertySheetItem(string sName, Type type, object objValue, string sDisplayName, string sCategory, string sDescription, bool bIsReadOnly) 
					: this(sName, type, objValue, sDisplayName, sCategory, sDescription, bIsReadOnly,null)
		{}

		public PropertySheetItem(string sName, Type type, object objValue, string sDisplayName, string sCategory, string sDescription, bool bIsReadOnly, object objDefaultValue)
		{
			m_sName				= sName;
			m_Type				= type;
			m_objValue			= objValue;
			// Captured once; IsValueChanged compares against this, not against the default.
			m_objOriginalValue  = objValue;
			m_sDisplayName		= sDisplayName;
			m_sCategory			= sCategory;
			m_sDescription		= sDescription;
			m_bIsReadOnly		= bIsReadOnly;
			m_DefaultValue      = objDefaultValue;
		}

		public string Name {get {return m_sName;} }

		public Type Type {get {return m_Type;}}

		public Object Value {get{return m_objValue;} set{m_objValue=value;}}

		public string DisplayName {get {return m_sDisplayName;}set{m_sDisplayName=value;}}

		public string Category {get {return m_sCategory;}set{m_sCategory=value;}}
	
		public string Description {get {return m_sDescription;}set{m_sDescription=value;}}

		public bool IsReadOnly {get {return m_bIsReadOnly;}set{m_bIsReadOnly=value;}}

		public bool IsValueChanged() 
		{
			// Uses Value's Equals, so boxed values compare by content: an int 4 that is later set
			// back to 4 reports no change.
			return !Value.Equals(m_objOriginalValue);
		}

		public void ResetValue() 
		{
			// With no default set, the value is left unchanged.
			if ( m_DefaultValue != null ) 
				Value = m_DefaultValue;
		}

		public object DefaultValue {get{return m_DefaultValue;}set{m_DefaultValue = value;}}

		/// <summary>
		/// Editor and Converter stay null unless assigned; the descriptor then falls back to
		/// choices based on the item's type.
		/// </summary>
		public UITypeEditor Editor {get{return m_Editor;}set{m_Editor = value;}}

		public TypeConverter Converter {get{return m_Converter;}set{m_Converter = value;}}
   	}
}
