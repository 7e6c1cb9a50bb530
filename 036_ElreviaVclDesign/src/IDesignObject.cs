/*
 * Describes a designed object by class, component index, names and name path. A typed Equals
 * overload sits beside Equals(object) and is chosen when the argument is statically an
 * IDesignObject.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Design
{
	[Guid("B1648433-D671-4D5E-B49F-26740D4EB360")]
	public interface IDesignObject
	{
		bool Equals(object Obj);
		bool Equals([In] IDesignObject ADesignObject);

		[Browsable(false)]
		IClass ClassType
		{
			get;
		}

		[Browsable(false)]
		string ClassName
		{
			get;
		}

		[Browsable(false)]
		int ComponentIndex
		{
			get;
		}

		[Browsable(false)]
		string ComponentName
		{
			get;
		}

		[Browsable(false)]
		bool IsComponent
		{
			get;
		}

		[Browsable(false)]
		string NamePath
		{
			get;
		}
	}
}
