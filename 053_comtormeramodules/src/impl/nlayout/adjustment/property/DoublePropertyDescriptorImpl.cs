using System;

namespace com.tormera.modules.impl.nlayout.adjustment.property
{
	
	/// <summary> Данный класс определяет значения опции, как имеющие значения типа double.
	/// 
	/// </summary>
	/// <version>  1.2.1
	/// 
	/// </version>
	/// <seealso cref="com.tormera.modules.nlayout.adjustment.PropertyDescriptorFactory">
	/// </seealso>
	public class DoublePropertyDescriptorImpl : PropertyDescriptorImpl, com.tormera.modules.nlayout.adjustment.DoublePropertyDescriptor
	{
		public const double DEFAULT_DEFAULT_VALUE = 0d;
		public double myMaxValue;

		public double myMinValue;

		public double myDefaultValue;
		/// <summary>
		/// Kind code 2 marks a double descriptor. The bounds start at the interface defaults and
		/// the default value starts at 0.
		/// </summary>
		public DoublePropertyDescriptorImpl(System.String name) : base(name, 2)
		{
			myMaxValue = com.tormera.modules.nlayout.adjustment.DoublePropertyDescriptor.DEFAULT_MAX_VALUE;
			myMinValue = com.tormera.modules.nlayout.adjustment.DoublePropertyDescriptor.DEFAULT_MIN_VALUE;
			myDefaultValue = DEFAULT_DEFAULT_VALUE;
		}
		
		/// <summary> Возвращает максимальное значение свойства.
		/// 
		/// </summary>
		/// <returns> double
		/// </returns>
		public virtual double getMaxValue()
		{
			return myMaxValue;
		}
		
		/// <summary> Устанавливает максимальное значение свойства.
		/// 
		/// </summary>
		/// <param name="maxVal">
		/// 
		/// </param>
		/// <seealso cref="com.tormera.modules.nlayout.adjustment.PropertyDescriptor">
		/// </seealso>
		public virtual void  setMaxValue(double maxVal)
		{
			myMaxValue = maxVal;
		}
		
		/// <summary> Возвращает минимальное значение свойства.
		/// 
		/// </summary>
		/// <returns> double
		/// </returns>
		public virtual double getMinValue()
		{
			return myMinValue;
		}
		
		/// <summary> Устанавливает минимальное значение свойства.
		/// 
		/// </summary>
		/// <param name="minVal">
		/// 
		/// </param>
		/// <seealso cref="com.tormera.modules.nlayout.adjustment.DoubleOption">
		/// </seealso>
		public virtual void  setMinValue(double minVal)
		{
			myMinValue = minVal;
		}
		
		/// <summary> Проверяет, находится ли значение в пределах свойства.
		/// 
		/// </summary>
		/// <returns> boolean
		/// </returns>
		public virtual bool valueIsInBounds(double value)
		{
			// Both ends are included. With bounds from 7 to 700, both 7 and 700 pass.
			return ((myMinValue <= value) && (value <= myMaxValue))?true:false;
		}
		
		/// <summary> Возвращает значение по умолчанию.
		/// 
		/// </summary>
		/// <returns> double
		/// </returns>
		public virtual double getDefaultValue()
		{
			return myDefaultValue;
		}
		
		/// <summary> Устанавливает значение по умолчанию.
		/// 
		/// </summary>
		/// <param name="defaultValue">
		/// 
		/// </param>
		public virtual void  setDefaultValue(double defaultValue)
		{
			myDefaultValue = defaultValue;
		}
		
		/// <summary> Возвращает значение по умолчанию.
		/// 
		/// </summary>
		/// <returns> String
		/// </returns>
		public override System.String getDefaultValueString()
		{
			return java.lang.Double.toString(myDefaultValue);
		}

		/// <summary>
		/// A value is valid when it reads as a double; bounds are applied by parseValue.
		/// </summary>
		public override bool validateValue(System.String claimantOptionValue)
		{
			try
			{
				java.lang.Double.parseDouble(claimantOptionValue);
				return true;
			}
			catch (java.lang.NumberFormatException)
			{
				return false;
			}
		}

		/// <summary>
		/// Reads the value as a Double, fitted into the bounds; text that is no number gives the
		/// default.
		/// </summary>
		public override System.Object parseValue(System.String claimantOptionValue)
		{
			if (!validateValue(claimantOptionValue))
			{
				return new java.lang.Double(myDefaultValue);
			}
			return new java.lang.Double(fitIntoBounds(java.lang.Double.parseDouble(claimantOptionValue)));
		}

		/// <param name="d">
		/// 
		/// </param>
		private double fitIntoBounds(double d)
		{
			if (d < myMinValue)
			{
				return myMinValue;
			}
			else if (d > myMaxValue)
			{
				return myMaxValue;
			}
			else
			{
				return d;
			}
		}

		/// <returns> строковое представление объекта
		/// 
		/// </returns>
		/// <seealso cref="com.tormera.modules.nlayout.adjustment.ModulePropertiesImpl.toString">
		/// </seealso>
		public override System.String ToString()
		{
			return base.ToString() + ", min value = " + java.lang.Double.toString(myMinValue) + ", max value = " + java.lang.Double.toString(myMaxValue) + ", def vaklue = " + java.lang.Double.toString(myDefaultValue) + "\n";
		}
	}
}
