using System;
using System.Text;
using Elrevia.Delphi;

namespace ZaldeTix.Units
{
    /// <summary>The DBXPlatform unit: the string and array helpers the framework's classes call.</summary>
    public sealed class DBXPlatform
    {
        /// <summary>Whether a string is nil (null); an empty string is not.</summary>
        public static bool StringIsNil(string Value)
        {
            return Value == null;
        }

        public static int StringIndexOf(string Value, char Ch)
        {
            return Value == null ? -1 : Value.IndexOf(Ch);
        }

        /// <summary>The string forms search with the current culture's comparison, as 008's
        /// DBXPlatformUtil does.</summary>
        public static int StringIndexOf(string Str, string Part)
        {
            return Str.IndexOf(Part);
        }

        public static int StringIndexOf(string Str, string Part, int FromIndex)
        {
            return Str.IndexOf(Part, FromIndex);
        }

        public static int StringLastIndexOf(string Str, string Part)
        {
            return Str.LastIndexOf(Part);
        }

        public static bool StringStartsWith(string Str, string Part)
        {
            return Str.StartsWith(Part);
        }

        /// <summary>Arg incremented, and its new value (Pascal's pre-increment).</summary>
        public static int Incr(ref int Arg)
        {
            return ++Arg;
        }

        public static int Decr(ref int Arg)
        {
            return --Arg;
        }

        /// <summary>Arg's value before it is decremented.</summary>
        public static int DecrAfter(ref int Arg)
        {
            return Arg--;
        }

        /// <summary>Arg's value before it is incremented (Pascal's post-increment).</summary>
        public static int IncrAfter(ref int Arg)
        {
            return Arg++;
        }

        public static string C_Conditional(bool Condition, string IfTrue, string IfFalse)
        {
            return Condition ? IfTrue : IfFalse;
        }

        public static string SubString(StringBuilder Buffer, int StartPosition)
        {
            return Buffer.ToString(StartPosition, Buffer.Length - StartPosition);
        }

        /// <summary>Format with its {0}, {1} ... markers filled from Parameters.</summary>
        public static string FormatMessage(string Format, string[] Parameters)
        {
            return string.Format(Format, Parameters);
        }

        /// <summary>Frees each object the array still holds (slots taken over are null).</summary>
        public static void FreeObjectArray(object[] Objects)
        {
            if (Objects == null) return;
            for (int I = 0; I < Objects.Length; I++)
            {
                if (Objects[I] != null) TObjectHelper.Free(Objects[I]);
                Objects[I] = null;
            }
        }
    }
}

namespace ZaldeTix
{
    /// <summary>
    /// The collection of a connection's transport filters: its items take its change handler
    /// (OnChangeNotify), so a change to any filter reaches the connection.
    /// </summary>
    [TUnitName("ZaldeTix.DBXPlatform")]
    public class TBaseTransportFilterCollection : Elrevia.Vcl.Classes.TCollection
    {
        internal Elrevia.Vcl.Classes.TNotifyEvent FEvent;

        public TBaseTransportFilterCollection(Elrevia.Vcl.Classes.TCollectionItem.MetaTCollectionItem ItemClass) : base(ItemClass)
        {
        }

        public Elrevia.Vcl.Classes.TNotifyEvent get_OnChange()
        {
            return FEvent;
        }

        public void set_OnChange(Elrevia.Vcl.Classes.TNotifyEvent Value)
        {
            FEvent = Value;
        }

        /// <summary>Tells the change handler that a filter was added, removed or changed.</summary>
        protected internal void NotifyChange()
        {
            if (FEvent != null)
                FEvent(this);
        }
    }
}
