using System;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using System.Runtime.CompilerServices;

namespace ZaldeTix.Units
{
	/// <summary>
	/// The DBXTableFactory unit class, which TDBXTableFactory starts and the typed table storage
	/// and metadata provider units list; in no file of this version, written as its siblings are.
	/// </summary>
	public sealed class DBXTableFactory
	{
		static DBXTableFactory()
		{
			RuntimeHelpers.RunClassConstructor(typeof(DBXTableFactory).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(DBXCommonTable).TypeHandle);
			InitializeTableFactory();
		}
		public static void InitializeTableFactory()
		{
		}

		private class TableFactoryTypes
		{
			private TDBXTableFactory TDBXTableFactory;
		}
	}
}
