/*
 * Exposes the component that a reference property returns.
 */
using System.ComponentModel;

namespace Elrevia.Vcl.Design.DesignIntf
{
	public interface IReferenceProperty
	{
		Component GetComponentReference();
	}
}
