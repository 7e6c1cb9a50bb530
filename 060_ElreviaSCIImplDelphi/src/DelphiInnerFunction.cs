/*
 * Represents a procedure or function declared inside another method's body, built from its
 * MethodNode. It serves the native SciFunction, SciRoutine and SciMember members as well as their
 * com.elrevia.tg.sci counterparts. The counterparts forward through AsSciFunction and AsSciMember.
 * Return type and parameter list are built on first use and cached. The body is a new
 * MethodBodyBlock on every read, which lets position lookups and reference visits reach the nested
 * routine's own locals. CanSetReturnType and CanSetBody both answer false.
 */
using System;
using System.Collections;
using System.Text;

using Elrevia.SCI.Impl.Common;
using Elrevia.SCI.Impl.Common.Source;
using Elrevia.SCI.Impl.Delphi.DeepObjects;
using Elrevia.Delphi;

#pragma warning disable 618
namespace Elrevia.SCI.Impl.Delphi {
	/// <summary>
	/// the representation of a function nested inside a method body
	/// </summary>
	/// <seealso cref="Elrevia.SCI.SciFunction"/>
	/// <seealso cref="Elrevia.SCI.SciMember"/>
	internal class DelphiInnerFunction : DelphiLocalElement, SciFunction, SciRoutine, com.elrevia.tg.sci.SciFunction, com.elrevia.tg.sci.SciRoutine, SciMember, com.elrevia.tg.sci.SciMember {
		/// <summary>
		/// Cache for the return type, filled by TypeBuilder on the first read.
		/// </summary>
		private DelphiType cashed_type = null;
		/// <summary>
		/// Cache for the parameter list, built once from the parameter text and the helper's
		/// parameter nodes.
		/// </summary>
		private DelphiLocalParameterList parameters = null;

		internal DelphiInnerFunction (Elrevia.Delphi.Node varnode, SourceFile file, SourceObjectBase owner) : base (SciElementKind.Method, varnode, file, owner)
		{
		}


		/// <summary>
		/// The signature is the name followed by the parameter signature in parentheses; NodeUtil
		/// works out the parameter part in the containing scope.
		/// </summary>
		protected override string GetSignature ()
		{
			return GetName () + "(" + NodeUtil.parametersSignature (NewParserHelper.Convert (varnode), ContainingScope, file.project.Helper) + ")";
		}


		/// <summary>
		/// An offset inside the body span, ends included, is resolved by the body block; any other
		/// offset, such as one in the header, goes to the base lookup.
		/// </summary>
		public override SciObject ObjectAtPosition (int offset)
		{
			DeepObjects.SourceCodeBlock body = ((SciRoutine)this).Body as DeepObjects.SourceCodeBlock;
			if (body != null && ((SciObject)body).Positions.StartOffset <= offset && ((SciObject)body).Positions.EndOffset >= offset)
				return body.ObjectAtPosition (offset);
			else
				return base.ObjectAtPosition (offset);
		}


		/// <summary>
		/// References are visited in this order: return type, parameters, body, then the base
		/// element.
		/// </summary>
		protected override void Visit (SciReferenceVisitor visitor, bool inDeclarationsOnly)
		{
			// return type references
			SourceTypedef.VisitType (((SciFunction)this).ReturnType, visitor, inDeclarationsOnly);

			// parameters references
			foreach (SciParameter par in ((SciFunction)this).ParameterList.Parameters)
			{
				par.VisitReferences (visitor, inDeclarationsOnly);
			}

			// Body builds a fresh MethodBodyBlock, so each visit creates its own block.
			SciCodeBlock body = ((SciRoutine)this).Body;
			if (body != null)
			{
				body.VisitReferences (visitor);
			}

			base.Visit (visitor, inDeclarationsOnly);
		}


		#region SciFunction member

		bool SciFunction.StateCorrect {
			get { return false; }
		}


		SciType SciFunction.ReturnType
		{
			get
			{
				if (cashed_type == null)
					cashed_type = TypeBuilder.NewType (this);
				return cashed_type;
			}
			set {}
		}

		#region ParameterList

		SciParameterList SciFunction.ParameterList {
			get
			{
				// The list is built once, and later reads return the same object.
				if (parameters == null)
				{
					ArrayList ps = new ArrayList (); // <DelphiLocalParameter>
					string pl = string.Empty;

					FormalParameters fs = ((MethodNode)varnode).parms;
					// With no parameters, or with a parameter list that was not parsed, pl stays
					// empty and ps has no entries, so an empty list is cached.
					if (fs != null && fs.kind != Node.Kind.Unknown && fs.Count > 0)
					{
						// The text runs from the first parameter's start to the last parameter's
						// end. For example, parameters at offsets 10–15 and 17–25 give start 10
						// and length 15, so the substring covers both along with the separator
						// between them.
						int start = fs[0].startLoc;
						int length = fs[fs.Count - 1].endLoc - start;
						if (length > 0)
						{
							pl = ((SciObject)file).GetText ().Substring (start, length);
						}

						// Each parameter node the helper reports becomes a DelphiLocalParameter
						// owned by this function.
						foreach (Unresolved p in file.project.Helper.ChildPerformer.Parameters (NewParserHelper.Convert (varnode)))
						{
							ps.Add (new DelphiLocalParameter (p, file, this));
						}
					}

					parameters = new DelphiLocalParameterList (pl, ps);
				}
				return parameters;
			}
		}

		#endregion

		bool SciFunction.CanSetReturnType (SciType value)
		{
			return false;
		}
		#endregion

		#region IMPLEMENTATION OF SciRoutine

		/// <summary>
		/// Each read makes a new MethodBodyBlock, so the cached declared elements are not shared
		/// between reads.
		/// </summary>
		SciCodeBlock SciRoutine.Body {
			get {
				MethodNode n = (MethodNode) varnode;
				MethodBodyBlock mbb = new MethodBodyBlock (file, this, n, ContainingScope);
                return mbb;
			}
			set {}
		}
		#endregion

		bool SciRoutine.CanSetBody (SciCodeBlock block)
		{
			return false;
		}

		/// <summary>
		/// For an inner function, Definition and ContainingClass both return null.
		/// </summary>
		public SciMemberDefinition Definition
        {
			get
			{
				return null;
			}
		}

		public string Signature
        {
			get
			{
				return GetSignature();
			}
		}

		public SciClass ContainingClass
        {
			get
			{
				return null;
			}
		}





		#region IMPLEMENTATION FOR Elrevia.SCI

		/// <summary>
		/// This casts to the interface so the explicitly implemented members can be reached. The
		/// com.elrevia wrappers below all delegate through it.
		/// </summary>
		SciFunction AsSciFunction
        {
			get
			{
				return this;
			}
		}

		/// <summary>
		/// The com.elrevia getters and checks forward to the native members and cast each result to
		/// the matching com.elrevia type.
		/// </summary>
		com.elrevia.tg.sci.SciType com.elrevia.tg.sci.SciFunction.getReturnType()
        {
			return (com.elrevia.tg.sci.SciType)AsSciFunction.ReturnType;
		}

		void com.elrevia.tg.sci.SciFunction.setReturnType(com.elrevia.tg.sci.SciType type)
        {
			AsSciFunction.ReturnType = (SciType) type;
		}

		bool com.elrevia.tg.sci.SciFunction.canSetReturnType(com.elrevia.tg.sci.SciType type)
        {
			return AsSciFunction.CanSetReturnType ((SciType) type);
		}

		com.elrevia.tg.sci.SciParameterList com.elrevia.tg.sci.SciFunction.getParameterList()
        {
			return (com.elrevia.tg.sci.SciParameterList) AsSciFunction.ParameterList;
		}

		com.elrevia.tg.sci.SciThrowList com.elrevia.tg.sci.SciFunction.getThrowList()
        {
			throw new Exception("The method or operation is not implemented.");
		}

		void com.elrevia.tg.sci.SciFunction.startMultiChange()
        {
			throw new Exception("The method or operation is not implemented.");
		}

		void com.elrevia.tg.sci.SciFunction.finishMultiChange()
        {
			throw new Exception("The method or operation is not implemented.");
		}

		bool com.elrevia.tg.sci.SciFunction.isMultiChangeStarted()
        {
			throw new Exception("The method or operation is not implemented.");
		}

		bool com.elrevia.tg.sci.SciFunction.isStateCorrect()
        {
			return AsSciFunction.StateCorrect;
		}

		com.elrevia.tg.sci.SciCodeBlock com.elrevia.tg.sci.SciRoutine.getBody()
        {
			return (com.elrevia.tg.sci.SciCodeBlock) ((SciRoutine) AsSciFunction).Body;
		}

		void com.elrevia.tg.sci.SciRoutine.setBody(com.elrevia.tg.sci.SciCodeBlock body)
        {
			((SciRoutine)AsSciFunction).Body = (SciCodeBlock) body;
		}

		bool com.elrevia.tg.sci.SciRoutine.canSetBody(com.elrevia.tg.sci.SciCodeBlock body)
        {
			return ((SciRoutine) AsSciFunction).CanSetBody ((SciCodeBlock) body);
		}

		/// <summary>
		/// Plays the same role as AsSciFunction, for the SciMember members.
		/// </summary>
		SciMember AsSciMember {
			get { return this; }
		}

		string com.elrevia.tg.sci.SciMember.getSignature()
        {
			return AsSciMember.Signature;
		}

		com.elrevia.tg.sci.SciMemberDefinition com.elrevia.tg.sci.SciMember.getDefinition()
        {
			return (com.elrevia.tg.sci.SciMemberDefinition) AsSciMember.Definition;
		}

		com.elrevia.tg.sci.SciClass com.elrevia.tg.sci.SciMember.getContainingClass()
        {
			return (com.elrevia.tg.sci.SciClass) AsSciMember.ContainingClass;
		}


		#endregion
	}
}
