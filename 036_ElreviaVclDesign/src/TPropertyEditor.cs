/*
 * Presents one property, shared by a list of instance and PropInfo pairs, to the designer as text.
 * Typed getters read entry 0 or a given entry, Value routes to the virtual GetValue and SetValue
 * that subclasses override, and Edit cycles through the names from GetValues. GetIsDefault decides
 * whether the value matches the inherited ancestor. It fills FRoot, FAncestor and FRootAncestor,
 * walks the designer root with WriteComponentSimulation to locate the matching ancestor, and hands
 * that state to Classes.IsDefaultPropertyValue through GetLookupInfo.
 */
using Elrevia.Delphi;
using Elrevia.Vcl.Units;
using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Elrevia.Vcl.Design
{
	[TUnitName("Elrevia.Vcl.Design.DesignEditors")]
	public class TPropertyEditor : TBasePropertyEditor, IProperty, IPropertyKind, IProperty70, IDisposable
	{
		internal IDesigner FDesigner;

		/// <summary>
		/// Holds one entry per selected instance, filled through SetPropEntry. Most accessors read
		/// entry 0, so they need at least one entry.
		/// </summary>
		internal TInstProp[] FPropList;

		internal int FPropCount;

		/// <summary>
		/// Holds the children of the current ancestor. It is rebuilt at each level of
		/// WriteComponentSimulation and searched by name in FindItemName.
		/// </summary>
		internal TList FAncestorList;

		internal Component FRoot;

		internal MarshalByRefObject FAncestor;

		internal Component FRootAncestor;

		/// <summary>
		/// Component whose ancestor WriteComponentSimulation is searching for. FDoneLooking becomes
		/// true once it is reached.
		/// </summary>
		internal Component FLookingFor;

		internal bool FDoneLooking;

		protected internal bool Disposed_;

		/// <summary>
		/// Repeated calls do nothing. Afterwards FPropList is empty, so accessors that index entry
		/// 0 throw.
		/// </summary>
		public virtual void Dispose()
		{
			if (!this.Disposed_)
			{
				if (this.FPropList != null)
				{
					FPropList = (new TInstProp[0]);
				}
				this.Disposed_ = true;
			}
		}

		internal void AddAncestor(Component Component)
		{
			// Serves as the GetChildren callback in WriteComponentSimulation, and FAncestorList
			// must be non-null when it runs.
			this.FAncestorList.Add((object)Component);
		}

		private static Component FindItemName([In] TPropertyEditor Self, [In] string Name)
		{
			// Returns the first ancestor child whose name equals Name ignoring case, or null when
			// none matches or the list is empty.
			int num1 = 0;
			int num = Self.FAncestorList.Count - 1;
			int num2 = num1;
			Component component1;
			if (num >= num2)
			{
				num++;
				do
				{
					component1 = Self.FAncestorList.get_Items(num2) as Component;
					if (SysUtils.SameText(TComponentHelper.get_Name(component1), Name))
					{
						return component1;
					}
					num2++;
				}
				while (num2 != num);
			}
			component1 = null;
			return component1;
		}

		private static Component FindRootRelative(Component Component, [In] string Name)
		{
			int num1;
			int num2;
			// Searches depth-first: Component's own FindComponent first, then each owned component
			// in order. It returns the first hit or null.
			Component component1 = TComponentHelper.FindComponent(Component, Name);
			if (component1 == null)
			{
				int num = 0;
				num1 = TComponentHelper.get_ComponentCount(Component) - 1;
				num2 = num;
				if (num1 >= num2)
				{
					num1++;
					do
					{
						component1 = FindRootRelative(TComponentHelper.get_Components(Component, num2), Name);
						if (component1 != null)
						{
							break;
						}
						num2++;
					}
					while (num2 != num1);
				}
			}
			return component1;
		}

		internal void GetLookupInfo(ref MarshalByRefObject Ancestor, ref Component Root, ref Component LookupRoot, ref Component RootAncestor)
		{
			// Supplies callback state for Classes.IsDefaultPropertyValue. LookupRoot is always the
			// same as Root.
			Ancestor = this.FAncestor;
			Root = this.FRoot;
			LookupRoot = this.FRoot;
			RootAncestor = this.FRootAncestor;
		}

		internal string GetPrivateDirectory()
		{
			string str = "";
			// Without a designer the result is an empty string.
			if (this.Designer != null)
			{
				str = this.Designer.GetPrivateDirectory();
			}
			return str;
		}

		private static bool IsDefaultPropertyLoop([In] TPropertyEditor Self, object AnObject)
		{
			MemberInfo info;
			bool flag = true;
			// The result is true when the object has no properties. The scan stops with false at
			// the first property whose value is not default, while a null PropInfo ends it early
			// and leaves the result true.
			int num1 = TypInfo.GetTypeData(TObjectHelper.ClassInfo(Elrevia.Delphi.Units.System.ClassOfObject(AnObject))).PropCount();
			if (num1 > 0)
			{
				MemberInfo[] infoArray1 = TypInfo.GetPropInfos(TObjectHelper.ClassInfo(Elrevia.Delphi.Units.System.ClassOfObject(AnObject)));
				for (int num2 = 0; num2 < num1; num2++)
				{
					info = infoArray1[num2];
					if (info == null)
					{
						break;
					}
					if (!Classes.IsDefaultPropertyValue(AnObject, info, new TGetLookupInfoEvent(Self.GetLookupInfo), null, null))
					{
						flag = false;
						break;
					}
				}
			}
			return flag;
		}

		[return: Extended]
		protected internal double GetFloatValue()
		{
			// Each parameterless getter reads entry 0. The matching At variant reads the given
			// entry, which must be below PropCount.
			double num1 = this.GetFloatValueAt(0);
			return num1;
		}

		[return: Extended]
		protected internal double GetFloatValueAt(int Index)
		{
			double num2 = TypInfo.GetFloatProp(this.FPropList[Index].Instance, this.FPropList[Index].PropInfo);
			return num2;
		}

		protected internal long GetInt64Value()
		{
			long num1 = this.GetInt64ValueAt(0);
			return num1;
		}

		protected internal long GetInt64ValueAt(int Index)
		{
			long num2 = TypInfo.GetInt64Prop(this.FPropList[Index].Instance, this.FPropList[Index].PropInfo);
			return num2;
		}

		protected internal TMethod GetMethodValue()
		{
			TMethod method1 = this.GetMethodValueAt(0);
			return method1;
		}

		protected internal TMethod GetMethodValueAt(int Index)
		{
			TMethod method2 = TypInfo.GetMethodProp(this.FPropList[Index].Instance, this.FPropList[Index].PropInfo);
			return method2;
		}

		protected internal int GetOrdValue()
		{
			int num1 = this.GetOrdValueAt(0);
			return num1;
		}

		protected internal object GetObjValue()
		{
			object obj1 = this.GetObjValueAt(0);
			return obj1;
		}

		protected internal int GetOrdValueAt(int Index)
		{
			int num2 = TypInfo.GetOrdProp(this.FPropList[Index].Instance, this.FPropList[Index].PropInfo);
			return num2;
		}

		protected internal object GetObjValueAt(int Index)
		{
			object obj1 = TypInfo.GetObjectProp(this.FPropList[Index].Instance, this.FPropList[Index].PropInfo, null);
			return obj1;
		}

		protected internal string GetStrValue()
		{
			string text1 = this.GetStrValueAt(0);
			return text1;
		}

		protected internal string GetStrValueAt(int Index)
		{
			string text1 = TypInfo.GetStrProp(this.FPropList[Index].Instance, this.FPropList[Index].PropInfo);
			return text1;
		}

		[return: Variant]
		protected internal object GetVarValue()
		{
			object obj1 = this.GetVarValueAt(0);
			return obj1;
		}

		[return: Variant]
		protected internal object GetVarValueAt(int Index)
		{
			object obj1 = TypInfo.GetVariantProp(this.FPropList[Index].Instance, this.FPropList[Index].PropInfo);
			return obj1;
		}

		[return: IInterface]
		protected internal object GetIntfValue()
		{
			object obj1 = this.GetIntfValueAt(0);
			return obj1;
		}

		[return: IInterface]
		protected internal object GetIntfValueAt(int Index)
		{
			object obj1 = TypInfo.GetInterfaceProp(this.FPropList[Index].Instance, this.FPropList[Index].PropInfo);
			return obj1;
		}

		protected internal void Modified()
		{
			// Without a designer the change notice is dropped.
			if (this.Designer != null)
			{
				this.Designer.Modified();
			}
		}

		protected internal bool GetEditValue(out string Value)
		{
			MemberInfo info;
			// Returns true only when GetValue succeeds and the property has a writable PropInfo.
			// Both catch paths return false with a display text in Value instead.
			bool flag = false;
			try
			{
				Value = this.GetValue();
				info = this.GetPropInfo();
				int num;
				if ((info == null) || !TypInfo.CanWrite(info))
				{
					num = 0;
				}
				else
				{
					num = 1;
				}
				flag = num != 0;
			}
			catch (EPropWriteOnly exception)
			{
				// Each handler publishes the exception in CurrentException while it builds Value
				// and clears it afterwards.
				Elrevia.Delphi.Units.System.CurrentException = exception;
				// A write-only property reads as the sNotAvailable text.
				Value = Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Design.Units.DesignEditors), "Elrevia.Vcl.Design.DesignEditors:sNotAvailable");
				Elrevia.Delphi.Units.System.CurrentException = null;
			}
			catch (Exception exception2)
			{
				Elrevia.Delphi.Units.System.CurrentException = exception2;
				// Other failures show the exception message in parentheses, so a message "Bad
				// value" yields "(Bad value)".
				string text1 = "(%s)";
				object[] objArray1 = new object[] { exception2.Message };
				Value = SysUtils.Format(text1, objArray1);
				Elrevia.Delphi.Units.System.CurrentException = null;
			}
			return flag;
		}

		bool IProperty.GetEditValue(out string Value)
		{
			return this.GetEditValue(out Value);
		}

		protected internal bool HasInstance(MarshalByRefObject Instance)
		{
			int num2;
			int num3;
			// Scans the first FPropCount entries linearly with object.Equals, and returns false
			// when PropCount is 0.
			bool flag = false;
			int num = 0;
			num2 = this.FPropCount - 1;
			num3 = num;
			if (num2 >= num3)
			{
				num2++;
				do
				{
					if (object.Equals(this.FPropList[num3].Instance, Instance))
					{
						flag = true;
						break;
					}
					num3++;
				}
				while (num3 != num2);
			}
			return flag;
		}

		bool IProperty.HasInstance(MarshalByRefObject Instance)
		{
			return this.HasInstance(Instance);
		}

		protected internal virtual bool GetIsDefault()
		{
			string name;
			MarshalByRefObject obj1;
			object obj2;
			object obj3;
			MemberInfo info;
			bool flag;
			try
			{
				// Starting from true means no designer, no instances or a property that is not
				// stored all count as default.
				flag = true;
				if ((this.Designer != null) && (this.PropCount > 0))
				{
					// Values that differ across the selection are never default.
					if (!this.AllEqual())
					{
						flag = false;
						Elrevia.Delphi.Units.System.CurrentException = null;
						return flag;
					}
					obj2 = this.FPropList[0].Instance;
					info = this.FPropList[0].PropInfo;
					if (TypInfo.IsStoredProp(obj2, info))
					{
						// With an ancestor designer, its root becomes both the root ancestor and
						// the starting ancestor. Without one, nothing is inherited.
						if (this.Designer.AncestorDesigner != null)
						{
							this.FRootAncestor = this.Designer.AncestorDesigner.Root;
							this.FAncestor = this.FRootAncestor;
						}
						else
						{
							this.FRootAncestor = null;
							this.FAncestor = null;
						}
						this.FRoot = this.Designer.Root;
						if ((obj2 is Component))
						{
							this.FLookingFor = obj2 as Component;
							// The streaming walk runs only when bit 0x20 of ComponentState is set.
							// Otherwise both ancestor fields are cleared.
							if (((int)TComponentHelper.get_ComponentState(this.FLookingFor) & 0x20) != 0)
							{
								this.FDoneLooking = false;
								// When bit 0x4 of ComponentStyle is set, the walk targets the
								// nearest owner without that bit. The original component is then
								// found by name under that ancestor with FindRootRelative.
								if (((int)TComponentHelper.get_ComponentStyle(this.FLookingFor) & 0x4) != 0)
								{
									name = TComponentHelper.get_Name(this.FLookingFor);
									do
									{
										this.FLookingFor = TComponentHelper.get_Owner(this.FLookingFor);
									}
									while (((int)TComponentHelper.get_ComponentStyle(this.FLookingFor) & 0x4) != 0);
									// WriteComponentSimulation starts at FRoot and, once it
									// reaches the target, leaves FAncestor and FRootAncestor at
									// the matching state.
									this.WriteComponentSimulation(this.FRoot);
									this.FAncestor = FindRootRelative(this.FAncestor as Component, name);
								}
								else
								{
									this.WriteComponentSimulation(this.FRoot);
								}
							}
							else
							{
								this.FRootAncestor = null;
								this.FAncestor = null;
							}
						}
						else
						{
							this.FRootAncestor = null;
							this.FAncestor = null;
						}
						// GetLookupInfo passes the ancestor state found above into the comparison.
						flag = Classes.IsDefaultPropertyValue(obj2, info, new TGetLookupInfoEvent(this.GetLookupInfo), null, null);
						// A non-default object-typed property is checked again one level down. The
						// verdict becomes whether every property of the referenced object is
						// default against the ancestor's matching object.
						if (!flag && (TTypeInfoHelper.Kind(TPropInfoHelper.PropType(info)) == TTypeKind.tkClass))
						{
							obj3 = TypInfo.GetObjectProp(obj2, info, null);
							// FAncestor is swapped to the ancestor's sub-object for the nested
							// check and restored in finally. That way the collection comparison
							// below uses the outer ancestor again.
							obj1 = this.FAncestor;
							try
							{
								if (Classes.AncestorIsValid(this.FAncestor, this.FRoot, this.FRootAncestor))
								{
									this.FAncestor = TypInfo.GetObjectProp(this.FAncestor, info, null) as MarshalByRefObject;
								}
								flag = IsDefaultPropertyLoop(this, obj3);
							}
							finally
							{
								this.FAncestor = obj1;
							}
							// A collection must also equal the ancestor's collection. With no
							// valid ancestor it is not default.
							if (obj3 is TCollection)
							{
								if (!Classes.AncestorIsValid(this.FAncestor, this.FRoot, this.FRootAncestor) || !Classes.CollectionsEqual(obj3 as TCollection, TypInfo.GetObjectProp(this.FAncestor, info, null) as TCollection, this.FRoot, this.FRootAncestor))
								{
									flag = false;
								}
							}
						}
					}
				}
			}
			catch (Exception exception)
			{
				// Any exception makes the property count as not default.
				Elrevia.Delphi.Units.System.CurrentException = exception;
				flag = false;
				Elrevia.Delphi.Units.System.CurrentException = null;
			}
			return flag;
		}

		bool IProperty70.GetIsDefault()
		{
			return this.GetIsDefault();
		}

		protected internal override void Initialize()
		{
		}

		public TPropertyEditor([In] IDesigner ADesigner, int APropCount) : base(ADesigner, APropCount)
		{
			this.FDesigner = ADesigner;
			// Resizes FPropList to APropCount entries, with a negative count giving an empty
			// array, and copies over any entries already present up to that size. FPropCount keeps
			// APropCount as passed.
			TInstProp[] instPropArray = this.FPropList;
			int length = APropCount;
			if (length < 0)
			{
				length = 0;
			}
			TInstProp[] FPropList = new TInstProp[length];
			TInstProp[] instPropArray3 = FPropList;
			if ((APropCount > 0) && instPropArray != null)
			{
				int num1;
				if ((num1 = instPropArray.Length) > APropCount)
				{
					num1 = APropCount;
				}
				if (num1 > 0)
				{
					Array.Copy(instPropArray, instPropArray3, num1);
				}
			}
			this.FPropList = FPropList;
			this.FPropCount = APropCount;
		}

		public virtual void Activate()
		{
		}

		public virtual bool AllEqual()
		{
			// The base treats only a single instance as all equal. Subclasses such as
			// TOrdinalProperty compare actual values.
			bool flag1 = this.FPropCount == 1;
			return flag1;
		}

		public virtual bool AutoFill()
		{
			// Edit cycles values only for properties that can be written.
			bool flag1 = TypInfo.CanWrite(this.GetPropInfo());
			return flag1;
		}

		public virtual void Edit()
		{
			// Steps to the next value in the list. With values A, B, C and current C, IndexOf
			// gives 2, the next index 3 equals Count and wraps to 0, so A is set. A current value
			// not in the list gives -1 and selects the first item.
			if (this.AutoFill())
			{
				PropertyValueList mInstance = new PropertyValueList();
				mInstance.Sorted = ((this.GetAttributes() & TPropertyAttributes.paSortList) != 0);
				try
				{
					// GetValues fills the list through PropertyValueList.Add. The finally frees
					// the list even if GetValues or SetValue throws.
					this.GetValues(new TGetStrProc(mInstance.Add));
					if (((TStrings)mInstance).Count > 0)
					{
						int num1 = mInstance.IndexOf(this.Value) + 1;
						if (num1 == ((TStrings)mInstance).Count)
						{
							num1 = 0;
						}
						this.Value = ((TStrings)mInstance).get_Strings(num1);
					}
				}
				finally
				{
					((TStrings)mInstance).Free();
				}
			}
		}

		public virtual TPropertyAttributes GetAttributes()
		{
			// The base gives multi-select and revert. A PropertyInfo that cannot be written adds
			// the two read-only flags, while other member kinds stay editable.
			TPropertyAttributes attributes1 = TPropertyAttributes.paMultiSelect | TPropertyAttributes.paRevertable;
			if (((this.FPropList[0].PropInfo is PropertyInfo)) && !TypInfo.CanWrite(this.FPropList[0].PropInfo))
			{
				attributes1 |= TPropertyAttributes.paReadOnly | TPropertyAttributes.paDisplayReadOnly;
			}
			return attributes1;
		}

		public MarshalByRefObject GetComponent(int Index)
		{
			MarshalByRefObject instance1 = this.FPropList[Index].Instance;
			return instance1;
		}

		public virtual int GetEditLimit()
		{
			int num1;
			// 0x7ff is 2047 characters.
			num1 = 0x7ff;
			return num1;
		}

		public virtual string GetName()
		{
			// Name, PropInfo and type are all taken from entry 0 only.
			string text1 = this.FPropList[0].PropInfo.Name;
			return text1;
		}

		public virtual void GetProperties(TGetPropProc Proc)
		{
		}

		public virtual MemberInfo GetPropInfo()
		{
			MemberInfo info1 = this.FPropList[0].PropInfo;
			return info1;
		}

        public Type GetPropType()
		{
            Type type = TPropInfoHelper.PropType(this.FPropList[0].PropInfo);
			return type;
		}

		public TTypeKind GetKind()
		{
			TTypeKind kind1 = TTypeInfoHelper.Kind(this.GetPropType());
			return kind1;
		}

		public virtual string GetValue()
		{
			string text1 = "(Unknown)";
			return text1;
		}

		public string GetVisualValue()
		{
			string text1;
			// Mixed values across the selection display as an empty string.
			if (this.AllEqual())
			{
				text1 = this.GetValue();
			}
			else
			{
				text1 = "";
			}
			return text1;
		}

		public virtual void GetValues(TGetStrProc Proc)
		{
		}

		public virtual void SetValue([In] string Value)
		{
		}

		public bool ValueAvailable()
		{
			int num2;
			int num3;
			// Only the first instance that is a Component with bit 2 of ComponentStyle set is
			// tested: GetValue and AllEqual are called, and any exception makes the result false.
			// With no such instance the result is true.
			bool flag = true;
			int num = 0;
			num3 = this.FPropCount - 1;
			num2 = num;
			if (num3 >= num2)
			{
				num3++;
				do
				{
					if ((this.FPropList[num2].Instance is Component) && (((int)TComponentHelper.get_ComponentStyle(this.FPropList[num2].Instance as Component) & 2) != 0))
					{
						try
						{
							string text1 = this.GetValue();
							this.AllEqual();
						}
						catch (Exception exception)
						{
							Elrevia.Delphi.Units.System.CurrentException = exception;
							flag = false;
							Elrevia.Delphi.Units.System.CurrentException = null;
						}
						break;
					}
					num2++;
				}
				while (num2 != num3);
			}
			return flag;
		}

        /// <summary>
        /// Walks children in streaming order and pairs each with its same-named ancestor child. The
        /// walk stops when FLookingFor is reached, by identity or by name ignoring case within its
        /// owner. Until then, the finally blocks restore FAncestor, FRoot and FRootAncestor on the
        /// way back out.
        /// </summary>
        internal void WriteComponentSimulation(Component Component)
        {
            if (!this.FDoneLooking)
            {
                MarshalByRefObject obj1 = this.FAncestor;
                Component component1 = this.FRootAncestor;
                try
                {
                    if (this.FAncestorList != null)
                    {
                        // Pairs Component with the same-named child of the enclosing ancestor.
                        // When there is no list, as at the root, FAncestor is left as it was.
                        this.FAncestor = TPropertyEditor.FindItemName(this, TComponentHelper.get_Name(Component));
                    }
                    if (object.Equals(this.FLookingFor, Component))
                    {
                        this.FDoneLooking = true;
                    }
                    else if (SysUtils.SameText(TComponentHelper.get_Name(this.FLookingFor), TComponentHelper.get_Name(Component)) && object.Equals(TComponentHelper.get_Owner(this.FLookingFor), TComponentHelper.get_Owner(Component)))
                    {
                        this.FDoneLooking = true;
                    }
                    else
                    {
                        // A proxy-class child with no ancestor found by name, other than the
                        // designer root, takes its ancestor from the designer's root ancestor,
                        // looked up by class name.
                        if ((this.FAncestor == null) && !object.Equals(Component, this.Designer.Root) && Elrevia.Vcl.Design.Units.Proxies.IsProxyClass(TObjectHelper.ClassType(Component)))
                        {
                            MarshalByRefObject obj2 = this.Designer.FindRootAncestor(TObjectHelper.ClassName(Elrevia.Delphi.Units.System.ClassOfObject(Component)));
                            if (obj2 != null)
                            {
                                this.FAncestor = obj2;
                                this.FRootAncestor = this.FAncestor as Component;
                            }
                        }
                        TList list = this.FAncestorList;
                        Component component3 = this.FRoot;
                        component1 = this.FRootAncestor;
                        try
                        {
                            // Cleared before GetChildren so that AddAncestor fills a fresh list
                            // for this level. The parent's list is put back in finally.
                            this.FAncestorList = null;
                            try
                            {
                                if ((this.FAncestor != null) && (this.FAncestor is Component))
                                {
                                    // An ancestor with bit 0x200 of ComponentState set becomes the
                                    // new root ancestor before its children are listed. A
                                    // component with that bit likewise becomes the new root below.
                                    if (((int)TComponentHelper.get_ComponentState(this.FAncestor as Component) & 0x200) != 0)
                                    {
                                        this.FRootAncestor = this.FAncestor as Component;
                                    }
                                    this.FAncestorList = new TList();
                                    new TFilerAccess(this.FAncestor).GetChildren(new TGetChildProc(this.AddAncestor), this.FRootAncestor);
                                }
                                if (((int)TComponentHelper.get_ComponentState(Component) & 0x200) != 0)
                                {
                                    this.FRoot = Component;
                                }
                                // Recurses into each child in the order GetChildren yields them,
                                // with this component's ancestor children in FAncestorList.
                                new TFilerAccess(Component).GetChildren(new TGetChildProc(this.WriteComponentSimulation), this.FRoot);
                            }
                            finally
                            {
                                this.FAncestorList.Free();
                            }
                        }
                        finally
                        {
                            this.FAncestorList = list;
                            // Once the target is found, the state is left as it stands so that
                            // GetIsDefault can read the matching ancestor and roots.
                            if (!this.FDoneLooking)
                            {
                                this.FRoot = component3;
                                this.FRootAncestor = component1;
                            }
                        }
                    }
                }
                finally
                {
                    if (!this.FDoneLooking)
                    {
                        this.FAncestor = obj1;
                        this.FRootAncestor = component1;
                    }
                }
            }
        }

		[Browsable(false)]
		public IDesigner Designer
		{
			get
			{
				IDesigner designer1 = this.FDesigner;
				return designer1;
			}
		}

		[Browsable(false)]
		public string PrivateDirectory
		{
			get
			{
				string text1 = this.GetPrivateDirectory();
				return text1;
			}
		}

		[Browsable(false)]
		public int PropCount
		{
			get
			{
				int num1 = this.FPropCount;
				return num1;
			}
		}

		[Browsable(false)]
		public string Value
		{
			get
			{
				string text1 = this.GetValue();
				return text1;
			}
			[param: In] set
			{
				// Setting Value calls the virtual SetValue, so Edit and the designer reach the
				// subclass's parsing and range checks.
				this.SetValue(value);
			}
		}

		static TPropertyEditor()
		{
			// Forces the class constructor of the DesignEditors unit type to run before this class
			// is first used.
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.DesignEditors).TypeHandle);
		}

		protected internal override void SetPropEntry(int Index, MarshalByRefObject AInstance, MemberInfo APropInfo)
        {
            // Index must be below the count given to the constructor.
            this.FPropList[Index].Instance = AInstance;
            this.FPropList[Index].PropInfo = APropInfo;
        }
    }
}
