/*
 * Keeps a static registry of metadata writer classes keyed by dialect name. RegisterWriter stores
 * a registration in the string list and adds the class to the class registry. CreateWriter looks
 * up the dialect, builds an instance through the class registry and opens it. FProviderRegistry
 * starts null and none of these methods create it, so it must be assigned before they run.
 */
using System;
using Elrevia.Delphi;
using ZaldeTix;
using ZaldeTix.Units;

namespace ZaldeTix
{
	[TUnitName("ZaldeTix.DBXMetaDataWriterFactory")]
	public class TDBXMetaDataWriterFactory
	{
		internal static Elrevia.Vcl.TStringList FProviderRegistry = null;
		public static void RegisterWriter(string DialectName, [TAliasType(typeof(TClass))] TClass WriterClass)
		{
			FProviderRegistry.AddObject(DialectName, new TProviderRegistration(WriterClass));
			TClassRegistry ClassRegistry;
			ClassRegistry = TClassRegistry.GetClassRegistry();
			// The class is also registered under "ZaldeTix." plus its class name, which is the
			// same key CreateWriter uses to build instances.
			ClassRegistry.RegisterClass(String.Concat("ZaldeTix.", TObjectHelper.ClassName(WriterClass)), WriterClass);
		}
		public static void FreeWriterRegistry()
		{
			int I;
			{
				var stop = FProviderRegistry.Count-1;
				if (0 <= stop)
				{
					I = 0;
					do
					{
						// Each stored object is a TProviderRegistration and is freed before the
						// list itself.
						TObjectHelper.Free(FProviderRegistry.get_Objects(I));
						I += 1;
					} while (I != stop+1);
				}
			}
			FProviderRegistry.Free();
			FProviderRegistry = null;
		}
		public static TDBXMetaDataWriter CreateWriter(string DialectName)
		{
			int I;
			TProviderRegistration Registration = null;
			TDBXMetaDataWriter Result;
			I = FProviderRegistry.IndexOf(DialectName);
			// An unregistered dialect raises TDBXError with code 22 and a message that names the
			// dialect.
			if (I < 0) 
				throw new TDBXError(22, Elrevia.Vcl.Units.SysUtils.WideFormat(ZaldeTix.Units.DBXMetaDataWriterFactory.SNoMetadataProvider, new object[] { DialectName }));
			Registration = (TProviderRegistration) FProviderRegistry.get_Objects(I);
			Result = ((TDBXMetaDataWriter) TClassRegistry.GetClassRegistry().CreateInstance(String.Concat("ZaldeTix.", TObjectHelper.ClassName(Registration.FClass))));
			// The writer is opened before it is returned, so callers receive an open writer.
			Result.Open();
			return Result;
		}
	}
	internal partial class TProviderRegistration
	{
		/// <summary>
		/// Keeps the writer class so that CreateWriter can rebuild its registry key.
		/// </summary>
		internal TProviderRegistration([TAliasType(typeof(TClass))] TClass WriterClass)
		{
			FClass = WriterClass;
		}
	}
}
