/*
 * Wraps Visual Studio code-model items and parsed attribute nodes as read-only SCI objects, and
 * exposes each one through two parallel interface sets: the .NET-style SciObject family and the
 * Java-style com.tormera.openapi.sci family. The Java-style members cast this to the matching .NET
 * interface, call the same member there, and cast the result back across. SourceAttribute,
 * ClsNetAttribute and ClsElementRef get language, project, file and scope from the owner object
 * passed to their constructors. The two attribute classes hand out a fresh SciExpressionListStub
 * for argument lists, and ClsNetAttribute resolves its attribute class into a ClsElementRef.
 * ClsObject is the abstract base that ties an EnvDTE CodeElement to an IDependencyProject site,
 * caches its qualified name and signature, and tracks deletion.
 */
using System;
using System.Collections;
using EnvDTE;

namespace Elrevia.SCI.VS
{
	public partial class SourceAttribute : SciClrAttribute, SciObject, com.tormera.openapi.sci.SciNetAttribute, com.tormera.openapi.sci.SciObject
	{
		/// <summary>
		/// Owner that Language, Project, ContainingFile and ContainingScope are forwarded to. If it
		/// is null, GetSourceText returns null.
		/// </summary>
		private SciObject xo;
		/// <summary>
		/// Parsed attribute node. Its start and end offsets locate the attribute within the text of
		/// the owner's file.
		/// </summary>
		private ParameterizedName xp;
		/// <summary>
		/// Per-object user data. It is created on first access through UserData and then reused.
		/// </summary>
		private ClsUserData xq;

		/// <summary>
		/// Both arguments are stored as given, with no checks. A null attribute later gives null
		/// text and positions of -1.
		/// </summary>
		internal SourceAttribute(SciObject owner, ParameterizedName attribute)
		{
			xo = owner;
			xp = attribute;
		}

		/// <summary>
		/// Exposes the ParameterizedName as a SyntaxNode so that its StartPosition and EndPosition
		/// can be read.
		/// </summary>
		SyntaxNode Node
		{
			get
			{
				return xp;
			}
		}

		/// <summary>
		/// Takes a slice of the whole file's text, reaching the file through this object's
		/// ContainingFile, which is the owner's. For a node at 10..25 this is Substring(10, 15),
		/// which is characters 10 through 24, so EndPosition is exclusive.
		/// </summary>
		string GetSourceText()
		{
			if (Node == null || (object)xo == null)
				return null;
			string text = ((SciObject)AsSciObject.ContainingFile).GetText();
			return text.Substring(Node.StartPosition, Node.EndPosition - Node.StartPosition);
		}

		#region Implementation of SciClrAttribute

		/// <summary>
		/// Always reports no target specifier. The setter discards its value, and
		/// CanSetTargetSpecifier returns false to match.
		/// </summary>
		string SciClrAttribute.TargetSpecifier
		{
			get
			{
				return null;
			}
			set
			{
			}
		}

		bool SciClrAttribute.CanSetTargetSpecifier(string value)
		{
			return false;
		}

		SciObject SciClrAttribute.Owner
		{
			get
			{
				return xo;
			}
		}

		/// <summary>
		/// No class reference is resolved for a parsed attribute. ClsNetAttribute looks one up
		/// through the project instead.
		/// </summary>
		SciReference SciClrAttribute.AttributeClassRef
		{
			get
			{
				return null;
			}
		}

		/// <summary>
		/// A new list object is returned on every call, so callers cannot rely on getting the same
		/// instance twice.
		/// </summary>
		SciExpressionList SciClrAttribute.ArgumentList
		{
			get
			{
				return new SciExpressionListStub();
			}
		}

		#endregion

		#region Implementation of SciObject

		/// <summary>
		/// Language, Project, ContainingFile and ContainingScope all come straight from the owner,
		/// so a null owner makes each of them throw.
		/// </summary>
		string SciObject.Language
		{
			get
			{
				return xo.Language;
			}
		}

		SciProject SciObject.Project
		{
			get
			{
				return xo.Project;
			}
		}

		SciFile SciObject.ContainingFile
		{
			get
			{
				return xo.ContainingFile;
			}
		}

		SciScope SciObject.ContainingScope
		{
			get
			{
				return xo.ContainingScope;
			}
		}

		string SciObject.GetText()
		{
			return GetSourceText();
		}

		/// <summary>
		/// Always read-only. To match, every edit member below refuses: Copy, Cut and Replace
		/// return null, the Can methods return false, and Delete does nothing.
		/// </summary>
		bool SciObject.ReadOnly
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Offsets come from the node when there is one, and are -1 on both ends when there is not.
		/// The local is declared without new, and both fields are assigned on every path before it
		/// is returned.
		/// </summary>
		SciTextPositions SciObject.Positions
		{
			get
			{
				SciTextPositions sciTextPositions;
				if (Node != null)
				{
					sciTextPositions.StartOffset = Node.StartPosition;
					sciTextPositions.EndOffset = Node.EndPosition;
				}
				else
				{
					sciTextPositions.StartOffset = -1;
					sciTextPositions.EndOffset = -1;
				}
				return sciTextPositions;
			}
		}

		/// <summary>
		/// Created lazily, so the Java-style getUserProperty and setUserProperty share one store
		/// with .NET callers.
		/// </summary>
		SciUserData SciObject.UserData
		{
			get
			{
				if (xq == null)
					xq = new ClsUserData();
				return xq;
			}
		}

		SciObject SciObject.Copy()
		{
			return null;
		}

		SciObject SciObject.Cut()
		{
			return null;
		}

		bool SciObject.CanCut()
		{
			return false;
		}

		void SciObject.Delete()
		{
		}

		bool SciObject.CanDelete()
		{
			return false;
		}

		SciObject SciObject.Replace(SciObject newObj)
		{
			return null;
		}

		bool SciObject.CanReplace(SciObject newObj)
		{
			return false;
		}

		/// <summary>
		/// Returns this typed as SciObject. The explicit interface members are reachable only
		/// through an interface-typed reference.
		/// </summary>
		protected SciObject AsSciObject
		{
			get
			{
				return this;
			}
		}

		#endregion

		#region implementation om.tormera.openapi.sci.SciNetAttribute

		/// <summary>
		/// Same idea as AsSciObject, but for the SciClrAttribute members.
		/// </summary>
		SciClrAttribute AsClrAttribute
		{
			get { return this; }
		}

		/// <summary>
		/// The .NET-side result is cast to the Java-style interface. A null reference passes
		/// through the cast unchanged, which is always the case here.
		/// </summary>
		com.tormera.openapi.sci.SciReference com.tormera.openapi.sci.SciNetAttribute.getAttributeClassRef()
		{
			return (com.tormera.openapi.sci.SciReference) AsClrAttribute.AttributeClassRef;
		}

		com.tormera.openapi.sci.SciExpressionList com.tormera.openapi.sci.SciNetAttribute.getArgumentList()
		{
			// This cast works because SciExpressionListStub implements both the .NET and the
			// Java-style list interfaces.
			return (com.tormera.openapi.sci.SciExpressionList) AsClrAttribute.ArgumentList;
		}

		string com.tormera.openapi.sci.SciNetAttribute.getTargetSpecifier()
		{
			return AsClrAttribute.TargetSpecifier;
		}

		bool com.tormera.openapi.sci.SciNetAttribute.canSetTargetSpecifier(string specifier)
		{
			return AsClrAttribute.CanSetTargetSpecifier(specifier);
		}

		void com.tormera.openapi.sci.SciNetAttribute.setTargetSpecifier(string specifier)
		{
			AsClrAttribute.TargetSpecifier = specifier;
		}

		#endregion

		#region implementation om.tormera.openapi.sci.SciObject

		bool com.tormera.openapi.sci.SciObject.isReadOnly()
		{
			return AsSciObject.ReadOnly;
		}

		com.tormera.openapi.sci.SciProject com.tormera.openapi.sci.SciObject.getProject()
		{
			return (com.tormera.openapi.sci.SciProject) AsSciObject.Project;
		}

		com.tormera.openapi.sci.SciFile com.tormera.openapi.sci.SciObject.getContainingFile()
		{
			return (com.tormera.openapi.sci.SciFile) AsSciObject.ContainingFile;
		}

		object com.tormera.openapi.sci.SciObject.getUserProperty(object key)
		{
			return AsSciObject.UserData[key];
		}

		com.tormera.openapi.sci.SciObject com.tormera.openapi.sci.SciObject.replace(com.tormera.openapi.sci.SciObject newObject)
		{
			// The incoming object must also implement the .NET SciObject. Otherwise the cast
			// throws InvalidCastException before Replace is reached.
			return (com.tormera.openapi.sci.SciObject) AsSciObject.Replace((SciObject)newObject);
		}

		com.tormera.openapi.sci.SciScope com.tormera.openapi.sci.SciObject.getContainingScope()
		{
			return (com.tormera.openapi.sci.SciScope) AsSciObject.ContainingScope;
		}

		bool com.tormera.openapi.sci.SciObject.canDelete()
		{
			return AsSciObject.CanDelete();
		}

		void com.tormera.openapi.sci.SciObject.delete()
		{
			AsSciObject.Delete();
		}

		void com.tormera.openapi.sci.SciObject.setUserProperty(object key, object value)
		{
			AsSciObject.UserData[key] = value;
		}

		bool com.tormera.openapi.sci.SciObject.canReplace(com.tormera.openapi.sci.SciObject newObject)
		{
			return AsSciObject.CanReplace((SciObject)newObject);
		}

		com.tormera.openapi.sci.SciObject com.tormera.openapi.sci.SciObject.copy()
		{
			return (com.tormera.openapi.sci.SciObject) AsSciObject.Copy();
		}

		bool com.tormera.openapi.sci.SciObject.canCut()
		{
			return AsSciObject.CanCut();
		}

		com.tormera.openapi.sci.SciTextPositions com.tormera.openapi.sci.SciObject.getPositions()
		{
			// The .NET position value is wrapped in a JTextPositions for the Java-style interface.
			return new JTextPositions(AsSciObject.Positions);
		}

		com.tormera.openapi.sci.SciObject com.tormera.openapi.sci.SciObject.cut()
		{
			return (com.tormera.openapi.sci.SciObject) AsSciObject.Cut();
		}

		string com.tormera.openapi.sci.SciObject.getText()
		{
			return AsSciObject.GetText();
		}

		string com.tormera.openapi.sci.SciObject.getLanguage()
		{
			return AsSciObject.Language;
		}
		#endregion
	}

	public partial class ClsNetAttribute : SciClrAttribute, SciObject, com.tormera.openapi.sci.SciNetAttribute, com.tormera.openapi.sci.SciObject
	{
		/// <summary>
		/// Owner that language, project, file and scope are forwarded to. It is also the route to
		/// the project used by AttributeClassRef.
		/// </summary>
		private SciObject xr;
		/// <summary>
		/// Visual Studio code-model attribute. Its FullName is the key used to look up the
		/// attribute's class.
		/// </summary>
		private CodeAttribute xs;
		/// <summary>
		/// Lazily created user data, as in SourceAttribute.
		/// </summary>
		private ClsUserData xt;

		public ClsNetAttribute(SciObject owner, CodeAttribute codeAttribute)
		{
			this.xr = owner;
			this.xs = codeAttribute;
		}

		/// <summary>
		/// No source text is produced, so GetText and getText both return null for this class.
		/// </summary>
		string GetSourceText()
		{
			return null;
		}

		#region Implementation of SciClrAttribute

		string SciClrAttribute.TargetSpecifier
		{
			get
			{
				return null;
			}
			set
			{
			}
		}

		bool SciClrAttribute.CanSetTargetSpecifier(string value)
		{
			return false;
		}

		SciObject SciClrAttribute.Owner
		{
			get
			{
				return xr;
			}
		}

		/// <summary>
		/// Looks up the attribute's full name among the project's known classes. A match is wrapped
		/// in a new ClsElementRef owned by this attribute, built again on every call. No match
		/// gives null, and getAttributeClassRef passes that null through.
		/// </summary>
		SciReference SciClrAttribute.AttributeClassRef
		{
			get
			{
				string fullName = this.xs.FullName;
				// Casting to SciObject reaches the explicit Project member, which returns the
				// owner's project.
				SciElement element = ((SciObject)AsClrAttribute).Project.FindKnownClass(fullName);
				
				if (element == null)
					return null;
				
				return new ClsElementRef(this, element);
			}
		}

		SciExpressionList SciClrAttribute.ArgumentList
		{
			get
			{
				return new SciExpressionListStub();
			}
		}

		#endregion

		#region Implementation of SciObject

		string SciObject.Language
		{
			get
			{
				return xr.Language;
			}
		}

		SciProject SciObject.Project
		{
			get
			{
				return xr.Project;
			}
		}

		SciFile SciObject.ContainingFile
		{
			get
			{
				return xr.ContainingFile;
			}
		}

		SciScope SciObject.ContainingScope
		{
			get
			{
				return xr.ContainingScope;
			}
		}

		string SciObject.GetText()
		{
			return GetSourceText();
		}

		bool SciObject.ReadOnly
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Returns a default-initialised value, so both offsets are zero. SourceAttribute uses -1
		/// for the same missing case.
		/// </summary>
		SciTextPositions SciObject.Positions
		{
			get
			{
				return new SciTextPositions();
			}
		}

		SciUserData SciObject.UserData
		{
			get
			{
				if (xt == null)
					xt = new ClsUserData();
				return xt;
			}
		}

		SciObject SciObject.Copy()
		{
			return null;
		}

		SciObject SciObject.Cut()
		{
			return null;
		}

		bool SciObject.CanCut()
		{
			return false;
		}

		void SciObject.Delete()
		{
		}

		bool SciObject.CanDelete()
		{
			return false;
		}

		SciObject SciObject.Replace(SciObject newObj)
		{
			return null;
		}

		bool SciObject.CanReplace(SciObject newObj)
		{
			return false;
		}

		protected SciObject AsSciObject
		{
			get
			{
				return this;
			}
		}

		#endregion

		#region implementation om.tormera.openapi.sci.SciNetAttribute

		SciClrAttribute AsClrAttribute
		{
			get { return this; }
		}

		com.tormera.openapi.sci.SciReference com.tormera.openapi.sci.SciNetAttribute.getAttributeClassRef()
		{
			return (com.tormera.openapi.sci.SciReference) this.AsClrAttribute.AttributeClassRef;
		}

		com.tormera.openapi.sci.SciExpressionList com.tormera.openapi.sci.SciNetAttribute.getArgumentList()
		{
			return (com.tormera.openapi.sci.SciExpressionList) this.AsClrAttribute.ArgumentList;
		}

		string com.tormera.openapi.sci.SciNetAttribute.getTargetSpecifier()
		{
			return this.AsClrAttribute.TargetSpecifier;
		}

		bool com.tormera.openapi.sci.SciNetAttribute.canSetTargetSpecifier(string specifier)
		{
			return this.AsClrAttribute.CanSetTargetSpecifier(specifier);
		}

		void com.tormera.openapi.sci.SciNetAttribute.setTargetSpecifier(string specifier)
		{
			this.AsClrAttribute.TargetSpecifier = specifier;
		}

		#endregion

		#region implementation om.tormera.openapi.sci.SciObject

		bool com.tormera.openapi.sci.SciObject.isReadOnly()
		{
			return AsSciObject.ReadOnly;
		}

		com.tormera.openapi.sci.SciProject com.tormera.openapi.sci.SciObject.getProject()
		{
			return (com.tormera.openapi.sci.SciProject) AsSciObject.Project;
		}

		com.tormera.openapi.sci.SciFile com.tormera.openapi.sci.SciObject.getContainingFile()
		{
			return (com.tormera.openapi.sci.SciFile) AsSciObject.ContainingFile;
		}

		object com.tormera.openapi.sci.SciObject.getUserProperty(object key)
		{
			return AsSciObject.UserData[key];
		}

		com.tormera.openapi.sci.SciObject com.tormera.openapi.sci.SciObject.replace(com.tormera.openapi.sci.SciObject newObject)
		{
			return (com.tormera.openapi.sci.SciObject) AsSciObject.Replace((SciObject)newObject);
		}

		com.tormera.openapi.sci.SciScope com.tormera.openapi.sci.SciObject.getContainingScope()
		{
			return (com.tormera.openapi.sci.SciScope) AsSciObject.ContainingScope;
		}

		bool com.tormera.openapi.sci.SciObject.canDelete()
		{
			return AsSciObject.CanDelete();
		}

		void com.tormera.openapi.sci.SciObject.delete()
		{
			AsSciObject.Delete();
		}

		void com.tormera.openapi.sci.SciObject.setUserProperty(object key, object value)
		{
			AsSciObject.UserData[key] = value;
		}

		bool com.tormera.openapi.sci.SciObject.canReplace(com.tormera.openapi.sci.SciObject newObject)
		{
			return AsSciObject.CanReplace((SciObject)newObject);
		}

		com.tormera.openapi.sci.SciObject com.tormera.openapi.sci.SciObject.copy()
		{
			return (com.tormera.openapi.sci.SciObject) AsSciObject.Copy();
		}

		bool com.tormera.openapi.sci.SciObject.canCut()
		{
			return AsSciObject.CanCut();
		}

		com.tormera.openapi.sci.SciTextPositions com.tormera.openapi.sci.SciObject.getPositions()
		{
			return new JTextPositions(AsSciObject.Positions);
		}

		com.tormera.openapi.sci.SciObject com.tormera.openapi.sci.SciObject.cut()
		{
			return (com.tormera.openapi.sci.SciObject) AsSciObject.Cut();
		}

		string com.tormera.openapi.sci.SciObject.getText()
		{
			return AsSciObject.GetText();
		}

		string com.tormera.openapi.sci.SciObject.getLanguage()
		{
			return AsSciObject.Language;
		}
		#endregion
	}
	
	/// <summary>
	/// Read-only reference to a fixed element, built by ClsNetAttribute.AttributeClassRef. The
	/// referenced element and owner are set once in the constructor, and setters ignore their
	/// values.
	/// </summary>
	public class ClsElementRef : SciReference, SciObject, com.tormera.openapi.sci.SciReference, com.tormera.openapi.sci.SciObject
	{
		/// <summary>
		/// Element returned by ReferencedElement. It is never replaced after construction.
		/// </summary>
		private SciElement xu;
		/// <summary>
		/// Owner that Language, Project, ContainingFile and ContainingScope are forwarded to. It is
		/// also returned as Owner.
		/// </summary>
		private SciObject xv;
		/// <summary>
		/// User data created on first access through UserData.
		/// </summary>
		private ClsUserData xw;

		public ClsElementRef(SciObject owner, SciElement referencedElement)
		{
			this.xv = owner;
			this.xu = referencedElement;
		}

		string GetSourceText()
		{
			return null;
		}

		#region Implementation of SciObject

		/// <summary>
		/// Each of these forwards to the owner, so the reference reports the language and location
		/// of the object that created it.
		/// </summary>
		string SciObject.Language
		{
			get
			{
				return xv.Language;
			}
		}

		SciProject SciObject.Project
		{
			get
			{
				return xv.Project;
			}
		}

		SciFile SciObject.ContainingFile
		{
			get
			{
				return xv.ContainingFile;
			}
		}

		SciScope SciObject.ContainingScope
		{
			get
			{
				return xv.ContainingScope;
			}
		}

		string SciObject.GetText()
		{
			return GetSourceText();
		}

		bool SciObject.ReadOnly
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Default value with zero offsets, because the reference has no text span of its own.
		/// </summary>
		SciTextPositions SciObject.Positions
		{
			get
			{
				return new SciTextPositions();
			}
		}

		SciUserData SciObject.UserData
		{
			get
			{
				if (xw == null)
					xw = new ClsUserData();
				return xw;
			}
		}

		SciObject SciObject.Copy()
		{
			return null;
		}

		SciObject SciObject.Cut()
		{
			return null;
		}

		bool SciObject.CanCut()
		{
			return false;
		}

		void SciObject.Delete()
		{
		}

		bool SciObject.CanDelete()
		{
			return false;
		}

		SciObject SciObject.Replace(SciObject newObj)
		{
			return null;
		}

		bool SciObject.CanReplace(SciObject newObj)
		{
			return false;
		}
		#endregion

		#region Implementation of SciReference

		/// <summary>
		/// Always returns the element given at construction. The setter discards its value, and
		/// CanSetReferencedElement returns false.
		/// </summary>
		SciElement SciReference.ReferencedElement
		{
			get
			{
				return xu;
			}
			set
			{
			}
		}

		bool SciReference.CanSetReferencedElement(SciElement element)
		{
			return false;
		}

		/// <summary>
		/// No reference text is kept. The getter returns null, and the setter does nothing.
		/// </summary>
		string SciReference.ReferenceText
		{
			get
			{
				return null;
			}
			set
			{
			}
		}

		bool SciReference.CanSetReferenceText(string text)
		{
			return false;
		}

		SciObject SciReference.Owner
		{
			get
			{
				return xv;
			}
		}

		#endregion

		protected SciObject AsSciObject
		{
			get
			{
				return this;
			}
		}

		#region implementation om.tormera.openapi.sci.SciReference

		/// <summary>
		/// Returns this typed as SciReference so the Java-style members can reach the explicit
		/// implementations.
		/// </summary>
		SciReference AsReference
		{
			get { return this; }
		}

		com.tormera.openapi.sci.SciElement com.tormera.openapi.sci.SciReference.getReferencedElement()
		{
			// The stored element must also implement the Java-style SciElement. Otherwise the cast
			// throws InvalidCastException.
			return (com.tormera.openapi.sci.SciElement) this.AsReference.ReferencedElement;
		}

		void com.tormera.openapi.sci.SciReference.setReferencedElement(com.tormera.openapi.sci.SciElement element)
		{
			// The argument is cast to the .NET SciElement and then dropped by the setter, which
			// ignores its value.
			this.AsReference.ReferencedElement = (SciElement) element;
		}

		bool com.tormera.openapi.sci.SciReference.canSetReferencedElement(com.tormera.openapi.sci.SciElement element)
		{
			return this.AsReference.CanSetReferencedElement((SciElement) element);
		}

		string com.tormera.openapi.sci.SciReference.getReferenceText()
		{
			return this.AsReference.ReferenceText;
		}

		void com.tormera.openapi.sci.SciReference.setReferenceText(string text)
		{
			this.AsReference.ReferenceText = text;
		}

		bool com.tormera.openapi.sci.SciReference.canSetReferenceText(string text)
		{
			return this.AsReference.CanSetReferenceText(text);
		}

		com.tormera.openapi.sci.SciObject com.tormera.openapi.sci.SciReference.getOwner()
		{
			return (com.tormera.openapi.sci.SciObject) this.AsReference.Owner;
		}

		#endregion

		#region implementation om.tormera.openapi.sci.SciObject

		bool com.tormera.openapi.sci.SciObject.isReadOnly()
		{
			return AsSciObject.ReadOnly;
		}

		com.tormera.openapi.sci.SciProject com.tormera.openapi.sci.SciObject.getProject()
		{
			return (com.tormera.openapi.sci.SciProject) AsSciObject.Project;
		}

		com.tormera.openapi.sci.SciFile com.tormera.openapi.sci.SciObject.getContainingFile()
		{
			return (com.tormera.openapi.sci.SciFile) AsSciObject.ContainingFile;
		}

		object com.tormera.openapi.sci.SciObject.getUserProperty(object key)
		{
			return AsSciObject.UserData[key];
		}

		com.tormera.openapi.sci.SciObject com.tormera.openapi.sci.SciObject.replace(com.tormera.openapi.sci.SciObject newObject)
		{
			return (com.tormera.openapi.sci.SciObject) AsSciObject.Replace((SciObject)newObject);
		}

		com.tormera.openapi.sci.SciScope com.tormera.openapi.sci.SciObject.getContainingScope()
		{
			return (com.tormera.openapi.sci.SciScope) AsSciObject.ContainingScope;
		}

		bool com.tormera.openapi.sci.SciObject.canDelete()
		{
			return AsSciObject.CanDelete();
		}

		void com.tormera.openapi.sci.SciObject.delete()
		{
			AsSciObject.Delete();
		}

		void com.tormera.openapi.sci.SciObject.setUserProperty(object key, object value)
		{
			AsSciObject.UserData[key] = value;
		}

		bool com.tormera.openapi.sci.SciObject.canReplace(com.tormera.openapi.sci.SciObject newObject)
		{
			return AsSciObject.CanReplace((SciObject)newObject);
		}

		com.tormera.openapi.sci.SciObject com.tormera.openapi.sci.SciObject.copy()
		{
			return (com.tormera.openapi.sci.SciObject) AsSciObject.Copy();
		}

		bool com.tormera.openapi.sci.SciObject.canCut()
		{
			return AsSciObject.CanCut();
		}

		com.tormera.openapi.sci.SciTextPositions com.tormera.openapi.sci.SciObject.getPositions()
		{
			return new JTextPositions(AsSciObject.Positions);
		}

		com.tormera.openapi.sci.SciObject com.tormera.openapi.sci.SciObject.cut()
		{
			return (com.tormera.openapi.sci.SciObject) AsSciObject.Cut();
		}

		string com.tormera.openapi.sci.SciObject.getText()
		{
			return AsSciObject.GetText();
		}

		string com.tormera.openapi.sci.SciObject.getLanguage()
		{
			return AsSciObject.Language;
		}
		#endregion
	}

	/// <summary>
	/// Expression list and container that refuses every edit. Text is null, CanSetText and CanPaste
	/// return false, and Paste returns null. Expressions and Objects return the same
	/// StubEmptyEnumerable.GetInstance object.
	/// </summary>
	public class SciExpressionListStub : SciExpressionList, SciContainer, com.tormera.openapi.sci.SciExpressionList, com.tormera.openapi.sci.SciContainer
	{

		#region SciExpressionList Implementation

		/// <summary>
		/// Hands out the shared StubEmptyEnumerable.GetInstance object, not a new collection per
		/// call.
		/// </summary>
		public IEnumerable Expressions
		{
			get
			{
				return StubEmptyEnumerable.GetInstance;
			}
		}

		#endregion

		#region SciObject Implementation

		/// <summary>
		/// The getter returns null, and the setter discards its value, matching CanSetText
		/// returning false.
		/// </summary>
		public string Text
		{
			get
			{
				return null;
			}
			set
			{
			}
		}

		public bool CanSetText(string value)
		{
			return false;
		}

		#endregion

		#region Container Implementation

		public bool CanPaste(SciObject obj, SciObject anchor, bool before)
		{
			return false;
		}

		public SciObject Paste(SciObject obj, SciObject anchor, bool before)
		{
			return null;
		}

		public IEnumerable Objects
		{
			get
			{
				return StubEmptyEnumerable.GetInstance;
			}
		}

		#endregion

		/// <summary>
		/// These members are implemented implicitly, so the two casts only select which interface
		/// the Java-style forwarders call through.
		/// </summary>
		SciExpressionList AsExpressionList
		{
			get
			{
				return this;
			}
		}

		SciContainer AsContainer
		{
			get
			{
				return this;
			}
		}
		
		#region implementation om.tormera.openapi.sci.SciExpressionList

		public bool canSetText(string text)
		{
			return this.AsExpressionList.CanSetText(text);
		}

		public void setText(string text)
		{
			this.AsExpressionList.Text = text;
		}

		public com.tormera.openapi.sci.SciObject paste(com.tormera.openapi.sci.SciObject @object, com.tormera.openapi.sci.SciObject anchor, bool before)
		{
			// Both arguments must implement the .NET SciObject, or the casts throw before Paste
			// runs. A null argument passes through the cast.
			return (com.tormera.openapi.sci.SciObject) this.AsContainer.Paste((SciObject) @object, (SciObject) anchor, @before);
		}

		/// <summary>
		/// The .NET enumerable is wrapped in an adapter that presents it as the Java-style
		/// enumeration.
		/// </summary>
		public com.tormera.openapi.sci.@enum.SciObjectEnumeration objects()
		{
			return new SciObjectEnumerationAdapter(this.AsContainer.Objects);
		}

		public com.tormera.openapi.sci.@enum.SciExpressionEnumeration expressions()
		{
			return new SciExpressionEnumerationAdapter(this.AsExpressionList.Expressions);
		}

		public string getText()
		{
			return this.AsExpressionList.Text;
		}

		public bool canPaste(com.tormera.openapi.sci.SciObject @object, com.tormera.openapi.sci.SciObject anchor, bool before)
		{
			return this.AsContainer.CanPaste((SciObject) @object, (SciObject) anchor, @before);
		}
		#endregion
		
	}
	
	public abstract class ClsObject : SciObject, com.tormera.openapi.sci.SciObject
	{
		/// <summary>
		/// Binds the site and element and computes the cached names at construction. The
		/// parameterless constructor leaves all of this null until AssociateWith is called.
		/// </summary>
		internal ClsObject(IDependencyProject clsElementSite, CodeElement codeElement)
		{
			AssociateWith(clsElementSite, codeElement);
		}

		internal ClsObject()
		{
		}

		/// <summary>
		/// Holds the reason text from the most recent failed CanPaste check. A later successful
		/// check does not clear it, so it may describe an earlier call.
		/// </summary>
		public string WhyLastCanReturnsFalse
		{
			get
			{
				return whyLastCanReturnsFalse;
			}
		}

		#region Abstract protected
		/// <summary>
		/// Removes the underlying code for a subclass. SciObject.Delete calls it before MarkDeleted
		/// clears the element.
		/// </summary>
		internal abstract void Delete();
		#endregion

		#region Protected properties, flags & methods
		protected internal bool IsDeleted
		{
			get
			{
				return isDeleted;
			}
		}

		
		/// <summary>
		/// Virtual so that subclasses can add their own cleanup. The shown base only flags the
		/// object and drops the element.
		/// </summary>
		internal virtual void MarkDeleted()
		{
			DoMarkDeleted();
		}

		/// <summary>
		/// Dropping the element makes getQualifiedName fall back to the cached name, and makes
		/// ContainingFile return null.
		/// </summary>
		protected void DoMarkDeleted()
		{
			this.isDeleted = true;
			this.codeElement = null;
		}
		#endregion

		#region Internal methods
		internal virtual bool CanDelete()
		{
			return false;
		}

		/// <summary>
		/// The order matters. UpdateQualifiedName reads codeElement through getQualifiedName and
		/// getSignature, so binding must come first. BindCodeElement keeps an element that is
		/// already bound, so a second association does not replace it. Returns this so calls can be
		/// chained.
		/// </summary>
		internal virtual ClsObject AssociateWith(IDependencyProject clsElementSite, CodeElement codeElement)
		{
			this.SetElementSite(clsElementSite);
			this.BindCodeElement(codeElement);

			UpdateQualifiedName();
			return this;
		}
		#endregion

		#region Field accessors

		internal IDependencyProject GetElementSite()
		{
			return this.elementSite;
		}

		internal void SetElementSite(IDependencyProject value)
		{
			this.elementSite = value;
		}

		internal SciObject AsObject()
		{
			return this;
		}
		
		#endregion
		
		#region Name Manipulation
		/// <summary>
		/// If no name is obtained, the caches are left as they are. When the name changes, the
		/// previous one moves to oldQualifiedName. For example, cached "A.B" and new "A.C" give old
		/// "A.B" and current "A.C", and a repeat call with "A.C" keeps old "A.B". The signature is
		/// recomputed whenever a name is obtained.
		/// </summary>
		protected internal virtual void UpdateQualifiedName()
		{
			string newQualifiedName = getQualifiedName();
			if (newQualifiedName == null)
				return;

			if (newQualifiedName != qualifiedName)
				oldQualifiedName = qualifiedName;
			qualifiedName = newQualifiedName;

			signature = getSignature();
		}

		/// <summary>
		/// If no earlier name has been recorded, this returns the current cached name.
		/// </summary>
		internal string GetPreviousQualifiedName()
		{
			if (oldQualifiedName != null)
				return oldQualifiedName;
			else
				return qualifiedName;
		}

		/// <summary>
		/// Records the live name, or the cached one if the object is unbound or deleted, as the
		/// previous name. It can store null if nothing is cached yet.
		/// </summary>
		internal void SavePreviousQualifiedName()
		{
			oldQualifiedName = getQualifiedName();
		}

		/// <summary>
		/// Tells the site to refresh under the old name only when the cached name actually changed.
		/// Equals is called on qualifiedName, so a name must be cached once UpdateQualifiedName has
		/// run.
		/// </summary>
		protected internal void RefreshQualifiedName()
		{
			string oldq = qualifiedName;
			UpdateQualifiedName();
			if (!qualifiedName.Equals(oldq))
				this.GetElementSite().Refresh(oldq);
		}

		/// <summary>
		/// Uses the live code-model name while the object is bound and not deleted, and otherwise
		/// the last cached value.
		/// </summary>
		protected internal virtual string getQualifiedName()
		{
			if (codeElement != null && !isDeleted)
				return ClsProject.GetQualifiedName(codeElement);
			else
				return qualifiedName;
		}

		/// <summary>
		/// Gives an empty string, not null, when no element is bound.
		/// </summary>
		protected internal string getSignature()
		{
			if (GetCodeElement() == null)
				return string.Empty;

			return ClsProject.GetElementName(GetCodeElement());
		}

		/// <summary>
		/// These two return the values stored by UpdateQualifiedName without touching the code
		/// model.
		/// </summary>
		protected internal string getCashedQualifiedName()
		{
			return qualifiedName;
		}

		protected internal string getCashedSignature()
		{
			return signature;
		}
		#endregion

		#region CodeElement Support
		internal CodeElement GetCodeElement()
		{
			return codeElement;
		}

		/// <summary>
		/// The first non-null element wins. To rebind, call ClearCodeElement first, or call
		/// adjustFor, which overwrites unconditionally.
		/// </summary>
		internal void BindCodeElement(CodeElement value)
		{
			if (codeElement != null)  // There is already an element, so nothing to do
				return; 
			if (value == null)  // There is nothing to update with, so nothing to do
				return;

			this.adjustFor(value);
		}

		protected void ClearCodeElement()
		{
			codeElement = null;
		}

		/// <summary>
		/// Replaces the element unconditionally and returns this. It does not recompute the cached
		/// names, so a caller that needs them must call UpdateQualifiedName afterwards.
		/// </summary>
		public virtual ClsObject adjustFor(CodeElement codeElement)
		{
			this.codeElement = codeElement;
			return this;
		}
		#endregion

		#region SciObject Implementation
		string SciObject.Language
		{
			get
			{
				return GetElementSite().Language;
			}
		}

		SciProject SciObject.Project
		{
			get
			{
				return GetElementSite();
			}
		}

		/// <summary>
		/// Null when no element is bound, which includes the time after deletion. Otherwise the
		/// site finds the file that holds the element.
		/// </summary>
		SciFile SciObject.ContainingFile
		{
			get
			{
				if (codeElement == null)
					return null;
				return (SciFile)GetElementSite().FindSciFile(codeElement);
			}
		}

		SciScope SciObject.ContainingScope
		{
			get
			{
				return null;
			}
		}

		/// <summary>
		/// EnvDTE character offsets are one-based, so 1 is subtracted to make them zero-based: an
		/// AbsoluteCharOffset of 1 becomes 0. Any exception is swallowed, and whatever offsets are
		/// not yet assigned stay at zero.
		/// </summary>
		SciTextPositions SciObject.Positions
		{
			get
			{
				SciTextPositions positions = new SciTextPositions();
				if (this.codeElement != null)
				{
					try
					{
						EnvDTE.TextPoint startPoint = codeElement.StartPoint;
						EnvDTE.TextPoint endPoint = codeElement.EndPoint;
						positions.StartOffset = (startPoint.AbsoluteCharOffset - 1);
						positions.EndOffset = (endPoint.AbsoluteCharOffset - 1);
					}
					catch {}
				}
				return positions;
			}
		}

		/// <summary>
		/// An unbound or deleted object also ends up here, because getSourceCode reads StartPoint
		/// from a null codeElement. Exceptions other than NullReferenceException thrown outside
		/// getSourceCode's own try still propagate.
		/// </summary>
		string SciObject.GetText()
		{
			string s;
			try
			{
				s = SourceCodeHelper.NormalizeNewlines(getSourceCode());
			}
			catch(NullReferenceException)
			{
				s = ""; //CodeElement has null of codeElement.StartPoint or EndPoint
			}
			return s;
		}

		/// <summary>
		/// Reads from an edit point at the element's start up to its end point. Failures of the
		/// GetText call itself give an empty string.
		/// </summary>
		protected internal virtual string getSourceCode()
		{
			TextPoint startCursor = this.codeElement.StartPoint;
			TextPoint endCursor = this.codeElement.EndPoint;
			EditPoint editPoint = startCursor.CreateEditPoint();
			try
			{
				return editPoint.GetText(endCursor);
			}
			catch (System.Exception) //May be in case of split class implementation
			{
				return "";
			}
		}

		/// <summary>
		/// An unbound object reports false, so it counts as writable.
		/// </summary>
		protected internal virtual bool isReadOnly()
		{
			return this.GetCodeElement() != null && GetCodeElement().InfoLocation != vsCMInfoLocation.vsCMInfoLocationProject; //info read from assemblies
		}

		bool SciObject.ReadOnly
		{
			get
			{
				return isReadOnly();
			}
		}

		SciUserData SciObject.UserData
		{
			get
			{
				if (userData == null)
					userData = new ClsUserData();
				return userData;
			}
		}

		/// <summary>
		/// Always null. Cut, which copies before it deletes, therefore gets null from this.
		/// </summary>
		SciObject SciObject.Copy()
		{
			return null;
		}

		/// <summary>
		/// The copy is taken before Delete, because deletion marks the object deleted and drops its
		/// element.
		/// </summary>
		SciObject SciObject.Cut()
		{
			if (!AsObject().CanCut())
				return null;
			SciObject sciObject = AsObject().Copy();
			AsObject().Delete();
			return sciObject;
		}

		/// <summary>
		/// Hook for subclasses. The default of true leaves the cut decision to CanDelete alone.
		/// </summary>
		protected virtual bool CanCut()
		{
			return true;
		}
		
		bool SciObject.CanCut()
		{
			return CanCut() && AsObject().CanDelete();
		}

		/// <summary>
		/// The subclass Delete runs while the element is still bound, and only then does
		/// MarkDeleted clear it.
		/// </summary>
		void SciObject.Delete()
		{
			Delete();
			MarkDeleted();
		}

		bool SciObject.CanDelete()
		{
			return CanDelete();
		}

		SciObject SciObject.Replace(SciObject newObj)
		{
			return null;
		}

		bool SciObject.CanReplace(SciObject newObj)
		{
			return false;
		}

		/// <summary>
		/// The checks run in order, and the first failure records its reason. Whether this object
		/// is a SciContainer is tested at run time, so a subclass becomes a paste target by
		/// implementing that interface. Objects that are not ClsObject are accepted once the first
		/// two checks pass.
		/// </summary>
		public virtual bool CanPaste(SciObject obj, SciObject anchor, bool before)
		{
			if (!(this is SciContainer))
			{
				whyLastCanReturnsFalse = "Is is not SciContainer";
				return false;
			}

			if (AsObject().ReadOnly)
			{
				whyLastCanReturnsFalse = "ReadOnly == true";
				return false;
			}

			if (obj is ClsObject)
				return isDetachedClsObject((ClsObject) obj);

			return true;
		}

		/// <summary>
		/// Accepts an object only if it has no bound element and has either no site or the same
		/// site as this one. An object made with the parameterless constructor and never associated
		/// passes.
		/// </summary>
		private bool isDetachedClsObject(ClsObject obj)
		{
			if (obj == null)
			{
				whyLastCanReturnsFalse = "Pasted SciObject is null";
				return false;
			}
			if (obj.GetElementSite() != null && obj.GetElementSite() != GetElementSite())
			{
				whyLastCanReturnsFalse = "Pasted SciObject from other project";
				return false;
			}
			if (obj.GetCodeElement() != null)
			{
				whyLastCanReturnsFalse = "Pasted SciObject is not just arrival: CodeElement != null";
				return false;
			}
			return true;
		}
		#endregion

		#region Fields
		protected internal string whyLastCanReturnsFalse; //for debug needs only
		/// <summary>
		/// Set by DoMarkDeleted. Nothing in this class resets it.
		/// </summary>
		private bool isDeleted = false;
		/// <summary>
		/// Null while unbound, after deletion, or after ClearCodeElement.
		/// </summary>
		private CodeElement codeElement = null;

		/// <summary>
		/// Project that supplies Language, file lookup and Refresh. It is returned as Project.
		/// </summary>
		private IDependencyProject elementSite = null;
		private ClsUserData userData = null;

		/// <summary>
		/// Last name stored by UpdateQualifiedName. It is kept after deletion so the object can
		/// still be identified.
		/// </summary>
		private string qualifiedName;
		private string signature;
		/// <summary>
		/// Name in use before the latest change, or the value set by SavePreviousQualifiedName. It
		/// stays null until a change is seen or saved.
		/// </summary>
		private string oldQualifiedName = null;
		#endregion

		#region IScObject impl.
		bool com.tormera.openapi.sci.SciObject.isReadOnly()
		{
			return this.AsObject().ReadOnly;
		}

		com.tormera.openapi.sci.SciProject com.tormera.openapi.sci.SciObject.getProject()
		{
			return (com.tormera.openapi.sci.SciProject) this.AsObject().Project;
		}

		com.tormera.openapi.sci.SciFile com.tormera.openapi.sci.SciObject.getContainingFile()
		{
			return (com.tormera.openapi.sci.SciFile) this.AsObject().ContainingFile;
		}

		object com.tormera.openapi.sci.SciObject.getUserProperty(object key)
		{
			return this.AsObject().UserData[key];
		}

		com.tormera.openapi.sci.SciObject com.tormera.openapi.sci.SciObject.replace(com.tormera.openapi.sci.SciObject newObject)
		{
			return (com.tormera.openapi.sci.SciObject) this.AsObject().Replace((SciObject) newObject);
		}

		com.tormera.openapi.sci.SciScope com.tormera.openapi.sci.SciObject.getContainingScope()
		{
			return (com.tormera.openapi.sci.SciScope) this.AsObject().ContainingScope;
		}

		bool com.tormera.openapi.sci.SciObject.canDelete()
		{
			return this.AsObject().CanDelete();
		}

		void com.tormera.openapi.sci.SciObject.delete()
		{
			// Goes through SciObject.Delete, so the subclass Delete runs and the object is then
			// marked deleted.
			this.AsObject().Delete();
		}

		void com.tormera.openapi.sci.SciObject.setUserProperty(object key, object value)
		{
			this.AsObject().UserData[key] = value;
		}

		bool com.tormera.openapi.sci.SciObject.canReplace(com.tormera.openapi.sci.SciObject newObject)
		{
			return this.AsObject().CanReplace((SciObject) newObject);
		}

		com.tormera.openapi.sci.SciObject com.tormera.openapi.sci.SciObject.copy()
		{
			return (com.tormera.openapi.sci.SciObject) this.AsObject().Copy();
		}

		bool com.tormera.openapi.sci.SciObject.canCut()
		{
			// Goes through the explicit CanCut, which combines the protected hook with CanDelete.
			return this.AsObject().CanCut();
		}

		com.tormera.openapi.sci.SciTextPositions com.tormera.openapi.sci.SciObject.getPositions()
		{
			return new JTextPositions(AsObject().Positions);
		}

		com.tormera.openapi.sci.SciObject com.tormera.openapi.sci.SciObject.cut()
		{
			// Returns the null copy described at Copy, after deleting when CanCut allows it.
			return (com.tormera.openapi.sci.SciObject) this.AsObject().Cut();
		}

		string com.tormera.openapi.sci.SciObject.getText()
		{
			return this.AsObject().GetText();
		}

		string com.tormera.openapi.sci.SciObject.getLanguage()
		{
			return this.AsObject().Language;
		}
		#endregion
	}
}
