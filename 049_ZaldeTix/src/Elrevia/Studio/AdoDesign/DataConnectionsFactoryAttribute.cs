/*
 * Class-level marker, inherited by subclasses and allowed once per class, carrying a Register flag
 * that defaults to true. Equals adds a Register comparison to the base attribute equality, so two
 * attributes that differ only in Register are unequal.
 */
using System;
using System.Runtime.CompilerServices;

namespace Elrevia.Studio.AdoDesign
{
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = true)]
	internal sealed class DataConnectionsFactoryAttribute : Attribute
	{
		private bool register;

		public bool Register
		{
			get
			{
				return this.register;
			}
		}

		public DataConnectionsFactoryAttribute() : this(true)
		{
		}

		public DataConnectionsFactoryAttribute(bool register)
		{
			this.register = register;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public override bool Equals(object obj)
		{
			if (base.Equals(obj))
			{
				DataConnectionsFactoryAttribute dataConnectionsFactoryAttribute = (DataConnectionsFactoryAttribute)obj;
				return dataConnectionsFactoryAttribute.Register == this.Register;
			}
			return false;
		}
	}
}
