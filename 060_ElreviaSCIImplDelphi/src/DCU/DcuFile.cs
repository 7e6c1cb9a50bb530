/*
 * Represents one compiled Delphi unit as a read-only SCI file and scope, exposed through the .NET
 * interfaces and their Java-style com.elrevia.tg.sci twins. The constructor creates the unit's
 * single DcuNamespaceDeclaration. That declaration is the only item the file reports as declared
 * elements and as container objects. Queries about text, positions, classes and timestamps return
 * empty or fixed values, and editing operations refuse or do nothing. The Java-style methods
 * forward to the explicit .NET members through the As* casts, wrapping enumerations in the
 * JSciEnum adapters and visitors in ReferenceVisitorProxy.
 */
using System;
using System.Collections;

using Elrevia.SCI;
using Elrevia.Studio.Delphi;
using Elrevia.Studio.Delphi.STAPI;

using com.elrevia.tg.sci;

namespace Elrevia.SCI.Impl.Delphi.DCU
{
	internal class DcuFile : SciFile, SciScope, SciContainer, SciObject, com.elrevia.tg.sci.SciFile, com.elrevia.tg.sci.SciScope, com.elrevia.tg.sci.SciContainer, com.elrevia.tg.sci.SciObject
	{
		/// <summary>
		/// Unit name without extension; QualifiedName appends .dcu to it and Name returns it
		/// unchanged.
		/// </summary>
		internal string name;
		internal IDelphiSymType unit;
		internal DcuProject project;
		/// <summary>
		/// Created in the constructor with this file and no owner; DcuNamespace reaches a unit's
		/// classes and objects through this declaration.
		/// </summary>
		internal DcuNamespaceDeclaration declaration;
		internal INodeHelper helper;
		/// <summary>
		/// Built on the first read of DeclaredElements and reused afterwards, so every read returns
		/// the same list holding just the declaration.
		/// </summary>
		ArrayList ns_decl;

		/// <summary>
		/// Read by SciScope.IsDeleted here and by DcuElement.Deleted for every element whose file
		/// is this one.
		/// </summary>
		internal bool isDeleted = false;

		internal DcuFile(IDelphiSymType unit, string name, DcuProject project,INodeHelper helper)
		{

			this.unit = unit;
			this.name = name;
			this.project = project;
			// The declaration receives this file before helper is assigned below, so at that
			// moment the file's helper is still null.
			this.declaration = new DcuNamespaceDeclaration(this,null);
			this.helper = helper;
		}

		#region SciFile Members

		bool SciFile.ContainsString(string sample)
		{
			return false;
		}

		SciObject SciFile.ObjectAtPosition(SciObjectAtPositionLevel level, int offset)
		{
			return null;
		}

		SciObject SciFile.ObjectAtPosition(int offset)
		{
			return null;
		}

		long SciFile.TimeStamp
		{
			get { return 0L; }
		}

		string SciFile.Name
		{
			get
			{
				return name;
			}
			// Assignments are dropped and CanSetName answers false, so the file keeps the name
			// given to the constructor.
			set
			{
                
			}
		}

		IEnumerable SciFile.Classes
		{
			// A stub empty enumerable, so the Java-side classes() adapter enumerates nothing.
			get { return Elrevia.SCI.VS.StubEmptyEnumerable.GetInstance; }
		}

		#endregion

        string SciFile.QualifiedName
        {
            get
            {
                // E.g. a file named Unit1 reports Unit1.dcu here.
                return this.name + ".dcu";
            }
        }


		bool SciFile.CanSetName(string value)
		{
			return false;
		}

		#region SciScope Members

		IEnumerable SciScope.DeclaredElements
		{
			get
			{
				if (this.ns_decl == null)
				{
					this.ns_decl = new ArrayList();
					this.ns_decl.Add(this.declaration);
				}
				return this.ns_decl;
			}
		}

		bool SciScope.IsDeleted
		{
			get { return this.isDeleted; }
		}

		void SciScope.VisitExpressions(SciExpressionVisitor visitor, int expressionKind)
		{
		}

		void SciScope.VisitExpressions(SciExpressionVisitor visitor)
		{
		}

		void SciScope.VisitStatements(SciStatementVisitor visitor, int statementKind)
		{
		}

		void SciScope.VisitStatements(SciStatementVisitor visitor)
		{
		}

		void SciScope.VisitReferences(SciReferenceVisitor vistior, SciElement referencedElement)
		{
		}
		void SciScope.VisitReferences(SciReferenceVisitor visitor)
		{
		}

		#endregion

		#region SciContainer Members

		bool SciContainer.CanPaste(SciObject obj, SciObject anchor, bool before)
		{
			return false;
		}

		SciObject SciContainer.Paste(SciObject obj, SciObject anchor, bool before)
		{
			return null;
		}

		/// <summary>
		/// Objects and DeclaredElements are the same cached list, so the container view and the
		/// scope view both show only the namespace declaration.
		/// </summary>
		IEnumerable SciContainer.Objects
		{
			get { return this.AsSciScope.DeclaredElements; }
		}
		#endregion

		#region SciObject Members

		bool SciObject.ReadOnly
		{
			get { return true; }
		}

		SciTextPositions SciObject.Positions
		{
			get
			{
				// A fresh empty SciTextPositions on each call; like GetText returning null, there
				// is no text here to locate.
				return new SciTextPositions();
			}
		}

		SciObject SciObject.Copy()
		{
			return null;
		}

		SciScope SciObject.ContainingScope
		{
			// The file is the top of the scope chain: this is null, while
			// DcuObject.ContainingScope falls back to the file when no owner is a scope.
			get { return null; }
		}

		SciFile SciObject.ContainingFile
		{
			get
			{
				// The file is its own containing file, matching what elements report through
				// DcuObject.ContainingFile.
				return this;
			}
		}

		bool SciObject.CanReplace(SciObject newObj)
		{
			return false;
		}

		bool SciObject.CanDelete()
		{
			return false;
		}

		SciObject SciObject.Replace(SciObject newObj)
		{
			return null;
		}

		SciObject SciObject.Cut()
		{
			return null;
		}

		void SciObject.Delete()
		{
		}

		bool SciObject.CanCut()
		{
			return false;
		}

		SciUserData SciObject.UserData
		{
			get { return null; }
		}

		SciProject SciObject.Project
		{
			// DcuObject.Project forwards here, so every element that has a file reports this
			// file's project.
			get { return this.project; }
		}

		string SciObject.GetText()
		{
			return null;
		}

		string SciObject.Language
		{
			// DcuObject.Language forwards here, so every element that has a file reports delphi.
			get { return "delphi"; }
		}

		#endregion

		#region Global wrappers

		/// <summary>
		/// Explicit interface members are only reachable through interface-typed references; these
		/// casts let the Java-style methods below call them.
		/// </summary>
		SciFile AsSciFile
		{
			get{ return this;}
		}

		SciScope AsSciScope
		{
			get{ return this;}
		}

		SciObject AsSciObject
		{
			get{ return this;}
		}

		SciContainer AsSciContainer
		{
			get{ return this;}
		}

		#endregion

		#region SciFile Members

		string com.elrevia.tg.sci.SciFile.getName()
		{
			return this.AsSciFile.Name;
		}

		void com.elrevia.tg.sci.SciFile.setName(string name)
		{
			this.AsSciFile.Name = name;
		}

		bool com.elrevia.tg.sci.SciFile.canSetName(string name)
		{
			return AsSciFile.CanSetName(name);
		}

		string com.elrevia.tg.sci.SciFile.getQualifiedName()
		{
			return this.AsSciFile.QualifiedName;
		}

		com.elrevia.tg.sci.enums.SciClassEnumeration com.elrevia.tg.sci.SciFile.classes()
		{
			// The adapter wraps the stub empty enumerable from Classes, so it yields no classes.
			return new Elrevia.SCI.Impl.JSciEnum.SciClassEnumerationAdapter(this.AsSciFile.Classes);
		}

		com.elrevia.tg.sci.SciObject com.elrevia.tg.sci.SciFile.getObjectAtPosition(int offset)
		{
			return (com.elrevia.tg.sci.SciObject) this.AsSciFile.ObjectAtPosition(offset);
		}

		com.elrevia.tg.sci.SciObject com.elrevia.tg.sci.SciFile.getObjectAtPosition(int level, int offset)
		{
			// The int level is cast to SciObjectAtPositionLevel; both .NET overloads return null,
			// so the Java caller also receives null.
			return (com.elrevia.tg.sci.SciObject) this.AsSciFile.ObjectAtPosition((SciObjectAtPositionLevel) level, offset);
		}

		long com.elrevia.tg.sci.SciFile.getTimeStamp()
		{
			return this.AsSciFile.TimeStamp;
		}

		bool com.elrevia.tg.sci.SciFile.containsString(string sample)
		{
			return this.AsSciFile.ContainsString(sample);
		}

		#endregion

		#region SciScope Members

		bool com.elrevia.tg.sci.SciScope.isDeleted()
		{
			return this.AsSciScope.IsDeleted;
		}

		com.elrevia.tg.sci.enums.SciElementEnumeration com.elrevia.tg.sci.SciScope.declaredElements()
		{
			return new Elrevia.SCI.Impl.JSciEnum.SciElementEnumerationAdapter(this.AsSciScope.DeclaredElements);
		}

		void com.elrevia.tg.sci.SciScope.visitReferences(com.elrevia.tg.sci.visitor.SciReferenceVisitor visitor, com.elrevia.tg.sci.SciElement referencedElement)
		{
			// Both .NET VisitReferences overloads on the scope are empty, so the wrapped visitor
			// is never called back here.
			ReferenceVisitorProxy proxy = new ReferenceVisitorProxy(visitor);
			this.AsSciScope.VisitReferences(proxy.ReferenceVisitor, (SciElement) referencedElement);
		}

		void com.elrevia.tg.sci.SciScope.visitReferences(com.elrevia.tg.sci.visitor.SciReferenceVisitor visitor)
		{
			ReferenceVisitorProxy proxy = new ReferenceVisitorProxy(visitor);
			this.AsSciScope.VisitReferences(proxy.ReferenceVisitor);

		}

		void com.elrevia.tg.sci.SciScope.visitStatements(com.elrevia.tg.sci.visitor.SciStatementVisitor visitor, int statementKind)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		void com.elrevia.tg.sci.SciScope.visitStatements(com.elrevia.tg.sci.visitor.SciStatementVisitor visitor)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		void com.elrevia.tg.sci.SciScope.visitExpressions(com.elrevia.tg.sci.visitor.SciExpressionVisitor visitor, int expressionKind)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		void com.elrevia.tg.sci.SciScope.visitExpressions(com.elrevia.tg.sci.visitor.SciExpressionVisitor visitor)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		#endregion

		#region SciContainer Members

		com.elrevia.tg.sci.SciObject com.elrevia.tg.sci.SciContainer.paste(com.elrevia.tg.sci.SciObject @object, com.elrevia.tg.sci.SciObject anchor, bool before)
		{
			return (com.elrevia.tg.sci.SciObject) this.AsSciContainer.Paste((SciObject) @object,(SciObject) anchor, before);
		}

		bool com.elrevia.tg.sci.SciContainer.canPaste(com.elrevia.tg.sci.SciObject @object, com.elrevia.tg.sci.SciObject anchor, bool before)
		{
			return this.AsSciContainer.CanPaste((SciObject) @object, (SciObject) anchor, before);
		}

		com.elrevia.tg.sci.enums.SciObjectEnumeration com.elrevia.tg.sci.SciContainer.objects()
		{
			// Enumerates the cached ns_decl list, that is, the single namespace declaration.
			return new Elrevia.SCI.Impl.JSciEnum.SciObjectEnumerationAdapter(this.AsSciContainer.Objects);
		}
		#endregion

		#region SciObject Members
		bool com.elrevia.tg.sci.SciObject.isReadOnly()
		{
			return this.AsSciObject.ReadOnly;
		}

		com.elrevia.tg.sci.SciProject com.elrevia.tg.sci.SciObject.getProject()
		{
			return (com.elrevia.tg.sci.SciProject) this.AsSciObject.Project;
		}

		com.elrevia.tg.sci.SciFile com.elrevia.tg.sci.SciObject.getContainingFile()
		{
			return (com.elrevia.tg.sci.SciFile) this.AsSciObject.ContainingFile;
		}

		object com.elrevia.tg.sci.SciObject.getUserProperty(object key)
		{
			// UserData is always null here, so getting a user property yields null, while setting
			// one throws a null reference exception.
			SciUserData userData = this.AsSciObject.UserData;
			return userData == null ? null : userData[key];
		}

		com.elrevia.tg.sci.SciObject com.elrevia.tg.sci.SciObject.replace(com.elrevia.tg.sci.SciObject newObject)
		{
			return (com.elrevia.tg.sci.SciObject) this.AsSciObject.Replace((SciObject) newObject);
		}

		com.elrevia.tg.sci.SciScope com.elrevia.tg.sci.SciObject.getContainingScope()
		{
			return (com.elrevia.tg.sci.SciScope) this.AsSciObject.ContainingScope;
		}

		bool com.elrevia.tg.sci.SciObject.canDelete()
		{
			return this.AsSciObject.CanDelete();
		}

		void com.elrevia.tg.sci.SciObject.delete()
		{
			this.AsSciObject.Delete();
		}

		void com.elrevia.tg.sci.SciObject.setUserProperty(object key, object value)
		{
			this.AsSciObject.UserData[key] = value;
		}

		bool com.elrevia.tg.sci.SciObject.canReplace(com.elrevia.tg.sci.SciObject newObject)
		{
			return this.AsSciObject.CanReplace((SciObject) newObject);
		}

		com.elrevia.tg.sci.SciObject com.elrevia.tg.sci.SciObject.copy()
		{
			return (com.elrevia.tg.sci.SciObject) this.AsSciObject.Copy();
		}

		bool com.elrevia.tg.sci.SciObject.canCut()
		{
			return this.AsSciObject.CanCut();
		}

		com.elrevia.tg.sci.SciTextPositions com.elrevia.tg.sci.SciObject.getPositions()
		{
			// Wraps a new empty positions object in JTextPositions for the Java side.
			return new JTextPositions(this.AsSciObject.Positions);
		}

		com.elrevia.tg.sci.SciObject com.elrevia.tg.sci.SciObject.cut()
		{
			return (com.elrevia.tg.sci.SciObject) this.AsSciObject.Cut();
		}

		string com.elrevia.tg.sci.SciObject.getText()
		{
			return this.AsSciObject.GetText();
		}

		string com.elrevia.tg.sci.SciObject.getLanguage()
		{
			return this.AsSciObject.Language;
		}
		#endregion


	}
}
