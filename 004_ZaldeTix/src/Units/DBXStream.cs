/*
 * Ensures the units this stream layer relies on have run their static constructors before the
 * class is used, then calls an empty init hook. These include DBXJSON, DBXTransport and the math
 * unit. Its ImplementationTypes class records the unit's types: the JSON stream reader and writer,
 * string encoder and decoder, BCD format, row buffer and field packing helpers.
 */
using System;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl.Units;
using ZaldeTix.Units;
using ZaldeTix;

#pragma warning disable 109

namespace ZaldeTix.Units {
  /// <summary>
  ///  Unit 'DBXStream'
  /// </summary>
  public sealed class DBXStream {
    /// <summary>
    /// Initializing DBXTransport from here also runs that unit's cypher filter registration, if it
    /// has not already happened.
    /// </summary>
    static DBXStream() {
      // A call on the type being initialized is a no-op while its own static constructor is
      // running.
      RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXStream).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXCommon).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXJSON).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXPlatform).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXTransport).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Math.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXClientResStrs).TypeHandle);
      InitInternalUnit();
      return;
    }

    #region Internal Unit Implementation
    /// <summary>
    /// Empty: this unit has no registration or setup of its own.
    /// </summary>
    public static void InitInternalUnit() {}
    private class ImplementationTypes {
      private TDBXBcdFormat TDBXBcdFormat;
      private TDBXBinaryStream TDBXBinaryStream;
      private TDBXCharDecoder TDBXCharDecoder;
      private TDBXColumnFlags TDBXColumnFlags;
      private TDBXFieldHeader TDBXFieldHeader;
      private TDBXFieldPacker TDBXFieldPacker;
      private TDBXJSonError TDBXJSonError;
      private TDBXJSonErrorCodes TDBXJSonErrorCodes;
      private TDBXJSonStreamReader TDBXJSonStreamReader;
      private TDBXJSonStreamWriter TDBXJSonStreamWriter;
      private TDBXRowBlobStreamReader TDBXRowBlobStreamReader;
      private TDBXRowBuffer TDBXRowBuffer;
      private TDBXStringCodes TDBXStringCodes;
      private TDBXStringDecoder TDBXStringDecoder;
      private TDBXStringEncoder TDBXStringEncoder;
      private TDBXTokens TDBXTokens;
    }
    #endregion
  }
}
