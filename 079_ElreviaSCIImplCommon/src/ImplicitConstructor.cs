/*
 * Models a constructor that a class has without declaring one, as a read-only member built
 * entirely from the owning class given to the constructor. Its name, language, project, file and
 * scope come from that class, its signature is the class name followed by "()", and its parameter
 * list is always empty. Most members exist twice: the com.elrevia.tg.sci versions cast arguments
 * and results and forward to the .NET versions through private AsX properties. A nested
 * ConstructorTypeImpl serves as the return type and points back at the owning class. Equals and
 * GetHashCode compare by qualified name, so instances created separately for one class are equal.
 */
using System;
using System.Collections;
using Elrevia.SCI.Impl;
using Elrevia.SCI.Impl.Common.Source;
using com.elrevia.tg.sci;
using com.elrevia.tg.sci.enums;
using com.elrevia.tg.sci.visitor;
using JSciEnum = Elrevia.SCI.Impl.JSciEnum;

namespace Elrevia.SCI.Impl.Common
{
	public class ImplicitConstructor : SciMethod, SciObject, com.elrevia.tg.sci.SciOperation
	{
		/// <summary>
		/// The class this constructor belongs to; most members below dereference it, so it must be
		/// non-null before they are used.
		/// </summary>
		protected SciClass owner;
		public ImplicitConstructor (SciClass owner_)
		{
			owner = owner_;
		}

// A constructor is no template.
		int com.elrevia.tg.sci.SciTemplate.getTemplateKind() { return (int)SciTemplateKind.REGULAR; }

		/// <summary>
		/// There are no template parameters or constraints, so both lists come back as null rather
		/// than as empty objects.
		/// </summary>
		com.elrevia.tg.sci.SciTemplateParameterList com.elrevia.tg.sci.SciTemplate.getTemplateParameterList() { return null; }

		com.elrevia.tg.sci.SciTemplateConstraintsList com.elrevia.tg.sci.SciTemplate.getConstraintsList() { return null; }

#region SciObject implementation
		string SciObject.Language {
			get {
				// Language, project and file are delegated to the owning class; the constructor
				// keeps no location data of its own.
				return owner.Language;
			}
		}
		SciProject SciObject.Project {
			get {
				return owner.Project;
			}
		}
		SciFile SciObject.ContainingFile {
			get {
				return owner.ContainingFile;
			}
		}
		SciScope SciObject.ContainingScope {
			get {
				// The owning class itself is the enclosing scope.
				return owner;
			}
		}
		SciTextPositions SciObject.Positions {
			get {
				throw new Exception ("The method or operation is not implemented.");
			}
		}
		string SciObject.GetText ()
		{
			throw new Exception ("The method or operation is not implemented.");
		}
		bool SciObject.ReadOnly {
			get {
				throw new Exception ("The method or operation is not implemented.");
			}
		}
		SciUserData SciObject.UserData {
			get {
				throw new Exception ("The method or operation is not implemented.");
			}
		}

		SciObject SciObject.Copy ()
		{
			throw new Exception ("The method or operation is not implemented.");
		}

		SciObject SciObject.Cut ()
		{
			throw new Exception ("The method or operation is not implemented.");
		}

		bool SciObject.CanCut ()
		{
			throw new Exception ("The method or operation is not implemented.");
		}

		void SciObject.Delete ()
		{
			throw new Exception ("The method or operation is not implemented.");
		}

		bool SciObject.CanDelete ()
		{
			throw new Exception ("The method or operation is not implemented.");
		}

		SciObject SciObject.Replace (SciObject newObj)
		{
			throw new Exception ("The method or operation is not implemented.");
		}

		bool SciObject.CanReplace (SciObject newObj)
		{
			throw new Exception ("The method or operation is not implemented.");
		}

#endregion

#region SciElement implementation
		bool SciElement.IsPersistent {
			get {
				return true;
			}
		}

		SciMemberDefinition SciMember.Definition {
			get {
				return null;
			}
		}

		string SciMember.Signature {
			get {
				// No parameters appear in the signature, which matches the always-empty
				// ParameterList; for an owner named Point this yields "Point()".
				return owner.Name + "()";
			}
		}

		SciClass SciMember.ContainingClass {
			get {
				return owner;
			}
		}

		SciElementKind SciElement.Kind {
			get {
				return SciElementKind.Constructor;
			}
		}

		/// <summary>
		/// MoveTo returns null and CanMoveTo returns false, so the constructor stays bound to its
		/// class and cannot be relocated.
		/// </summary>
		SciElement SciElement.MoveTo (SciContainer targetContainer, SciObject anchor, bool before)
		{
			return null;
		}

		SciTagList SciElement.TagList {
			get {
				// TagList and SciProperties each build a new object on every access rather than
				// returning a stored one.
				return new SourceTagListStub ();
			}
		}
		SciProperties SciElement.SciProperties {
			get {
				return new Property ();
			}
		}

		/// <summary>
		/// Properties of this constructor: Has returns true only for
		/// SciPropertyHasExplicitConstructor and false for every other property, while the
		/// remaining behaviour comes from SourcePropertiesEmpty.
		/// </summary>
		private class Property : SourcePropertiesEmpty
		{
			override protected bool Has (SciProperty property)
			{
				return property == SciProperty.SciPropertyHasExplicitConstructor;
			}
		}

		long SciElement.TimeStamp {
			get {
				return 0;
			}
		}

		string SciElement.Name {
			get {
				// The name mirrors the owning class name. The setter ignores its value, which is
				// consistent with CanSetName returning false.
				return owner.Name;
			}
			set {
		}
		}
		bool SciElement.Deleted {
			get {
				return false;
			}
		}
		string SciElement.DeclarationText {
			get {
				return null;
			}
		}

		bool SciElement.CanMoveTo (SciContainer targetContainer, SciObject anchor, bool before)
		{
			return false;
		}

		string SciElement.QualifiedName {
			get {
				// Appends the signature to the owner's qualified name: an owner "N.Point" named
				// "Point" gives "N.Point.Point()", the same string that GetQN builds for equality.
				return owner.QualifiedName + "." + owner.Name + "()";
			}
		}

		bool SciElement.CanSetName (string name)
		{
			return false;
		}

		/// <summary>
		/// All three VisitReferences overloads have empty bodies, so a visitor passed in receives
		/// no callbacks.
		/// </summary>
		void SciElement.VisitReferences (SciReferenceVisitor visitor, bool inDelarationsOnly)
		{
		}

		void SciElement.VisitReferences (SciReferenceVisitor visitor, SciElement referencedElement)
		{
		}

		void SciElement.VisitReferences (SciReferenceVisitor visitor)
		{
		}

#endregion

#region SciFunction implementation
		bool SciFunction.StateCorrect {
			get {
				return true;
			}
		}

		SciType SciFunction.ReturnType {
			get {
				// The return type is a new ConstructorTypeImpl that refers back to the owning
				// class. CanSetReturnType is false, and the setter drops its value.
				return new ConstructorTypeImpl (this);
			}
			set {
		}
		}

		/// <summary>
		/// A parameter list that is always empty: it has no text and no parameters, and nothing can
		/// be pasted into it. It implements both interface families so it can be returned to either
		/// side.
		/// </summary>
		private class ParameterListImpl : SciParameterList, SciContainer, com.elrevia.tg.sci.SciParameterList, com.elrevia.tg.sci.SciContainer
		{
			string SciParameterList.Text {
				get {
					return null;
				}
				set {
			}
			}
			bool SciParameterList.CanSetText (string text)
			{
				return false;
			}
			IEnumerable SciParameterList.Parameters {
				get {
					return Elrevia.SCI.VS.StubEmptyEnumerable.GetInstance;
				}
			}
			bool SciContainer.CanPaste (SciObject obj, SciObject anchor, bool before)
			{
				return false;
			}
			SciObject SciContainer.Paste (SciObject obj, SciObject anchor, bool before)
			{
				return null;
			}
			IEnumerable SciContainer.Objects {
				get {
					return Elrevia.SCI.VS.StubEmptyEnumerable.GetInstance;
				}
			}

			/// <summary>
			/// Explicit interface members can only be called through an interface reference; these
			/// self-returning properties give the COM wrappers below that reference.
			/// </summary>
			private SciContainer AsSciContainer {
				get {
					return this;
				}
			}

			private SciParameterList AsSciParameterList {
				get {
					return this;
				}
			}

#region com interface implementation
			SciParameterEnumeration com.elrevia.tg.sci.SciParameterList.parameters ()
			{
				// Wraps the .NET enumerable in an adapter, so COM callers get a
				// SciParameterEnumeration over the same empty sequence.
				return new JSciEnum.SciParameterEnumerationAdapter (AsSciParameterList.Parameters);
			}
			string com.elrevia.tg.sci.SciParameterList.getText ()
			{
				return AsSciParameterList.Text;
			}
			void com.elrevia.tg.sci.SciParameterList.setText (string text)
			{
				AsSciParameterList.Text = text;
			}
			bool com.elrevia.tg.sci.SciParameterList.canSetText (string text)
			{
				return AsSciParameterList.CanSetText (text);
			}
			com.elrevia.tg.sci.SciObject com.elrevia.tg.sci.SciContainer.paste (
				com.elrevia.tg.sci.SciObject object1, com.elrevia.tg.sci.SciObject anchor, bool before)
			{
				// COM objects passed in must also implement the .NET SciObject, or the casts throw
				// InvalidCastException.
				return (com.elrevia.tg.sci.SciObject)AsSciContainer.Paste ((SciObject)object1, (SciObject)anchor, before);
			}
			bool com.elrevia.tg.sci.SciContainer.canPaste (
				com.elrevia.tg.sci.SciObject object1, com.elrevia.tg.sci.SciObject anchor, bool before)
			{
				return AsSciContainer.CanPaste ((SciObject)object1, (SciObject)anchor, before);
			}
			SciObjectEnumeration com.elrevia.tg.sci.SciContainer.objects ()
			{
				return new JSciEnum.SciObjectEnumerationAdapter (AsSciContainer.Objects);
			}

#endregion
		}

		SciParameterList SciFunction.ParameterList {
			get {
				// A new, empty list is built on every access; nothing is cached.
				return new ParameterListImpl ();
			}
		}

		bool SciFunction.CanSetReturnType (SciType value)
		{
			return false;
		}

#endregion

#region SciRoutine implementation
		SciCodeBlock SciRoutine.Body {
			get {
				// There is no body: Body is null, CanSetBody is false, and the setter ignores its
				// argument.
				return null;
			}
			set {
		}
		}

		bool SciRoutine.CanSetBody (SciCodeBlock block)
		{
			return false;
		}

#endregion

#region non-interface implementation code
		/// <summary>
		/// The constructor's return type, acting as a reference to the class being constructed.
		/// Type queries treat it as a plain type that is neither void nor array, and
		/// ReferencedElement yields the owning class.
		/// </summary>
		class ConstructorTypeImpl : SciType, SciReference, com.elrevia.tg.sci.SciType, com.elrevia.tg.sci.SciReference
		{
			private ImplicitConstructor owner;
			public ConstructorTypeImpl (ImplicitConstructor owner_)
			{
				owner = owner_;
			}
			string SciObject.Language {
				get {
					// Location data is read through the constructor's own SciObject view, which in
					// turn reads from the owning class.
					return owner.AsSciObject.Language;
				}
			}
			SciProject SciObject.Project {
				get {
					return owner.AsSciObject.Project;
				}
			}
			SciFile SciObject.ContainingFile {
				get {
					return owner.AsSciObject.ContainingFile;
				}
			}
			SciScope SciObject.ContainingScope {
				get {
					throw new Exception ("The method or operation is not implemented.");
				}
			}
			SciTextPositions SciObject.Positions {
				get {
					throw new Exception ("The method or operation is not implemented.");
				}
			}
			string SciObject.GetText ()
			{
				// Returns an empty string rather than null, so callers can use the result without
				// a null check.
				return string.Empty;
			}
			bool SciObject.ReadOnly {
				get {
					throw new Exception ("The method or operation is not implemented.");
				}
			}
			SciUserData SciObject.UserData {
				get {
					throw new Exception ("The method or operation is not implemented.");
				}
			}

			SciObject SciObject.Copy ()
			{
				throw new Exception ("The method or operation is not implemented.");
			}

			SciObject SciObject.Cut ()
			{
				throw new Exception ("The method or operation is not implemented.");
			}

			bool SciObject.CanCut ()
			{
				throw new Exception ("The method or operation is not implemented.");
			}

			void SciObject.Delete ()
			{
				throw new Exception ("The method or operation is not implemented.");
			}

			bool SciObject.CanDelete ()
			{
				throw new Exception ("The method or operation is not implemented.");
			}

			SciObject SciObject.Replace (SciObject newObj)
			{
				throw new Exception ("The method or operation is not implemented.");
			}

			bool SciObject.CanReplace (SciObject newObj)
			{
				throw new Exception ("The method or operation is not implemented.");
			}

			bool SciType.isNull ()
			{
				return false;
			}
			/// <summary>
			/// CanonicalText forwards to GetCanonicalText, so both spellings give the same result.
			/// </summary>
			string SciType.CanonicalText => ((SciType)this).GetCanonicalText();
			string SciType.GetCanonicalText ()
			{
				// owner.owner reaches the class being constructed. The cast requires that class to
				// be a SourceClass, otherwise InvalidCastException is thrown.
				return ((SourceClass)owner.owner).GetQualifiedName ();
			}

			bool SciType.isArray ()
			{
				return false;
			}

			bool SciType.isVoid ()
			{
				return false;
			}

			void SciType.SetText (string text)
			{
			}

			bool SciType.CanSetText (string text)
			{
				return false;
			}

			SciType SciType.BaseType {
				get {
					return null;
				}
			}

			/// <summary>
			/// isArray always returns false, so Kind is always Normal and ArrayRank is always 0.
			/// </summary>
			SciTypeKind SciType.Kind {
				get {
					if (AsSciType.isArray ()) {
						return SciTypeKind.Array;
					} else {
						return SciTypeKind.Normal;
					}
				}
			}

			int SciType.ArrayRank {
				get {
					if (AsSciType.isArray ()) {
						return 1;
					} else {
						return 0;
					}
				}
			}

			SciObject SciReference.Owner {
				get {
					// Owner is the constructor, while ReferencedElement below is the class it
					// belongs to.
					return owner;
				}
			}

			SciElement SciReference.ReferencedElement {
				get {
					return owner.owner;
				}
				set {
			}
			}
			bool SciReference.CanSetReferencedElement (SciElement element)
			{
				return false;
			}
			string SciReference.ReferenceText {
				get {
					return null;
				}
				set {
			}
			}
			bool SciReference.CanSetReferenceText (string text)
			{
				return false;
			}

#region com convenience functions
			private SciType AsSciType {
				get {
					return this;
				}
			}

			private SciReference AsSciReference {
				get {
					return this;
				}
			}

			private SciObject AsSciObject {
				get {
					return this;
				}
			}

#endregion

#region com.elrevia.tg.sci interface implementation
			bool com.elrevia.tg.sci.SciObject.isReadOnly ()
			{
				return AsSciObject.ReadOnly;
			}

			com.elrevia.tg.sci.SciProject com.elrevia.tg.sci.SciObject.getProject ()
			{
				return (com.elrevia.tg.sci.SciProject)AsSciObject.Project;
			}

			com.elrevia.tg.sci.SciFile com.elrevia.tg.sci.SciObject.getContainingFile ()
			{
				return (com.elrevia.tg.sci.SciFile)AsSciObject.ContainingFile;
			}

			object com.elrevia.tg.sci.SciObject.getUserProperty (object key)
			{
				return AsSciObject.UserData[key];
			}

			com.elrevia.tg.sci.SciObject com.elrevia.tg.sci.SciObject.replace (com.elrevia.tg.sci.SciObject
				newObject)
			{
				return (com.elrevia.tg.sci.SciObject)AsSciObject.Replace ((SciObject)newObject);
			}

			com.elrevia.tg.sci.SciScope com.elrevia.tg.sci.SciObject.getContainingScope ()
			{
				return (com.elrevia.tg.sci.SciScope)AsSciObject.ContainingScope;
			}

			bool com.elrevia.tg.sci.SciObject.canDelete ()
			{
				return AsSciObject.CanDelete ();
			}

			void com.elrevia.tg.sci.SciObject.delete ()
			{
				AsSciObject.Delete ();
			}

			void com.elrevia.tg.sci.SciObject.setUserProperty (object key, object value)
			{
				AsSciObject.UserData[key] = value;
			}

			bool com.elrevia.tg.sci.SciObject.canReplace (com.elrevia.tg.sci.SciObject newObject)
			{
				return AsSciObject.CanReplace ((SciObject)newObject);
			}

			com.elrevia.tg.sci.SciObject com.elrevia.tg.sci.SciObject.copy ()
			{
				return (com.elrevia.tg.sci.SciObject)AsSciObject.Copy ();
			}

			bool com.elrevia.tg.sci.SciObject.canCut ()
			{
				return AsSciObject.CanCut ();
			}

			com.elrevia.tg.sci.SciTextPositions com.elrevia.tg.sci.SciObject.getPositions ()
			{
				return new JTextPositions (AsSciObject.Positions);
			}

			com.elrevia.tg.sci.SciObject com.elrevia.tg.sci.SciObject.cut ()
			{
				return (com.elrevia.tg.sci.SciObject)AsSciObject.Cut ();
			}

			string com.elrevia.tg.sci.SciObject.getText ()
			{
				return AsSciObject.GetText ();
			}

			string com.elrevia.tg.sci.SciObject.getLanguage ()
			{
				return AsSciObject.Language;
			}

			string com.elrevia.tg.sci.SciType.getCanonicalText ()
			{
				return AsSciType.GetCanonicalText ();
			}

			void com.elrevia.tg.sci.SciType.setText (string text)
			{
				AsSciType.SetText (text);
			}

			bool com.elrevia.tg.sci.SciType.canSetText (string text)
			{
				return AsSciType.CanSetText (text);
			}

			bool com.elrevia.tg.sci.SciType.isVoid ()
			{
				return AsSciType.isVoid ();
			}

			bool com.elrevia.tg.sci.SciType.isArray ()
			{
				return AsSciType.isArray ();
			}

			bool com.elrevia.tg.sci.SciType.isNull ()
			{
				return AsSciType.isNull ();
			}

			/// <summary>
			/// The COM side uses integer codes, so the enum is cast to int here.
			/// </summary>
			int com.elrevia.tg.sci.SciType.getTypeKind ()
			{
				return (int)AsSciType.Kind;
			}

			int com.elrevia.tg.sci.SciType.getArrayRank ()
			{
				return AsSciType.ArrayRank;
			}

			com.elrevia.tg.sci.SciType com.elrevia.tg.sci.SciType.getBaseType ()
			{
				return (com.elrevia.tg.sci.SciType)AsSciType.BaseType;
			}

			com.elrevia.tg.sci.SciElement com.elrevia.tg.sci.SciReference.getReferencedElement ()
			{
				return (com.elrevia.tg.sci.SciElement)AsSciReference.ReferencedElement;
			}

			void com.elrevia.tg.sci.SciReference.setReferencedElement (com.elrevia.tg.sci.SciElement element)
			{
				AsSciReference.ReferencedElement = (SciElement)element;
			}

			bool com.elrevia.tg.sci.SciReference.canSetReferencedElement (com.elrevia.tg.sci.SciElement element)
			{
				return AsSciReference.CanSetReferencedElement ((SciElement)element);
			}

			string com.elrevia.tg.sci.SciReference.getReferenceText ()
			{
				return AsSciReference.ReferenceText;
			}

			void com.elrevia.tg.sci.SciReference.setReferenceText (string text)
			{
				AsSciReference.ReferenceText = text;
			}

			bool com.elrevia.tg.sci.SciReference.canSetReferenceText (string text)
			{
				return AsSciReference.CanSetReferenceText (text);
			}

			com.elrevia.tg.sci.SciObject com.elrevia.tg.sci.SciReference.getOwner ()
			{
				return (com.elrevia.tg.sci.SciObject)AsSciReference.Owner;
			}

#endregion

			/// <summary>
			/// These are public methods rather than explicit implementations; both return false.
			/// </summary>
			public bool isConst ()
			{
				return false;
			}
			public bool isVolatile ()
			{
				return false;
			}
		}
		/// <summary>
		/// Uses the same self-cast pattern as the nested classes, letting the COM section below
		/// reach the explicit SciElement and SciFunction members.
		/// </summary>
		private SciElement AsSciElement {
			get {
				return this;
			}
		}
		private SciFunction AsSciFunction {
			get {
				return this;
			}
		}
#endregion

#region com.elrevia.tg.sci interface implementation
#region SciOperation implementation
		/// <summary>
		/// Each COM SciObject method casts its arguments to the .NET types, forwards through
		/// AsSciObject to the explicit implementation above, and casts the result back.
		/// </summary>
		bool com.elrevia.tg.sci.SciObject.isReadOnly ()
		{
			return AsSciObject.ReadOnly;
		}

		com.elrevia.tg.sci.SciProject com.elrevia.tg.sci.SciObject.getProject ()
		{
			return (com.elrevia.tg.sci.SciProject)AsSciObject.Project;
		}

		com.elrevia.tg.sci.SciFile com.elrevia.tg.sci.SciObject.getContainingFile ()
		{
			return (com.elrevia.tg.sci.SciFile)AsSciObject.ContainingFile;
		}

		object com.elrevia.tg.sci.SciObject.getUserProperty (object key)
		{
			return AsSciObject.UserData[key];
		}

		com.elrevia.tg.sci.SciObject com.elrevia.tg.sci.SciObject.replace (com.elrevia.tg.sci.SciObject
			newObject)
		{
			return (com.elrevia.tg.sci.SciObject)AsSciObject.Replace ((SciObject)newObject);
		}

		com.elrevia.tg.sci.SciScope com.elrevia.tg.sci.SciObject.getContainingScope ()
		{
			return (com.elrevia.tg.sci.SciScope)AsSciObject.ContainingScope;
		}

		bool com.elrevia.tg.sci.SciObject.canDelete ()
		{
			return AsSciObject.CanDelete ();
		}

		void com.elrevia.tg.sci.SciObject.delete ()
		{
			AsSciObject.Delete ();
		}

		void com.elrevia.tg.sci.SciObject.setUserProperty (object key, object value)
		{
			AsSciObject.UserData[key] = value;
		}

		bool com.elrevia.tg.sci.SciObject.canReplace (com.elrevia.tg.sci.SciObject newObject)
		{
			return AsSciObject.CanReplace ((SciObject)newObject);
		}

		com.elrevia.tg.sci.SciObject com.elrevia.tg.sci.SciObject.copy ()
		{
			return (com.elrevia.tg.sci.SciObject)AsSciObject.Copy ();
		}

		bool com.elrevia.tg.sci.SciObject.canCut ()
		{
			return AsSciObject.CanCut ();
		}

		com.elrevia.tg.sci.SciTextPositions com.elrevia.tg.sci.SciObject.getPositions ()
		{
			return new JTextPositions (AsSciObject.Positions);
		}

		com.elrevia.tg.sci.SciObject com.elrevia.tg.sci.SciObject.cut ()
		{
			return (com.elrevia.tg.sci.SciObject)AsSciObject.Cut ();
		}

		string com.elrevia.tg.sci.SciObject.getText ()
		{
			return AsSciObject.GetText ();
		}

		string com.elrevia.tg.sci.SciObject.getLanguage ()
		{
			return AsSciObject.Language;
		}

#endregion
#region SciElement implementation
		bool com.elrevia.tg.sci.SciElement.isDeleted ()
		{
			return AsSciElement.Deleted;
		}
		void com.elrevia.tg.sci.SciElement.setProperty (int property, bool value)
		{
			// Property codes arrive from COM as int and are cast to SciProperty before indexing.
			AsSciElement.SciProperties[(SciProperty)property] = value;
		}
		string com.elrevia.tg.sci.SciElement.getName ()
		{
			return AsSciElement.Name;
		}
		long com.elrevia.tg.sci.SciElement.getTimeStamp ()
		{
			return AsSciElement.TimeStamp;
		}
		bool com.elrevia.tg.sci.SciElement.isPropertyWritable (int property)
		{
			// If the properties object is null, this returns false instead of calling Writable.
			return AsSciElement.SciProperties != null && AsSciElement.SciProperties.Writable ((SciProperty)property);
		}
		bool com.elrevia.tg.sci.SciElement.hasProperty (int property)
		{
			return AsSciElement.SciProperties != null && AsSciElement.SciProperties[(SciProperty)property];
		}
		void com.elrevia.tg.sci.SciElement.setName (string name)
		{
			AsSciElement.Name = name;
		}
		bool com.elrevia.tg.sci.SciElement.canSetName (string name)
		{
			return AsSciElement.CanSetName (name);
		}
		bool com.elrevia.tg.sci.SciElement.isPropertyReadable (int property)
		{
			return AsSciElement.SciProperties.Readable ((SciProperty)property);
		}
		int com.elrevia.tg.sci.SciElement.getKind ()
		{
			return (int)AsSciElement.Kind;
		}
		com.elrevia.tg.sci.SciTagList com.elrevia.tg.sci.SciElement.getTagList ()
		{
			return (com.elrevia.tg.sci.SciTagList)AsSciElement.TagList;
		}
		string com.elrevia.tg.sci.SciElement.getQualifiedName ()
		{
			return AsSciElement.QualifiedName;
		}
		string com.elrevia.tg.sci.SciElement.getDeclarationText ()
		{
			return AsSciElement.DeclarationText;
		}
		bool com.elrevia.tg.sci.SciElement.canSetProperty (int property, bool value)
		{
			return AsSciElement.SciProperties.CanSet ((SciProperty)property, value);
		}
		void com.elrevia.tg.sci.SciElement.visitReferences (com.elrevia.tg.sci.visitor.SciReferenceVisitor
			visitor, bool inDeclarationsOnly)
		{
			// The COM visitor is wrapped in a ReferenceVisitorProxy so it can be passed to the
			// .NET overload, which does nothing with it.
			var vp = new ReferenceVisitorProxy (visitor);
			AsSciElement.VisitReferences (vp.ReferenceVisitor, inDeclarationsOnly);
		}

		void com.elrevia.tg.sci.SciElement.visitReferences (com.elrevia.tg.sci.visitor.SciReferenceVisitor
			visitor, com.elrevia.tg.sci.SciElement referencedElement)
		{
			var vp = new ReferenceVisitorProxy (visitor);
			AsSciElement.VisitReferences (vp.ReferenceVisitor, (SciElement)referencedElement);
		}

		void com.elrevia.tg.sci.SciElement.visitReferences (com.elrevia.tg.sci.visitor.SciReferenceVisitor
			visitor)
		{
			var vp = new ReferenceVisitorProxy (visitor);
			AsSciElement.VisitReferences (vp.ReferenceVisitor);
		}

		/// <summary>
		/// This constructor has no modifiers and cannot be renamed, and accept returns null without
		/// calling the visitor.
		/// </summary>
		int[] com.elrevia.tg.sci.SciElement.getModifiers (bool declaredOnly)
		{
			return null;
		}

		bool com.elrevia.tg.sci.SciElement.canChangeName ()
		{
			return false;
		}

		object com.elrevia.tg.sci.SciElement.accept (com.elrevia.tg.sci.visitor.SciElementVisitor visitor)
		{
			return null;
		}

		bool com.elrevia.tg.sci.SciElement.isPersistent ()
		{
			return false;
		}

#endregion
#region SciMember implementation

		string com.elrevia.tg.sci.SciMember.getSignature ()
		{
			return AsSciMember.Signature;
		}
		com.elrevia.tg.sci.SciMemberDefinition com.elrevia.tg.sci.SciMember.getDefinition ()
		{
			return (com.elrevia.tg.sci.SciMemberDefinition)AsSciMember.Definition;
		}

		com.elrevia.tg.sci.SciClass com.elrevia.tg.sci.SciMember.getContainingClass ()
		{
			return (com.elrevia.tg.sci.SciClass)AsSciMember.ContainingClass;
		}
#endregion
#region SciFunction implementation
		com.elrevia.tg.sci.SciType com.elrevia.tg.sci.SciFunction.getReturnType ()
		{
			return (com.elrevia.tg.sci.SciType)AsSciFunction.ReturnType;
		}

		void com.elrevia.tg.sci.SciFunction.setReturnType (com.elrevia.tg.sci.SciType type)
		{
			AsSciFunction.ReturnType = (SciType)type;
		}

		bool com.elrevia.tg.sci.SciFunction.canSetReturnType (com.elrevia.tg.sci.SciType type)
		{
			return AsSciFunction.CanSetReturnType ((SciType)type);
		}

		com.elrevia.tg.sci.SciParameterList com.elrevia.tg.sci.SciFunction.getParameterList ()
		{
			return (com.elrevia.tg.sci.SciParameterList)AsSciFunction.ParameterList;
		}

		com.elrevia.tg.sci.SciThrowList com.elrevia.tg.sci.SciFunction.getThrowList ()
		{
			return null;
		}

		/// <summary>
		/// Multi-change bracketing does nothing here, and isMultiChangeStarted always returns
		/// false.
		/// </summary>
		void com.elrevia.tg.sci.SciFunction.startMultiChange ()
		{
		}

		void com.elrevia.tg.sci.SciFunction.finishMultiChange ()
		{
		}

		bool com.elrevia.tg.sci.SciFunction.isMultiChangeStarted ()
		{
			return false;
		}

		bool com.elrevia.tg.sci.SciFunction.isStateCorrect ()
		{
			return AsSciFunction.StateCorrect;
		}
#endregion
#region SciRoutine implementation
		com.elrevia.tg.sci.SciCodeBlock com.elrevia.tg.sci.SciRoutine.getBody ()
		{
			// AsSciFunction is cast to SciRoutine, which this class also implements, so the cast
			// always succeeds.
			return (com.elrevia.tg.sci.SciCodeBlock)((SciRoutine)AsSciFunction).Body;
		}

		void com.elrevia.tg.sci.SciRoutine.setBody (com.elrevia.tg.sci.SciCodeBlock body)
		{
			((SciRoutine)AsSciFunction).Body = (SciCodeBlock)body;
		}

		bool com.elrevia.tg.sci.SciRoutine.canSetBody (com.elrevia.tg.sci.SciCodeBlock body)
		{
			return ((SciRoutine)AsSciFunction).CanSetBody ((SciCodeBlock)body);
		}
#endregion
#endregion

#region com convenience functions
		private SciMember AsSciMember {
			get {
				return this;
			}
		}
		private SciObject AsSciObject {
			get {
				return this;
			}
		}
#endregion
#region object implementation
		public override bool Equals (object obj)
		{
			// `as` also matches TemplateImplicitConstructor, so a template constructor and a plain
			// constructor with the same qualified name compare equal.
			ImplicitConstructor other = obj as ImplicitConstructor;
			if (other == null) {
				return false;
			}
			return other.GetQN ().Equals (GetQN ());
		}
		public override int GetHashCode ()
		{
			// The hash comes from the same string Equals compares, which keeps the two consistent
			// for hash-based collections.
			return GetQN ().GetHashCode ();
		}
#endregion

		private string GetQN ()
		{
			// Joins the owner's qualified name and the signature: "N.Point" + "." + "Point()"
			// gives "N.Point.Point()".
			return owner.QualifiedName + "." + AsSciMember.Signature;
		}
	}
}
