/*
 * Event data that carries one Assembly, given to the constructor and readable or replaceable
 * afterwards through the Assembly property.
 */
using System;
using System.Reflection;

namespace Elrevia.Studio.Host
{
	public class AssemblyIsInvalidEventArgs : EventArgs
	{
		private Assembly assembly;

		public AssemblyIsInvalidEventArgs(Assembly asm)
		{
			assembly = asm;
		}

		public Assembly Assembly
		{
			get
			{
				return assembly;
			}
			set
			{
				assembly = value;
			}
		}
	}
}
