/*
 * COM-visible interface with one bool query, ShowReferenceProperty, identified by its fixed Guid.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

using Elrevia.Vcl.Design;

namespace Elrevia.Vcl.Design
{
[
ComVisible(true),
Guid("67AA535C-E703-4C73-86BB-03FCCED9A55F"),
TUnitName("Elrevia.Vcl.Design.DesignIntf")
]
public interface IShowReferenceProperty
{
	bool ShowReferenceProperty();
}
}
