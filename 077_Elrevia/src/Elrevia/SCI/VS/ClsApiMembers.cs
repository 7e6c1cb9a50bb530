using System;
using System.Collections;
using System.Collections.Generic;

namespace Elrevia.SCI.VS
{
	// The members of 076's SciElement, SciClass, SciProject, SciContainer, SciFactory and
	// SciClrAttribute that the automation-model classes, written against another version of the
	// API, did not hold.

	public abstract partial class ClsElement
	{
		/// <summary>
		/// Every element of the automation model stands in a source file.
		/// </summary>
		bool SciElement.IsPersistent
		{
			get { return true; }
		}
	}

	// The field and the event declared as a field implement the J# interfaces too, as their
	// explicit members show.
	public partial class ClsField : com.tormera.openapi.sci.SciMember, com.tormera.openapi.sci.SciVariable
	{
		// the canonical text of the type (System.Int32[,]) that the field's type holder reads
		private string GetCanonicalText()
		{
			return global::CodeTypeRefHolder.GetTypeText(GetPreviousQualifiedName().Type, ((ClsObject)this).AsObject().Language);
		}
	}

	public partial class ClsMethod
	{
		private string getCommitType()
		{
			return global::CodeTypeRefHolder.GetTypeText(GetElementSite().Type, ((ClsObject)this).AsObject().Language);
		}
	}

	public partial class ClsParameter
	{
		private string TypeData()
		{
			return global::CodeTypeRefHolder.GetTypeText(AsObject().Type, ((ClsObject)this).AsObject().Language);
		}
	}

	public partial class ClsNamespace
	{
		// whether an arrival child is one of those AddArrivalChildren collects
		private static bool MatchesPredicate(SciElement element, ElementPredicate predicate)
		{
			return predicate == ElementPredicate.Any || element.Kind == SciElementKind.Namespace;
		}
	}

	public abstract partial class ClsCompoundMember
	{
		private string GetCanonicalTypeText()
		{
			return global::CodeTypeRefHolder.GetTypeText(AsObject.Type, ((ClsObject)this).AsObject().Language);
		}
	}

	public partial class ClsDelegate
	{
		private string GetCanonicalReturnTypeText()
		{
			return global::CodeTypeRefHolder.GetTypeText(GetElementSite().Type, ((ClsObject)this).AsObject().Language);
		}
	}

	public partial class ClsFieldEvent : com.tormera.openapi.sci.SciCompoundMember
	{
	}

	public partial class ClsParameter
	{
		bool SciElement.IsPersistent
		{
			get { return true; }
		}
	}

	public partial class ClsInheritance
	{
		bool SciElement.IsPersistent
		{
			get { return true; }
		}
	}

	public partial class ClsNamespaceCopy
	{
		/// <summary>
		/// A copy is held apart from the files until it is pasted.
		/// </summary>
		bool SciElement.IsPersistent
		{
			get { return false; }
		}
	}

	public partial class ClsClass
	{
		/// <summary>
		/// The code model gives a class as one element, so a class has one part.
		/// </summary>
		bool SciClass.IsSingleParted
		{
			get { return true; }
		}

		List<SciClassPart> SciClass.Parts
		{
			get { throw new NotSupportedException("Class is single parted"); }
		}

		private partial class ImplicitConstructor
		{
			/// <summary>
			/// The constructor the compiler supplies is in no file.
			/// </summary>
			bool SciElement.IsPersistent
			{
				get { return false; }
			}
		}
	}

	public partial class ClsFile
	{
		/// <summary>
		/// Whether the file's main class, the top-level class named as the file, is gone: a C#
		/// file is deleted with the class it is named after.
		/// </summary>
		internal bool retrieveIfMainClass()
		{
			string main = System.IO.Path.GetFileNameWithoutExtension(GetProjectItem().Name);
			foreach (SciElement c in getClasses())
				if (main.Equals(c.Name))
					return false;
			return true;
		}

		/// <summary>
		/// The objects of a file are its elements, namespaces and classes as the code model gives
		/// them.
		/// </summary>
		IEnumerable SciContainer.Objects
		{
			get { return myElements.ResolveAllElements(); }
		}
	}

	public partial class ClsProject
	{
		private SciPolicy sciPolicy;

		SciClass SciProject.FindClass(string qualifiedName, bool findInDependencies)
		{
			SciProject project = this;
			return findInDependencies ? project.FindKnownClass(qualifiedName) : project.FindClass(qualifiedName);
		}

		SciElement SciProject.FindElement(string qualifiedName)
		{
			return FindElement(qualifiedName);
		}

		void SciProject.SetSciPolicy(SciPolicy policy)
		{
			sciPolicy = policy;
		}
	}

	public partial class ClsFactory
	{
		SciTransferable SciFactory.NewTransferable()
		{
			return null;
		}

		SciType SciFactory.NewType(SciElement referencedElement)
		{
			return null;
		}

		SciInterfaceMemberSpecifier SciFactory.NewInterfaceMemberSpecifier(SciMember member)
		{
			return null;
		}
	}

	public partial class ClsGenericFactory
	{
		SciType SciGenericFactory.NewType(string text)
		{
			return null;
		}
	}

}
