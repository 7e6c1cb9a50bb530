/*
 * Runs an SQL script as separate statements. It splits the text on semicolons, trims each piece,
 * and sends every non-blank piece to the provider context that was taken from the writer at
 * construction.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using ZaldeTix;
using ZaldeTix.Units;

namespace ZaldeTix
{
	[TUnitName("ZaldeTix.DBXMetaDataProvider")]
	public class TDBXSqlExecution
	{
		internal TDBXProviderContext FContext;
		public TDBXSqlExecution(TDBXMetaDataWriter Writer)
		{
			FContext = Writer.Context;
		}
		public virtual void Execute([In] string Sql)
		{
			int Pos, OldPos;
			string CommandText = null;
			OldPos = 0;
			// Positions from StringIndexOf are 0-based while Copy is 1-based, hence the +1. For
			// "a;b": Pos=1, so Copy(Sql,1,1) gives "a"; then OldPos=2, no further ';' is found,
			// and the tail Copy(Sql,3,1) gives "b".
			Pos = DBXPlatformUtil.StringIndexOf(Sql, ';');
			if (Pos >= 0) 	
				do
				{
					CommandText = Elrevia.Delphi.Units.System.Copy(Sql, OldPos + 1, Pos - OldPos);
					CommandText = Elrevia.Vcl.Units.SysUtils.Trim(CommandText);
					if ((CommandText?.Length ?? 0) > 0) 
					{
						object Storage = FContext.ExecuteQuery(CommandText, null, null);
						// The result object of each statement in the loop is freed at once and not
						// returned to the caller.
						Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref Storage);
					}
					OldPos = Pos + 1;
					Pos = DBXPlatformUtil.StringIndexOf(Sql, ";", OldPos);
				} while (!(Pos < 0));
			// Handles the text after the last semicolon, or the whole script when it has no
			// semicolon; a trailing ';' leaves an empty tail that is skipped.
			CommandText = Elrevia.Delphi.Units.System.Copy(Sql, OldPos + 1, (Sql?.Length ?? 0) - OldPos);
			CommandText = Elrevia.Vcl.Units.SysUtils.Trim(CommandText);
			if ((CommandText?.Length ?? 0) > 0) 
				FContext.ExecuteQuery(CommandText, null, null);
		}
	}
}
