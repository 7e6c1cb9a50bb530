/*
 * Describes an event signature: method kind, parameters by index with name, type and flags, and
 * result type.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Design
{
	[Guid("C3A5B0FD-37C6-486B-AD29-642C51928787")]
	public interface IEventInfo
	{
		TMethodKind GetMethodKind();
		int GetParamCount();
		string GetParamName(int Index);
		string GetParamType(int Index);
		TParamFlags GetParamFlags(int Index);
		string GetResultType();
	}
}
