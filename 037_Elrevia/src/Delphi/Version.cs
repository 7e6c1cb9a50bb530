/*
 * Holds two fixed version strings as public constants for the Delphi namespace.
 */
using System;
using Elrevia.Delphi;
namespace Elrevia.Delphi
{
	class Version
	{
		public const string version = "280";
		public const string compilerVersion = "350";
		public Version() {}
	}
}
