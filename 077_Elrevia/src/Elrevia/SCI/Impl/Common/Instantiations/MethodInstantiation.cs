/*
 * Presents one template method under a specific instantiation as a method element in two shapes:
 * the .NET-style Sci interfaces and the Java-style com.elrevia.tg.sci interfaces. Signature and
 * owning class come straight from the template method, the return type is rebuilt on each read
 * through InstantiationType.Create, and parameters are wrapped one-to-one in
 * InstantiationChildParameter objects cached per template parameter. Each Java-style method
 * forwards to the matching .NET-style member through an interface-typed view of this and casts the
 * result back, so both views give the same answers. The nested ParameterList exposes the cached
 * parameters both as a parameter list and as a container.
 */
using System;
using System.Collections.Generic;

namespace Elrevia.SCI.Impl.Common.Instantiations
{
	public class MethodInstantiation : Instantiation, SciMethod, com.elrevia.tg.sci.SciFunction, com.elrevia.tg.sci.SciMember, com.elrevia.tg.sci.SciRoutine
	{
		/// <summary>
		/// Cache from each template parameter to its wrapper, filled on demand by GetParameters. It
		/// keeps wrapper identity stable, so two enumerations of the parameter list yield the same
		/// objects for the same template parameter, even through different ParameterList objects.
		/// Entries are never removed.
		/// </summary>
		private Dictionary<SciParameter, SciParameter> parameters = new Dictionary<SciParameter, SciParameter>();

		/// <summary>
		/// The template must also be an Elrevia.SCI.SciTemplate, because it is cast to that type
		/// when the base constructor arguments are evaluated; params_ is passed to the base
		/// unchanged.
		/// </summary>
		public MethodInstantiation(SciMethod template, System.Collections.IEnumerable params_) :
			base((Elrevia.SCI.SciTemplate)template, params_)
		{
		}
		
		/// <summary>
		/// Reads the template kept by the base class back as a SciMethod; the constructor only
		/// accepts a SciMethod.
		/// </summary>
		private SciMethod Template { get { return (SciMethod)template; } }
		
		/// <summary>
		/// The signature is the template's own, not rewritten for this instantiation's parameters.
		/// </summary>
		protected override string GetSignature()
		{
			return Template.Signature;
		}
		
		protected override SciElement Owner
		{
			get
			{
				return Template.ContainingClass;
			}
		}

		internal System.Collections.IEnumerable GetParameters() {
			// A parameter seen before returns its cached wrapper; a new one gets an
			// InstantiationChildParameter tied to this instantiation, stored before it is
			// returned. For a template with parameters (a, b), the first pass creates and caches
			// two wrappers and any later pass returns those same two.
			return AlgUtil.Map(((SciFunction)Template).ParameterList.Parameters, delegate(object o) {
				SciParameter p = (SciParameter)o;
				SciParameter instP = null;
				if (parameters.TryGetValue(p, out instP)) {
					return instP;
				}
				instP = new InstantiationChildParameter(this, p);
				parameters[p] = instP;
				return instP;
			});
		}

		SciClass SciMember.ContainingClass { get { return (SciClass)Owner; } }
		string SciMember.Signature { get { return GetSignature(); } }
		SciMemberDefinition SciMember.Definition { get { throw new Exception("The method or operation is not implemented."); } }
		com.elrevia.tg.sci.SciThrowList ThrowList { get { return null; } }
		SciType SciFunction.ReturnType {
			get {
				// Nothing is cached here: every read calls InstantiationType.Create again with
				// this instantiation and the template's return type.
				return InstantiationType.Create(this, ((SciFunction)Template).ReturnType);
			}
			set { throw new Exception("The method or operation is not implemented."); }
		}
		/// <summary>
		/// A new list object on every read, but it holds only a reference to this instantiation, so
		/// all lists share the one parameter cache.
		/// </summary>
		SciParameterList SciFunction.ParameterList { get { return new MethodInstantiation.ParameterList(this); } }
		bool SciFunction.StateCorrect { get { throw new Exception("The method or operation is not implemented."); } }
		bool SciFunction.CanSetReturnType(SciType value) { throw new Exception("The method or operation is not implemented."); }
		/// <summary>
		/// An instantiation carries no code block of its own: Body reads as null and CanSetBody
		/// always refuses.
		/// </summary>
		SciCodeBlock SciRoutine.Body {
			get { return null; }
			set { throw new Exception("The method or operation is not implemented."); }
		}
		bool SciRoutine.CanSetBody(SciCodeBlock block) { return false; }
		
		/// <summary>
		/// Explicit interface members are reachable only through an interface-typed reference, so
		/// these properties hand out this as SciFunction and SciMember for the Java-style
		/// forwarders below.
		/// </summary>
		private SciFunction AsSciFunction {
			get { return this; }
		}
		private SciMember AsSciMember {
			get { return this; }
		}

		string com.elrevia.tg.sci.SciMember.getSignature() {
			return AsSciMember.Signature;
		}
		com.elrevia.tg.sci.SciMemberDefinition com.elrevia.tg.sci.SciMember.getDefinition() {
			return (com.elrevia.tg.sci.SciMemberDefinition)AsSciMember.Definition;
		}
		com.elrevia.tg.sci.SciClass com.elrevia.tg.sci.SciMember.getContainingClass() {
			return (com.elrevia.tg.sci.SciClass)AsSciMember.ContainingClass;
		}
		com.elrevia.tg.sci.SciType com.elrevia.tg.sci.SciFunction.getReturnType() {
			return (com.elrevia.tg.sci.SciType)AsSciFunction.ReturnType;
		}
		void com.elrevia.tg.sci.SciFunction.setReturnType(com.elrevia.tg.sci.SciType type) {
			AsSciFunction.ReturnType = (SciType)type;
		}
		bool com.elrevia.tg.sci.SciFunction.canSetReturnType(com.elrevia.tg.sci.SciType type) {
			return AsSciFunction.CanSetReturnType((SciType)type);
		}
		com.elrevia.tg.sci.SciParameterList com.elrevia.tg.sci.SciFunction.getParameterList() {
			return (com.elrevia.tg.sci.SciParameterList)AsSciFunction.ParameterList;
		}
		com.elrevia.tg.sci.SciThrowList com.elrevia.tg.sci.SciFunction.getThrowList() {
			return null;
		}
		/// <summary>
		/// Multi-change batching does nothing here: start and finish are empty and
		/// isMultiChangeStarted always reports false.
		/// </summary>
		void com.elrevia.tg.sci.SciFunction.startMultiChange() {
		}
		void com.elrevia.tg.sci.SciFunction.finishMultiChange() {
		}
		bool com.elrevia.tg.sci.SciFunction.isMultiChangeStarted() {
			return false;
		}
		bool com.elrevia.tg.sci.SciFunction.isStateCorrect() {
			return AsSciFunction.StateCorrect;
		}
		com.elrevia.tg.sci.SciParameter findParameter(string qualifedName) {
			throw new NotImplementedException("new JSCI method");
		}
		
		
		com.elrevia.tg.sci.SciCodeBlock com.elrevia.tg.sci.SciRoutine.getBody() {
			return (com.elrevia.tg.sci.SciCodeBlock)((SciRoutine)AsSciFunction).Body;
		}
		void com.elrevia.tg.sci.SciRoutine.setBody(com.elrevia.tg.sci.SciCodeBlock body) {
			((SciRoutine)AsSciFunction).Body = (SciCodeBlock)body;
		}
		bool com.elrevia.tg.sci.SciRoutine.canSetBody(com.elrevia.tg.sci.SciCodeBlock body) {
			return ((SciRoutine)AsSciFunction).CanSetBody((SciCodeBlock)body);
		}

		/// <summary>
		/// Keeps no parameters of its own and asks mi on every read, so the list view and the
		/// container view enumerate the same cached wrappers.
		/// </summary>
		private class ParameterList : SciParameterList, com.elrevia.tg.sci.SciContainer, com.elrevia.tg.sci.SciParameterList
		{
			readonly MethodInstantiation mi;
			internal ParameterList(MethodInstantiation mi_)
			{
				mi = mi_;
			}

			private System.Collections.IEnumerable GetParameters() {
				return mi.GetParameters();
			}

			System.Collections.IEnumerable SciParameterList.Parameters { get { return GetParameters(); } }
			string SciParameterList.Text {
				get { throw new Exception("The method or operation is not implemented."); }
				set { throw new Exception("The method or operation is not implemented."); }
			}
			bool SciParameterList.CanSetText(string text) { return false; }
			System.Collections.IEnumerable SciContainer.Objects { get { return GetParameters(); } }
			SciObject SciContainer.Paste(SciObject obj, SciObject anchor, bool before) { throw new Exception("The method or operation is not implemented."); }
			bool SciContainer.CanPaste(SciObject obj, SciObject anchor, bool before) { return false; }

			private SciContainer AsSciContainer {
				get { return this; }
			}
			private SciParameterList AsSciParameterList {
				get { return this; }
			}
			 
			/// <summary>
			/// The adapter pulls the first parameter as soon as it is built, so the wrappers start
			/// being created before the caller reads anything.
			/// </summary>
			com.elrevia.tg.sci.enums.SciParameterEnumeration com.elrevia.tg.sci.SciParameterList.parameters() {
				return new Impl.JSciEnum.SciParameterEnumerationAdapter(AsSciParameterList.Parameters);
			}
			string com.elrevia.tg.sci.SciParameterList.getText() {
				return AsSciParameterList.Text;
			}
			void com.elrevia.tg.sci.SciParameterList.setText(string text) {
				AsSciParameterList.Text = text;
			}
			bool com.elrevia.tg.sci.SciParameterList.canSetText(string text) {
				return AsSciParameterList.CanSetText(text);
			}
			com.elrevia.tg.sci.SciObject com.elrevia.tg.sci.SciContainer.paste(com.elrevia.tg.sci.SciObject @object, com.elrevia.tg.sci.SciObject anchor, bool before) {
				return (com.elrevia.tg.sci.SciObject)AsSciContainer.Paste((SciObject)@object, (SciObject)anchor, before);
			}
			bool com.elrevia.tg.sci.SciContainer.canPaste(com.elrevia.tg.sci.SciObject @object, com.elrevia.tg.sci.SciObject anchor, bool before) {
				return AsSciContainer.CanPaste((SciObject)@object, (SciObject)anchor, before);
			}
			com.elrevia.tg.sci.enums.SciObjectEnumeration com.elrevia.tg.sci.SciContainer.objects() {
				return new Impl.JSciEnum.SciObjectEnumerationAdapter(AsSciContainer.Objects);
			}
		}
	}
}
