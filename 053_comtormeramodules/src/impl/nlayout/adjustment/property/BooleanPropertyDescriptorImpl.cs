using System;

namespace com.tormera.modules.impl.nlayout.adjustment.property
{
	
	/// <summary> Данный класс определяет значения опции, как имеющие значения 'да' или 'нет'.
	/// 
	/// </summary>
	/// <version>  1.2.1
	/// 
	/// </version>
	/// <seealso cref="com.tormera.modules.nlayout.adjustment.PropertyDescriptor">
	/// </seealso>
	public class BooleanPropertyDescriptorImpl : PropertyDescriptorImpl, com.tormera.modules.nlayout.adjustment.BooleanPropertyDescriptor
	{
		public const bool DEFAULT_DEFAULT_VALUE = true;
		public bool myDefaultValue;

		/// <summary>
		/// Kind code 0 marks a yes/no descriptor, and the double descriptor uses 2. The default
		/// value is true until it is set.
		/// </summary>
		public BooleanPropertyDescriptorImpl(System.String name) : base(name, 0)
		{
			myDefaultValue = DEFAULT_DEFAULT_VALUE;
		}

		/// <summary> Возвращает значение по умолчанию для значний свойства view.
		/// 
		/// </summary>
		/// <returns> boolean
		/// </returns>
		public virtual bool getDefaultValue()
		{
			return myDefaultValue;
		}
		
		/// <summary> Устанавливает значение по умолчанию для значний свойства view.
		/// 
		/// </summary>
		/// <param name="defaultValue">
		/// 
		/// </param>
		/// <seealso cref="com.tormera.modules.nlayout.adjustment.PropertyDescriptor">
		/// </seealso>
		public virtual void  setDefaultValue(bool defaultValue)
		{
			myDefaultValue = defaultValue;
		}
		
		/// <summary> Любое значение считается допустимым.
		/// 
		/// </summary>
		/// <returns> boolean
		/// </returns>
		/// <seealso cref="com.tormera.modules.nlayout.adjustment.ModuleProperties.checkConsistency">
		/// </seealso>
		public override bool validateValue(System.String claimantOptionValue)
		{
			return true;
		}
		
		/// <summary> Возвращает значение по умолчанию.
		/// 
		/// </summary>
		/// <returns> String
		/// </returns>
		public override System.String getDefaultValueString()
		{
			// Written as "true" or "false" so that the text can be read back by parseValue.
			return "" + (myDefaultValue ? "true" : "false");
		}
		
		/// <param name="claimantOptionValue">
		/// 
		/// </param>
		public override System.Object parseValue(System.String claimantOptionValue)
		{
			return java.lang.Boolean.valueOf(claimantOptionValue);
		}

		/// <returns> строковое представление объекта
		/// 
		/// </returns>
		/// <seealso cref="com.tormera.modules.nlayout.adjustment.ModuleOption.toString">
		/// </seealso>
		public override System.String ToString()
		{
			return base.ToString() + "def value = " + (myDefaultValue ? "true" : "false") + "\n";
		}
	}
}
