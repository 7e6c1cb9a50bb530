/*
 * Holds a named property category as a list of filters and says whether a property belongs to it
 * by asking each filter in turn, stopping at the first one that accepts. The COM-facing Match
 * turns the design object and property into a persistent instance and a design-time property, then
 * hands the name, class and type to the class-based overload. That overload consults only
 * TComponentPropertyFilter entries, while the name-based overload asks every filter. Add puts each
 * new filter at the front, so the most recently added filter is tried first.
 */
namespace Elrevia.Vcl.Design.Interop {
	using System;
	using System.Text.RegularExpressions;
	using System.ComponentModel;
	using System.Reflection;
	using System.Runtime.CompilerServices;
	using Elrevia.Delphi;
	using Elrevia.Delphi.System;
	using Elrevia.Vcl.SysUtils;
	using Elrevia.Vcl.TypInfo;
	using Elrevia.Vcl.Classes;
	using Elrevia.Vcl.Graphics;
	using Elrevia.Vcl.Controls;
	using Elrevia.Vcl.Dialogs;
	using Elrevia.Vcl.Forms;
	using Elrevia.Vcl.Contnrs;
	using Elrevia.Studio.Interop;
	using Elrevia.Studio.ToolsAPI;
	using Elrevia.Vcl.Design.DesignIntf;
	
	internal class TPropertyCategory: /*System.Object*/ System.IDisposable, IInteropPropertyFilter {
		
		/// <summary>
		/// The index is not checked here, so an out-of-range index fails inside TObjectList.
		/// </summary>
		protected internal TPropertyFilter GetFilter(int Index) {
			return (TPropertyFilter) ((TObjectList) this.FFilters)[Index];
		}
		
		/// <summary>
		/// Returns false unless the design object supports IGetPersistent and the property supports
		/// IGetProperty.
		/// </summary>
		protected internal bool Match([System.Runtime.InteropServices.In] IInteropDesignObject ADesignObject, [System.Runtime.InteropServices.In] Elrevia.Studio.Interop.IInteropProperty AProperty) {
			bool result = default;
			IGetProperty IGetProp = default;
			object tmpobj0;
			if (Elrevia.Vcl.Units.SysUtils.Supports(ADesignObject, typeof(IGetPersistent).TypeHandle, out tmpobj0)) {
				IGetPersistent IGetPers = (IGetPersistent) tmpobj0;
				bool tmp_result;
				object tmpobj1;
				if ((tmp_result = Elrevia.Vcl.Units.SysUtils.Supports(AProperty, typeof(IGetProperty).TypeHandle, out tmpobj1))) {
					IGetProp = (IGetProperty) tmpobj1;
				}
				// IGetProp is assigned only when Supports succeeds, so this check keeps it from
				// being used while still null.
				if (tmp_result) {
					Elrevia.Vcl.Design.DesignIntf.IProperty Prop = IGetProp.GetProperty();
					result = this.Match(Prop.GetName(), TObjectHelper.ClassType(IGetPers.Persistent), Prop.GetPropType());
				}
			}
			return result;
		}
		
		/// <summary>
		/// COM callers reach the filter logic through this explicit interface member, which simply
		/// forwards to the protected overload.
		/// </summary>
		bool IInteropPropertyFilter.Match(IInteropDesignObject ADesignObject, Elrevia.Studio.Interop.IInteropProperty AProperty) {
			return this.Match(ADesignObject, AProperty);
		}
		
		public TPropertyCategory([System.Runtime.InteropServices.In] string AName) {
			this.FFilters = new TObjectList();
			this.FName = AName;
		}
		
		/// <summary>
		/// Disposed_ makes a second call do nothing, so the filter list is freed once.
		/// </summary>
		public virtual void Dispose() {
			if (!this.Disposed_) {
				this.FFilters.Free();
				this.Disposed_ = true;
			}
		}
		
		/// <summary>
		/// Inserting at index 0 makes the newest filter the first one tried, so it decides whenever
		/// it accepts. The same filter is returned so the caller can keep a reference to it.
		/// </summary>
		public TPropertyFilter Add(TPropertyFilter AFilter) {
			this.FFilters.Insert(0, AFilter);
			return AFilter;
		}
		
		public void Remove(TPropertyFilter AFilter) {
			this.FFilters.Remove(AFilter);
		}
		
		public int Count() {
			int result = default;
			result = this.FFilters.Count;
			return result;
		}
		
		/// <summary>
		/// When APropertyName is null or empty, the name is taken from AProperty instead. If both
		/// are missing, the filters receive the empty or null name.
		/// </summary>
		public bool Match([System.Runtime.InteropServices.In] string APropertyName, [System.Runtime.InteropServices.In] Elrevia.Vcl.Design.DesignIntf.IDesignObject DesignObject, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.DefaultParameterValue(null)] Elrevia.Vcl.Design.DesignIntf.IProperty AProperty) {
			bool result = default;
			result = false;
			string LPropName = APropertyName;
			if (string.IsNullOrEmpty(LPropName)) {
				if (AProperty != null) LPropName = AProperty.GetName();
			}
			// With no filters the upper bound is -1, so the loop is skipped and the result stays
			// false.
			int tmpLcv1 = this.Count() - 1;
			int tmpLcv0 = 0;
			if (tmpLcv0 <= tmpLcv1) {
				tmpLcv1 += 1;
				do {
					if (this[tmpLcv0].Match(LPropName, DesignObject, AProperty)) {
						result = true;
						break;
					}
					tmpLcv0 += 1;
				} while (tmpLcv0 != tmpLcv1);
			}
			return result;
		}
		
		/// <summary>
		/// This is the overload that the COM path uses. If no property type is given but a class
		/// is, the type is looked up from the class's property info by name. It stays null when no
		/// such property exists.
		/// </summary>
		public bool Match([System.Runtime.InteropServices.In] string APropertyName, [Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.TClass))] Elrevia.Delphi.ClassReference AComponentClass, System.Type APropertyType) {
			bool result = default;
			result = false;
			if (APropertyType == null) {
				if (AComponentClass != null) {
					MemberInfo PropInfo = Elrevia.Vcl.TypInfo.Unit.GetPropInfo(TObjectHelper.ClassInfo(AComponentClass), APropertyName);
					if (PropInfo != null) APropertyType = TPropInfoHelper.TypeInfo(PropInfo);
				}
			}
			int tmpLcv1 = this.Count() - 1;
			int tmpLcv0 = 0;
			if (tmpLcv0 <= tmpLcv1) {
				tmpLcv1 += 1;
				do {
					TPropertyFilter Filter = this[tmpLcv0];
					// Plain name-only filters are skipped in this overload, so a category that
					// holds only those filters never matches here.
					if ((Filter is TComponentPropertyFilter) && ((TComponentPropertyFilter) Filter).Match(APropertyName, AComponentClass, APropertyType)) {
						result = true;
						break;
					}
					tmpLcv0 += 1;
				} while (tmpLcv0 != tmpLcv1);
			}
			return result;
		}
		
		[System.Runtime.CompilerServices.IndexerName("Filters"), System.ComponentModel.Browsable(false)]
		public TPropertyFilter this[int Index] {
			get {
				return this.GetFilter(Index);
			}
		}
		
		[System.ComponentModel.Browsable(false)]
		public string Name {
			get {
				return this.FName;
			}
		}
		
		public void Free() {
			TObjectHelper.Free(this);
		}
		
		[return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.TClass))]
		public Elrevia.Delphi.ClassReference ClassType() {
			return TObjectHelper.ClassType(this);
		}
		
		public static string ClassName(Elrevia.Delphi.ClassReference Self) {
			return TObjectHelper.ClassName(Self);
		}
		
		public static bool ClassNameIs(Elrevia.Delphi.ClassReference Self, [System.Runtime.InteropServices.In] string Name) {
			return TObjectHelper.ClassNameIs(Self, Name);
		}
		
		[return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.TClass))]
		public static Elrevia.Delphi.ClassReference ClassParent(Elrevia.Delphi.ClassReference Self) {
			return TObjectHelper.ClassParent(Self);
		}
		
		public static Type ClassInfo(Elrevia.Delphi.ClassReference Self) {
			return TObjectHelper.ClassInfo(Self);
		}
		
		public static bool InheritsFrom(Elrevia.Delphi.ClassReference Self, Elrevia.Delphi.ClassReference AClass) {
			return TObjectHelper.InheritsFrom(Self, AClass);
		}
		
		public static MemberInfo MethodAddress(Elrevia.Delphi.ClassReference Self, [System.Runtime.InteropServices.In] string AName) {
			return TObjectHelper.MethodAddress(Self, AName);
		}
		
		public static string MethodName(Elrevia.Delphi.ClassReference Self, MemberInfo ACode) {
			return TObjectHelper.MethodName(Self, ACode);
		}
		
		public object FieldAddress([System.Runtime.InteropServices.In] string AName) {
			return TObjectHelper.FieldAddress(this, AName);
		}
		
		public void Dispatch(ref object Message) {
			TObjectHelper.Dispatch(this, ref Message);
		}
		
		/// <summary>
		/// Set by Dispose so that later calls do not free the filter list again.
		/// </summary>
		protected internal bool Disposed_;
		
		/// <summary>
		/// Filters in the order they are tried, with the newest at index 0.
		/// </summary>
		private TObjectList FFilters;
		
		private string FName;
		
		static TPropertyCategory() {
			RuntimeHelpers.RunClassConstructor(typeof (Unit).TypeHandle);
		}
	}
}
