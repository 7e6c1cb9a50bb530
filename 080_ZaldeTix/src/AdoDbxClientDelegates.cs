/*
 * Declares the delegate types the provider uses for row update events, and for callbacks that
 * build data readers, create or update DBX commands and parameters, and save or set pending
 * parameter values. Each is tagged with the provider unit name.
 */
using System;
using Elrevia.Delphi;
using System.Data.Common;
using System.Data;
namespace ZaldeTix
{
  [TUnitName("ZaldeTix.AdoDbxClientProvider")]
  public delegate void TAdoDbxRowUpdatedEventHandler(Object Sender, TAdoDbxRowUpdatedEventArgs e);
  
  [TUnitName("ZaldeTix.AdoDbxClientProvider")]
  public delegate void TAdoDbxRowUpdatingEventHandler(Object Sender, TAdoDbxRowUpdatingEventArgs e);
  
  /// <summary>
  /// CallbackData is typed Object, so any caller state can be handed to the callback alongside the
  /// DBX context, command, reader and behavior.
  /// </summary>
  [TUnitName("ZaldeTix.AdoDbxClientProvider")]
  public delegate DbDataReader TCreateDataReaderCallback(TDBXContext DBXContext, TDBXCommand DbxCommand, TDBXReader DbxReader, CommandBehavior Behavior, Object CallbackData);
  
  [TUnitName("ZaldeTix.AdoDbxClientProvider")]
  public delegate TDBXParameter TCreateParameterCallback(TDBXProxyParameter Parameter);
  
  [TUnitName("ZaldeTix.AdoDbxClientProvider")]
  public delegate void TSaveParameterValueCallback(TDBXParameter Parameter, TDBXProxyPendingValue Value);
  
  [TUnitName("ZaldeTix.AdoDbxClientProvider")]
  public delegate void TSetPendingValueCallback(TAdoDbxConnection Connection, TDBXProxyParameter Parameter, TDBXWritableValue ParameterValue, TDBXProxyPendingValue PendingValue);
  
  [TUnitName("ZaldeTix.AdoDbxClientProvider")]
  public delegate TDBXCommand TUpdateCommandCallback(TDBXProxyCommand ProxyCommand, TDBXCommand ExistingCommand);
}
