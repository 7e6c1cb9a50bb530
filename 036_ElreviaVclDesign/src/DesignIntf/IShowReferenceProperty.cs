/*
 * A COM-visible interface with a fixed GUID that answers one yes/no question about showing a
 * reference property.
 */
using System;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl.Design.DesignIntf
{
	[Guid("087B61A8-5C72-4211-9867-91F781081394")]
	[ComVisible(true)]
	public interface IShowReferenceProperty
	{
		bool ShowReferenceProperty();
	}
}
