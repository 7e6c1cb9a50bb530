/*
 * Extends IDesignObject with the underlying MarshalByRefObject, hidden from the property browser.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Design
{
	[Guid("8858E03D-5B6A-427A-BFFC-4A9B8198FB13")]
	public interface IDesignPersistent : IDesignObject
	{
		[System.ComponentModel.Browsable(false)]
		MarshalByRefObject Persistent
		{
			get;
		}
	}
}
