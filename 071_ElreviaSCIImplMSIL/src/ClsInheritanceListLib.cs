/*
 * Builds and exposes one inheritance list of a reflected type, either its base list or its
 * implemented-interface list, chosen by the isImplementation flag. The entries are computed once
 * in the constructor from the System.Type and then handed out as copies. Text editing and
 * container operations report not-implemented through ClsLibImplState and refuse changes. Each
 * com.elrevia.tg.sci method casts and forwards to the matching .NET member, wrapping enumerables
 * in JSciEnum adapters.
 */
using System;
using System.Collections;
using System.Reflection;
using Elrevia.SCI;
using Elrevia.SCI.VS.LIB;

namespace Elrevia.SCI.Impl.MSIL {
	[Serializable]
	internal class ClsInheritanceListLib : SciInheritanceList, SciContainer, com.elrevia.tg.sci.SciInheritanceList, com.elrevia.tg.sci.SciContainer {
		private ClsClassLib _inheritor;
		/// <summary>
		/// True for the implemented-interfaces list, false for the base list.
		/// </summary>
		private bool _isImplementation;
		/// <summary>
		/// Built once by newInheritances and not replaced afterwards.
		/// </summary>
		private ArrayList _inheritances;

		public ClsInheritanceListLib(ClsClassLib inheritor, bool isImplementation, Type t) {
			_inheritor = inheritor;
			_isImplementation = isImplementation;
			// newInheritances reads _isImplementation and _inheritor, so both must be assigned
			// before this call.
			_inheritances=newInheritances(t);
		}

		public ClsClassLib Inheritor {
			get { return _inheritor; }
		}
		
		/// <summary>
		/// There are four cases. The implementation list of a non-interface gets the interfaces of
		/// t that its base type does not already implement. The implementation list of an interface
		/// is empty. The base list of an interface gets its interfaces. The base list of any other
		/// kind gets the base type, or nothing when there is none. Interfaces hidden by the project
		/// visibility setting are skipped, and an exception while checking one interface only drops
		/// that interface.
		/// </summary>
		private ArrayList newInheritances(Type t){
			ArrayList array=new ArrayList();
			if(_isImplementation){
				if(_inheritor.Kind != SciElementKind.Interface) 
				{
					Type[] interfaces = t.GetInterfaces();
					// add the interfaces that are relevant for this type
					for (int i = 0; i < interfaces.Length; i++) {
						try {
							if (ClsProjectLibrary.IsNotVisibleOutsideAssemblyHidden 
								&& !ClsProjectLibrary.IsVisibleOutsideAssembly(interfaces[i])) 
								continue;
							// sufficient check because of duplicates coming in as complete separate interface from base classes
							if (!t.IsInterface) 
							{
								// If the base type already implements the interface, it is
								// inherited and is listed on that base class instead, avoiding
								// duplicates.
								if (interfaces[i].IsAssignableFrom(t.BaseType))
									continue;
							}
							array.Add(new ClsInheritanceLib(this, interfaces[i]));
						} catch {
						}
					}
				}
				else
				{
					return array;
				}
			}else{
				// is not implementation, i.e. it is the real inheritance
				if (_inheritor.Kind == SciElementKind.Interface) 
				{
					// for an interface, we add any other interfaces
					Type[] interfaces = t.GetInterfaces();
					// add the interfaces that are relevant for this type
					for (int i = 0; i < interfaces.Length; i++) {
						try {
							if (ClsProjectLibrary.IsNotVisibleOutsideAssemblyHidden 
								&& !ClsProjectLibrary.IsVisibleOutsideAssembly(interfaces[i])) 
								continue;
							// sufficient check because of duplicates coming in as complete separate interface from base classes
							if (!t.IsInterface) 
							{
								// Reached only when t is not an interface; an interface whose
								// mapping targets a type other than t is skipped.
								InterfaceMapping mapping = t.GetInterfaceMap(interfaces[i]);
								if (mapping.TargetType != t)
									continue;
							}
							array.Add(new ClsInheritanceLib(this, interfaces[i]));
						} catch {
						}
					}
				}
				else 
				{
					// otherwise we simply add the base class
					if (t.BaseType != null)
						array.Add(new ClsInheritanceLib(this, t.BaseType));
				}
			}
			return array;
		}

		internal bool Implementation{
			get{ return _isImplementation; }
		}

		#region SciInheritanceList Members

		IEnumerable SciInheritanceList.Inheritences {
			get { 
				// Returns a copy so callers cannot change the stored entries.
				ArrayList list = new ArrayList(_inheritances);
				return list;
			}
		}

		string SciInheritanceList.Text {
			get {
				ClsLibImplState.IndicateState(ImplState.NotImplemented, ImplAction.ReturnNull); 
				return null;
			}
			set {
				// CanSetText returns false, so the setter always returns here and the
				// not-implemented notice after it is not reached.
				if (!((SciInheritanceList) this).CanSetText(value))
					return;
				ClsLibImplState.IndicateState(ImplState.NotImplemented, ImplAction.DoNothing); 
			}
		}

		bool SciInheritanceList.CanSetText(string text) {
			return false;
		}

		#endregion SciInheritanceList Members

		#region SciContainer Members

		IEnumerable SciContainer.Objects {
			get {
				// Reports not implemented and returns the shared empty enumerable, so the
				// container looks empty whatever the list holds.
				ClsLibImplState.IndicateState(ImplState.NotImplemented, ImplAction.ReturnEmptyStubEnumerable); 
				return Elrevia.SCI.VS.StubEmptyEnumerable.GetInstance;
			}
		}

		SciObject SciContainer.Paste(SciObject obj, SciObject anchor, bool before) {
			// CanPaste returns false, so Paste always returns null at this point.
			if (!((SciContainer) this).CanPaste(obj, anchor, before))
				return null;
			ClsLibImplState.IndicateState(ImplState.NotImplemented, ImplAction.ReturnNull); 
			return null;
		}

		bool SciContainer.CanPaste(SciObject obj, SciObject anchor, bool before) {
			return false;
		}

		#endregion SciContainer Members

		#region Implementation of Jxxx interfaces

		private SciInheritanceList AsSciInheritanceList {
			get { return this; }
		}

		private SciContainer AsSciContainer {
			get { return this; }
		}

		com.elrevia.tg.sci.enums.SciInheritanceEnumeration com.elrevia.tg.sci.SciInheritanceList.inheritances() {
			return new JSciEnum.SciInheritanceEnumerationAdapter(AsSciInheritanceList.Inheritences);
		}

		string com.elrevia.tg.sci.SciInheritanceList.getText() {
			return AsSciInheritanceList.Text;
		}

		void com.elrevia.tg.sci.SciInheritanceList.setText(string text) {
			AsSciInheritanceList.Text = text;
		}

		bool com.elrevia.tg.sci.SciInheritanceList.canSetText(string text) {
			return AsSciInheritanceList.CanSetText(text);
		}

		com.elrevia.tg.sci.SciObject com.elrevia.tg.sci.SciContainer.paste(com.elrevia.tg.sci.SciObject @object, com.elrevia.tg.sci.SciObject anchor, bool before) {
			return (com.elrevia.tg.sci.SciObject) AsSciContainer.Paste((SciObject) @object, (SciObject) anchor, before);
		}

		bool com.elrevia.tg.sci.SciContainer.canPaste(com.elrevia.tg.sci.SciObject @object, com.elrevia.tg.sci.SciObject anchor, bool before) {
			return AsSciContainer.CanPaste((SciObject) @object, (SciObject) anchor, before);
		}

		com.elrevia.tg.sci.enums.SciObjectEnumeration com.elrevia.tg.sci.SciContainer.objects() {
			return new JSciEnum.SciObjectEnumerationAdapter(AsSciContainer.Objects);
		}

		#endregion Implementation of Jxxx interfaces
	}
}
