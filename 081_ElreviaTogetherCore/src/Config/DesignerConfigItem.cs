using System;
using System.ComponentModel;

namespace Elrevia.Together.Core.Config
{
	/// <summary>
	/// One option of a designer config file: its value, type and the attributes the file stores
	/// (category, levels, sub-category, browsable, read-only, default value), each with whether the
	/// file names it. A new value is taken only when the owning config may edit its file; it stays
	/// a change until the config saves it, and a reset of the changes brings the saved value back.
	/// </summary>
	internal class DesignerConfigItem : IBrowsableDesignerConfigItem
	{
		private string name;
		private Type type;
		private object value;
		private object savedValue;
		private TypeConverter converter;
		private DesignerConfig ownerConfig;

		public DesignerConfigItem(string Name, Type Type, object Value, DesignerConfig Owner)
		{
			name = Name;
			type = Type;
			value = Value;
			savedValue = Value;
			ownerConfig = Owner;
		}

		public string Name
		{
			get { return name; }
		}

		public Type Type
		{
			get { return type; }
		}

		public object Value
		{
			get { return value; }
			set
			{
				if (ownerConfig.OnSetItemValue(this, value))
				{
					this.value = value;
					NeedToSave = true;
				}
			}
		}

		internal DesignerConfig OwnerConfig
		{
			get { return ownerConfig; }
			set { ownerConfig = value; }
		}

		public TypeConverter Converter
		{
			get { return converter != null ? converter : TypeResolver.GetTypeConverter(type); }
			set { converter = value; }
		}

		public bool NeedToSave { get; set; }
		public string DisplayName { get; set; }
		public string Description { get; set; }
		public string Category { get; set; }
		public bool IsCategoryPresent { get; set; }
		public string[] Levels { get; set; }
		public string SubCategory { get; set; }
		public string SubCategoryInvariant { get; set; }
		public bool IsSubCategoryPresent { get; set; }
		public bool IsBrowsable { get; set; }
		public bool IsBrowsablePresent { get; set; }
		public bool IsReadOnly { get; set; }
		public bool IsReadOnlyPresent { get; set; }
		public object DefaultValue { get; set; }
		public bool IsDefaultValuePresent { get; set; }

		/// <summary>
		/// The item as another config level shows it; the caller makes that level its owner.
		/// </summary>
		public DesignerConfigItem Clone()
		{
			return (DesignerConfigItem)MemberwiseClone();
		}

		/// <summary>
		/// The config wrote the value to its file: it is the saved value now.
		/// </summary>
		internal void Save()
		{
			savedValue = value;
			NeedToSave = false;
		}

		/// <summary>
		/// The config dropped its changes: the saved value comes back.
		/// </summary>
		internal void InternalReset()
		{
			value = savedValue;
			NeedToSave = false;
		}

		public bool CanResetValue()
		{
			return IsDefaultValuePresent && !IsReadOnly && !Equals(value, DefaultValue);
		}

		public void Reset()
		{
			if (CanResetValue())
				Value = DefaultValue;
		}
	}
}
