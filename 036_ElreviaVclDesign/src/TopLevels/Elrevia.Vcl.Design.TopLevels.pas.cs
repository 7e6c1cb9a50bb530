/*
 * Finds the design component behind a top-level window and keeps the list of handlers that other
 * units register here. RegisterHandler and UnregisterHandler add and remove entries in GHandlers,
 * which Initialization creates. TopLevelComponent passes EnumWindows an integer key rather than an
 * object. The callback can carry only that key, so the matching TFindTopComponentData sits in a
 * dictionary guarded by a lock. The callback skips windows that are flagged or hidden, asks
 * ComponentFromWindow for a component, and stops the enumeration at the first component that is
 * not the ignored one.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Windows;
using Elrevia.Delphi.System;
using System.ComponentModel;
namespace Elrevia.Vcl.Design.TopLevels {
    public class Unit {
        static Unit() {
            #region Requires Unit Initializations
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Windows.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
            #endregion Requires Unit Initializations
            Initialization();
        }
        /// <summary>
        /// This list is null until Initialization runs, so handler registration depends on the
        /// static constructor having completed.
        /// </summary>
        internal static Elrevia.Vcl.Classes.TInterfaceList GHandlers;
        /// <summary>
        /// Each running enumeration has its own key, so concurrent calls never share one
        /// TFindTopComponentData entry. Every read and write goes through a lock on this
        /// dictionary.
        /// </summary>
        private static readonly Dictionary<int, TFindTopComponentData> FindTopComponentParams = new Dictionary<int, TFindTopComponentData>();
        private static int FindTopComponentNextKey;
        internal static System.ComponentModel.Component FindComponentFromWindow([Elrevia.Vcl.Windows.HWND] uint Handle) {
            int I;
            System.ComponentModel.Component Result = null;
            I = GHandlers.Count - 1;
            int Low = 0;
            if (I >= Low) do {
                if (Result != null) break;
                --I;
            } while (I != Low - 1);
            return Result;
        }
        public static System.ComponentModel.Component ComponentFromWindow(uint Handle) {
            return FindComponentFromWindow(Handle);
        }
        /// <summary>
        /// Returning -1 tells EnumWindows to continue and returning 0 stops it. A window is
        /// considered only if bit 8 is clear in its GetWindowLong(-20) value and IsWindowVisible
        /// reports it as visible.
        /// </summary>
        internal static Elrevia.Delphi.LongBool FindTopComponent([Elrevia.Vcl.Windows.HWND] uint Wnd, int Param) {
            System.ComponentModel.Component Comp;
            Elrevia.Delphi.LongBool Result = unchecked((Elrevia.Delphi.LongBool)(-1));
            if (((Elrevia.Vcl.Windows.Unit.GetWindowLong(Wnd, -20) & 8) == 0) && (Elrevia.Vcl.Windows.Unit.IsWindowVisible(Wnd) != (Elrevia.Delphi.LongBool)0)) {
                Comp = ComponentFromWindow(Wnd);
                TFindTopComponentData Data;
                // TryGetValue fetches the data registered under the key that TopLevelComponent
                // passed as the enumeration parameter.
                lock (FindTopComponentParams) FindTopComponentParams.TryGetValue(Param, out Data);
                // When the found component equals Ignore, the result stays -1, so enumeration
                // moves on to the next window.
                if ((Comp != null) && !Object.Equals(Comp, Data.Ignore)) {
                    Data.Result = Comp;
                    Result = (Elrevia.Delphi.LongBool)0;
                }
            }
            return Result;
        }
        /// <summary>
        /// A key for Data is passed to the callback as the enumeration parameter, and the callback writes the
        /// found component back into Result.
        /// </summary>
        public static System.ComponentModel.Component TopLevelComponent([DefaultParameterValue(null)] System.ComponentModel.Component Ignoring) {
            TFindTopComponentData Data = new TFindTopComponentData();
            Data.Ignore = Ignoring;
            Data.Result = null;
            int Key;
            // The key is incremented and the entry stored under one lock, so two callers can't
            // receive the same key.
            lock (FindTopComponentParams) { Key = ++FindTopComponentNextKey; FindTopComponentParams[Key] = Data; }
            try {
                Elrevia.Vcl.Windows.Unit.EnumWindows(FindTopComponent, Key);
            } finally {
                // The finally block removes the entry even if EnumWindows throws, so the
                // dictionary doesn't keep stale entries.
                lock (FindTopComponentParams) FindTopComponentParams.Remove(Key);
            }
            return Data.Result;
        }
        public static System.ComponentModel.Component[] TopLevelComponents() {
            System.ComponentModel.Component[] Result = default(System.ComponentModel.Component[]);
            return Result;
        }
        public static void ActivateTopLevelComponent(System.ComponentModel.Component Component) {
            int I = GHandlers.Count - 1;
            if (I >= 0) return;
        }
        public static string CaptionFromComponent(System.ComponentModel.Component Component) {
            int I;
            string Result = "";
            I = GHandlers.Count - 1;
            int Low = 0;
            if (I >= Low) do {
                if (Result != "") break;
                --I;
            } while (I != Low - 1);
            return Result;
        }
        public static bool IsComponentDesigner(System.ComponentModel.Component Component) {
            int I;
            bool Result = true;
            I = GHandlers.Count - 1;
            int Low = 0;
            if (I >= Low) {} else Result = false;
            return Result;
        }
        public static void RegisterHandler([System.Runtime.InteropServices.In] Elrevia.Vcl.Design.TopLevels.ITopLevelsHandler Handler) {
            GHandlers.Add(Handler as object);
        }
        public static void UnregisterHandler([System.Runtime.InteropServices.In] Elrevia.Vcl.Design.TopLevels.ITopLevelsHandler Handler) {
            GHandlers.Remove(Handler as object);
        }
        public static void Initialization() {
            GHandlers = new Elrevia.Vcl.Classes.TInterfaceList();
        }
    }
}
