/*
 * Forwards a server callback over a JSON connection handler and returns the reply. A caller sets
 * ConnectionHandler and Ordinal first. Execute then builds a JSON array of the ordinal followed by
 * the argument, writes it through the handler, frees the array, and reads the answer back from the
 * same handler. The handler is stored untyped and cast to TDBXJSonConnectionHandler each time it
 * is used.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace ZaldeTix
{
    /// <summary>ZaldeTix.DBXMessageHandlerJSonCommon</summary>
    [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXMessageHandlerJSonCommon")]
    public  class TDBXServerCallback : TDBXCallback
    {
        /// <summary>
        /// Must hold a TDBXJSonConnectionHandler before Execute runs, because both the write and
        /// the read go through this one object.
        /// </summary>
        internal object FConnectionHandler;
        /// <summary>
        /// Written as the first element of every array that Execute sends.
        /// </summary>
        internal int FOrdinal;

        /// <summary>Execute</summary>
        public override TJSONValue Execute([In]TJSONValue Arg)
        {
            TJSONValue Execute = default(TJSONValue);
            TJSONArray LJSONArray = default(TJSONArray);
            // The outgoing array is [FOrdinal, Arg]. With ordinal 3 it becomes [3, Arg], and the
            // ordinal always comes first.
            LJSONArray = new TJSONArray();
            LJSONArray.Add(FOrdinal);
            LJSONArray.AddElement(Arg);
            try
            {
                (this.FConnectionHandler as TDBXJSonConnectionHandler).WriteCallbackData(LJSONArray, true);
            }
            finally
            {
                // Runs in finally, so the array is released even when the write throws. In that
                // case the exception propagates and no reply is read.
                LJSONArray.Free();
            }
            // Reads the reply only after the write has returned. Whatever ReadCallbackData yields
            // is returned unchanged.
            Execute = (this.FConnectionHandler as TDBXJSonConnectionHandler).ReadCallbackData();
            return Execute;
        }

        /// <summary>GetConnectionHandler</summary>
        protected internal virtual object GetConnectionHandler()
        {
            object GetConnectionHandler = default(object);
            GetConnectionHandler = this.FConnectionHandler;
            return GetConnectionHandler;
        }

        /// <summary>SetConnectionHandler</summary>
        protected internal override void SetConnectionHandler([In]object ConnectionHandler)
        {
            this.FConnectionHandler = ConnectionHandler;
        }

        /// <summary>GetOrdinal</summary>
        protected internal virtual int GetOrdinal()
        {
            int GetOrdinal = default(int);
            GetOrdinal = this.FOrdinal;
            return GetOrdinal;
        }

        /// <summary>SetOrdinal</summary>
        protected internal override void SetOrdinal([In]int Ordinal)
        {
            this.FOrdinal = Ordinal;
        }

        /// <summary>ConnectionHandler</summary>
        [System.ComponentModel.Browsable(false)]
        public object ConnectionHandler
        {
            get
            {
                object Result = default(object);
                Result = GetConnectionHandler();
                return Result;
            }

            [param: In]set
            {
                SetConnectionHandler(value);
            }
        }

        /// <summary>Ordinal</summary>
        [System.ComponentModel.Browsable(false)]
        public int Ordinal
        {
            get
            {
                int Result = default(int);
                Result = GetOrdinal();
                return Result;
            }

            [param: In]set
            {
                SetOrdinal(value);
            }
        }
        static TDBXServerCallback()
        {
            // Forces the DBXMessageHandlerJSonCommon unit class to initialize before this type is
            // first used.
            RuntimeHelpers.RunClassConstructor(typeof(Data.Units.DBXMessageHandlerJSonCommon).TypeHandle);
        }

    }
}
