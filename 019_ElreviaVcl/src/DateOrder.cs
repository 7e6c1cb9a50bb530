/*
 * Internal byte-sized enum of three orderings, stored as 0, 1 and 2 in declaration order.
 */
namespace Elrevia.Vcl {
	using Elrevia.Delphi;
	using System.Runtime;
	using Microsoft.CSharp;

	internal enum DateOrder : byte {
		doMDY,
		doDMY,
		doYMD
	}
}
