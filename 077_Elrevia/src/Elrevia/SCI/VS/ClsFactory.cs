/*
 * Creates new SCI model objects for one language, picking the concrete Cls class from the
 * requested element or directive kind. The Elrevia.SCI factory methods do the choosing. The
 * com.tormera methods cast their arguments, call the matching Elrevia.SCI method through AsFactory
 * and cast the result back. The constructor fixes the model and the language. Unhandled kinds, and
 * several whole methods, yield null rather than throwing.
 */
using Elrevia;

using Elrevia.SCI;

using System;

namespace Elrevia.SCI.VS
{

	/// <summary> Exposes a factory for the creation of SCI objects.
		/// </summary>
	public partial class ClsFactory : SciFactory,
		com.tormera.openapi.sci.SciFactory
	{
		/// <summary>
		/// Returned by Model; none of the factory methods read it.
		/// </summary>
		private ClsModel model;
		/// <summary>
		/// Compared with "vbnet" in NewMember to choose the event and property classes.
		/// </summary>
		private string language;

		[System.Runtime.CompilerServices.SpecialName]
		internal ClsModel Model()
		{
			return this.model;
		}

		#region SciFactory implementation

		SciNamespace SciFactory.NewNamesapce()
		{
			return new ClsNamespace();
		}

		SciFile SciFactory.NewFile()
		{
			return null;
		}

		/// <summary>
		/// Class, Interface, Struct and Enum share ClsClass, which receives the kind. Delegate
		/// gives a ClsDelegate built with false, the same as NewDelegate(false). Any kind not
		/// listed yields null.
		/// </summary>
		SciClass SciFactory.NewClass(SciElementKind kind)
		{
			switch(kind)
			{
				case SciElementKind.Class:
				case SciElementKind.Interface:
				case SciElementKind.Struct:
				case SciElementKind.Enum:
				{
					return new ClsClass(kind);
				}

				case SciElementKind.Delegate:
				{
					return new ClsDelegate(false);
				}

				case SciElementKind.Field:
				{
					return new ClsClass(kind);
				}

				default:
				{
					return null;
				}
			}
		}

		SciDelegate SciFactory.NewDelegate(bool isProcedure)
		{
			SciDelegate result = new ClsDelegate(isProcedure);
			return result;
		}

		SciField SciFactory.NewField()
		{
			SciField result = new ClsField(SciElementKind.Field);
			return result;
		}

		SciMethod SciFactory.NewMethod()
		{
			SciMethod result = new ClsMethod(SciElementKind.Method, false);
			return result;
		}

		SciMethod SciFactory.NewMethod(bool isProcedure)
		{
			SciMethod result = new ClsMethod(SciElementKind.Method, isProcedure);
			return result;
		}

		SciParameter SciFactory.NewParameter()
		{
			SciParameter result = new ClsParameter();
			return result;
		}

		SciInheritance SciFactory.NewInheritance()
		{
			SciInheritance result = new ClsInheritance();
			return result;
		}

		/// <summary>
		/// Indexer gives a MethodMember, and Event and Property give a ClsCompoundMemberProperty
		/// built with that kind; other kinds give null. Unlike NewMember, this choice ignores
		/// language.
		/// </summary>
		SciCompoundMember SciFactory.NewCompoundMember(SciElementKind kind)
		{
			switch(kind)
			{
				case SciElementKind.Indexer:
				{
					return new MethodMember();
				}

				case SciElementKind.Event:
				case SciElementKind.Property:
				{
					return new ClsCompoundMemberProperty(kind);
				}

				default:
				{
					return null;
				}
			}
		}

		SciTag SciFactory.NewTag()
		{
			SciTag result = new StubTag();
			return result;
		}

		SciMemberDefinition SciFactory.NewMemberDefinition(SciMember SciMember)
		{
			return null;
		}

		SciCodeBlock SciFactory.NewCodeBlock()
		{
			return null;
		}

		SciAccessor SciFactory.NewAccessor(SciElementKind kind)
		{
			return null;
		}

		SciMember SciFactory.NewMember(SciElementKind kind)
		{
			switch(kind)
			{
				// These four kinds all become ClsMethod with the given kind and false as the
				// second argument, the same value NewMethod() passes.
				case SciElementKind.Procedure:
				case SciElementKind.Method:
				case SciElementKind.Constructor:
				case SciElementKind.Destructor:
				{
					SciMethod result = new ClsMethod(kind, false);
					return result;
				}

				case SciElementKind.Field:
				{
					return new ClsField(SciElementKind.Field);
				}

				case SciElementKind.Event:
				{
					// With language "vbnet" an event is a ClsVBNetEvent; otherwise it is a
					// ClsFieldEvent.
					if("vbnet".Equals(language))
					{
						return new ClsVBNetEvent();
					}
					else
					{
						return new ClsFieldEvent();
					}
				}
				case SciElementKind.Indexer: 
				{
					return new MethodMember();
				}
				case SciElementKind.Property:
				{
					// A vbnet property becomes a MethodMember, the class also used for indexers;
					// other languages get a ClsCompoundMemberProperty.
					if(language.Equals("vbnet"))
					{
						return new MethodMember();
					}
					else
					{
						return new ClsCompoundMemberProperty(kind);
					}
				}

				default:
				{
					return null;
				}
			}
		}

		SciDirective SciFactory.NewDirective(SciDirectiveKind kind)
		{
			// Using and Alias map to their own directive classes; other kinds yield null.
			switch(kind)
			{
				case SciDirectiveKind.Using:
				{
					return new ClsUsingDirective();
				}

				case SciDirectiveKind.Alias:
				{
					return new AliasDirective();
				}

				default:
				{
					return null;
				}
			}
		}

		#endregion

		/// <summary>Constructor</summary>
		public ClsFactory(ClsModel clsModel, string sciLanguage)
		{
			this.model = clsModel;
			this.language = sciLanguage;
		}

		#region com.tormera.openapi.sci.SciFactory implementation

		/// <summary>
		/// Returns this typed as SciFactory, so the com.tormera methods below can call its
		/// explicitly implemented members.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		private SciFactory AsFactory()
		{
			return this;
		}

		com.tormera.openapi.sci.SciMemberDefinition com.tormera.openapi.sci.SciFactory.newMemberDefinition(com.tormera.openapi.sci.SciMember sciMember)
		{
			return (com.tormera.openapi.sci.SciMemberDefinition) this.AsFactory().NewMemberDefinition((SciMember) sciMember);
		}

		com.tormera.openapi.sci.SciAttribute com.tormera.openapi.sci.SciFactory.newAttribute()
		{
			// The attribute is built through NewField, so the result is a ClsField of kind Field,
			// cast to the com.tormera attribute type.
			return (com.tormera.openapi.sci.SciAttribute) this.AsFactory().NewField();
		}

		com.tormera.openapi.sci.SciTag com.tormera.openapi.sci.SciFactory.newTag()
		{
			return (com.tormera.openapi.sci.SciTag) this.AsFactory().NewTag();
		}

		com.tormera.openapi.sci.SciOperation com.tormera.openapi.sci.SciFactory.newOperation()
		{
			return (com.tormera.openapi.sci.SciOperation) this.AsFactory().NewMethod();
		}

		com.tormera.openapi.sci.SciNamespace com.tormera.openapi.sci.SciFactory.newNamespace()
		{
			return (com.tormera.openapi.sci.SciNamespace) this.AsFactory().NewNamesapce();
		}

		com.tormera.openapi.sci.SciThrowSpecifier com.tormera.openapi.sci.SciFactory.newThrowSpecifier()
		{
			// Always returns null, as does newJavaImport.
			return null;
		}

		com.tormera.openapi.sci.SciJavaImport com.tormera.openapi.sci.SciFactory.newJavaImport()
		{
			return null;
		}

		com.tormera.openapi.sci.SciCodeBlock com.tormera.openapi.sci.SciFactory.newCodeBlock()
		{
			return (com.tormera.openapi.sci.SciCodeBlock) this.AsFactory().NewCodeBlock();
		}

		com.tormera.openapi.sci.SciInheritance com.tormera.openapi.sci.SciFactory.newInheritance()
		{
			return (com.tormera.openapi.sci.SciInheritance) this.AsFactory().NewInheritance();
		}

		com.tormera.openapi.sci.SciParameter com.tormera.openapi.sci.SciFactory.newParameter()
		{
			return (com.tormera.openapi.sci.SciParameter) this.AsFactory().NewParameter();
		}

		com.tormera.openapi.sci.SciClass com.tormera.openapi.sci.SciFactory.newClass(int kind)
		{
			// The integer is cast to SciElementKind without a range check, so a value matching no
			// handled kind reaches the default branch and returns null.
			return (com.tormera.openapi.sci.SciClass) this.AsFactory().NewClass((SciElementKind) kind);
		}

		com.tormera.openapi.sci.SciFile com.tormera.openapi.sci.SciFactory.newFile()
		{
			return (com.tormera.openapi.sci.SciFile) this.AsFactory().NewFile();
		}

		com.tormera.openapi.sci.SciDirective com.tormera.openapi.sci.SciFactory.NewDirective(int kind)
		{
			return (com.tormera.openapi.sci.SciDirective) this.AsFactory().NewDirective((SciDirectiveKind) kind);
		}

		#endregion
	}
}
