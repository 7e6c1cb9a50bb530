using System;
using System.Drawing;
using System.Diagnostics;

namespace Elrevia.Together.OpenAPI3.Config
{
	/// <summary>
	/// This interface defines getters and setters for a configuration setting.
	/// </summary>
	public interface IConfigOption
	{
		/// <summary>
		/// Name of configuration setting.
		/// </summary>
		System.String Name
		{
			// The attribute tells the debugger to step over the accessor instead of into it; the
			// same holds for every accessor marked with it below.
			[DebuggerStepThrough()]
			get;
		}

		/// <summary>
		/// Category to which this configuration setting belongs to.
		/// </summary>
		System.String Category
		{
			[DebuggerStepThrough()]
			get;
		}

		/// <summary>
		/// SubCategory to which this configuration setting belongs to.
		/// </summary>
		System.String SubCategory
		{
			[DebuggerStepThrough()]
			get;
		}

		/// <summary>
		/// Name under which this configuration setting will appear in the Options dialog.
		/// </summary>
		System.String DisplayName
		{
			[DebuggerStepThrough()]
			get;
		}

		/// <summary>
		/// Returns type of configuration setting: Boolean, String, Integer, Font and Color.
		/// </summary>
		Type Type
		{
			// Type and Value should agree; the typed ValueAs getters read the same setting in one
			// of these forms.
			[DebuggerStepThrough()]
			get;
		}

		/// <summary>
		/// Returns the actual setting of configuration setting.
		/// </summary>
		object Value
		{
			[DebuggerStepThrough()]
			get;
		}

		/// <summary>
		/// Returns the actual setting of configuration setting as an integer.
		/// </summary>
		int ValueAsInteger
		{
			[DebuggerStepThrough()]
			get;
		}

		/// <summary>
		/// Returns the actual setting of configuration setting as a string.
		/// </summary>
		System.String ValueAsString
		{
			[DebuggerStepThrough()]
			get;
		}

		/// <summary>
		/// Returns the actual setting of configuration setting as a boolean.
		/// </summary>
		bool ValueAsBoolean
		{
			[DebuggerStepThrough()]
			get;
		}

		/// <summary>
		/// Returns the actual setting of configuration setting as a float.
		/// </summary>
		float ValueAsFloat
		{
			[DebuggerStepThrough()]
			get;
		}

		/// <summary>
		/// Returns the actual setting of configuration setting as a color.
		/// </summary>
		Color ValueAsColor
		{
			[DebuggerStepThrough()]
			get;
		}

		/// <summary>
		/// Returns the actual setting of configuration setting as a font.
		/// </summary>
		Font ValueAsFont
		{
			[DebuggerStepThrough()]
			get;
		}

		/// <summary>
		/// Returns a description of configuration setting.
		/// </summary>
		System.String Description
		{
			[DebuggerStepThrough()]
			get;
		}

		/// <summary>
		/// Returns true if configuration seting is readonly.
		/// </summary>
		bool IsReadOnly
		{
			[DebuggerStepThrough()]
			get;
		}

		/// <summary>
		/// Returns true if configuration setting is to be seen in OptionsDialog.
		/// </summary>
		bool IsBrowsable
		{
			[DebuggerStepThrough()]
			get;
		}

		/// <summary>
		/// Sets or returns default value of configuration setting.
		/// </summary>
		object DefaultValue
		{
			[DebuggerStepThrough()]
			get;
			[DebuggerStepThrough()]
			set;
		}

		/// <summary>
		/// Restores the setting to its default value.
		/// </summary>
		void ResetValue();

		/// <summary>
		/// Sets the actual setting of configuration setting.
		/// </summary>
		void SetValue(System.Object objNewValue);
	}
}
