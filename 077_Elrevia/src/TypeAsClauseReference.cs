/*
 * Edits the As type clause in a VB.NET property accessor's parameter header, so setting the
 * referenced element rewrites the accessor parameter's type in the source. The constructor
 * captures the accessor, its containing compound member, the project item, the element kind and
 * the scope. It also captures two text points bounding where the type goes. Writing
 * ReferencedElement inserts or replaces text between those points, then refreshes the member.
 * Almost every other SciType, SciReference and SciObject member returns a constant, null or
 * nothing. The com.tormera.openapi.sci members pass each call through to these Elrevia
 * implementations.
 */
using System;

using EnvDTE;
using Elrevia.SCI;
using Elrevia.SCI.VS;


#pragma warning disable 612


class TypeAsClauseReference: Elrevia.SCI.SciType, Elrevia.SCI.SciReference, Elrevia.SCI.SciObject, com.tormera.openapi.sci.SciType, com.tormera.openapi.sci.SciReference, com.tormera.openapi.sci.SciObject
{
	/// <summary>
	/// insertStart and insertEnd are the same object when no As clause exists, and separate objects
	/// when a type range exists to be replaced.
	/// </summary>
	private EnvDTE.TextPoint insertStart;
	private EnvDTE.TextPoint insertEnd;
	private Elrevia.SCI.SciElement referencedElement;
	private Elrevia.SCI.SciScope scope;
	private Elrevia.SCI.VS.ClsAccessor accessor;
	private Elrevia.SCI.VS.ClsCompoundMember compoundMember;
	private EnvDTE.ProjectItem projectItem;
	private EnvDTE.vsCMElement elementKind;

	internal TypeAsClauseReference(AccessorVariable oa)
	{
		accessor = (Elrevia.SCI.VS.ClsAccessor)((Elrevia.SCI.SciParameter)oa).Owner;
		// The starting referenced element is the type already referenced by the containing
		// property.
		referencedElement = ((Elrevia.SCI.SciReference)((Elrevia.SCI.SciAccessor)accessor).ContainingMember.Type).ReferencedElement;
		scope = ((Elrevia.SCI.VS.ClsObject)accessor).AsObject().ContainingScope;
		compoundMember = (Elrevia.SCI.VS.ClsCompoundMember)((Elrevia.SCI.SciAccessor)accessor).ContainingMember;
		EnvDTE.CodeElement elcl = ((Elrevia.SCI.VS.ClsObject)accessor).GetCodeElement();
		projectItem = ((Elrevia.SCI.VS.ClsObject)compoundMember).GetCodeElement().ProjectItem;
		elementKind = ((Elrevia.SCI.VS.ClsObject)compoundMember).GetCodeElement().Kind;

		EnvDTE.TextPoint tps = elcl.GetStartPoint( vsCMPart.vsCMPartHeader );
		EnvDTE.TextPoint tpe = elcl.GetStartPoint( vsCMPart.vsCMPartBody );
		string txt = tps.CreateEditPoint().GetText( tpe );

		string stxt = VbCodeText.StripComments(SourceCodeHelper.NormalizeNewlines( txt ) );

		// позицаи закрываюшей скобки в строке
		int pos = stxt.LastIndexOf( ')' );

		string stxtRegister = stxt.ToLower();
		int posAs_St = stxtRegister.IndexOf(" as ");
		// Without " as ", for example "Set(ByVal value)", both points sit at index 15 just before
		// ")", so a type is inserted there.
		if(posAs_St == -1)
		{
			EnvDTE.EditPoint ept;
			// создаем точку начало вставки и зваптываем до закр. скобки
			ept = tps.CreateEditPoint();
			ept.CharRight( pos );
			insertStart = insertEnd = ept;
		}
		else
		{
			// начало выделения должно совпадать с началом существующего 
			// типа, который содержиться в объявлении (as type)
			// надо сдвинуть его за слово " as "
			posAs_St = posAs_St + " as ".Length;
			EnvDTE.EditPoint ept = tps.CreateEditPoint();
			ept.CharRight(posAs_St);
			insertStart = ept.CreateEditPoint();;
			// конец выделения должен совпадать с началом закрывающей скобки
			ept.CharRight(pos - posAs_St);
			insertEnd = ept;
		}
	}
	private Elrevia.SCI.SciObject AsSciObject()
	{
		return this;
	}

	private Elrevia.SCI.SciReference AsSciReference()
	{
		return this;
	}

	private Elrevia.SCI.SciType AsSciType()
	{
		return this;
	}

	bool Elrevia.SCI.SciType.isNull()
	{ 	return false; 	}

	string Elrevia.SCI.SciType.CanonicalText
	{ 	get { return AsSciType().GetCanonicalText(); } 	}

	Elrevia.SCI.SciTypeKind Elrevia.SCI.SciType.Kind
	{ 	get { return Elrevia.SCI.SciTypeKind.Unknown; } 	}

	Elrevia.SCI.SciType Elrevia.SCI.SciType.BaseType
	{ 	get { return null; } 	}

	int Elrevia.SCI.SciType.ArrayRank
	{ 	get { return 0; } 	}

	string Elrevia.SCI.SciType.GetCanonicalText()
	{ 	return null; 	}

	bool Elrevia.SCI.SciType.isArray()
	{ 	return false; 	}

	bool Elrevia.SCI.SciType.isVoid()
	{ 	return false; 	}

	void Elrevia.SCI.SciType.SetText(string text)
	{ 		}

	bool Elrevia.SCI.SciType.CanSetText(string text)
	{ 	return false; 	}

	Elrevia.SCI.SciObject Elrevia.SCI.SciReference.Owner
	{ 	get { return null; } 	} 

	Elrevia.SCI.SciElement Elrevia.SCI.SciReference.ReferencedElement
	{
		get { return referencedElement; }

		// The value is cast to SciClass, which throws if it is not a class. Its name is scoped to
		// the captured scope and put into VB.NET verbatim form.
		set 
		{
			Elrevia.SCI.VS.ClsElement.ElementLocator ainfo = new Elrevia.SCI.VS.ClsElement.ElementLocator((Elrevia.SCI.VS.ClsElement)compoundMember, insertStart, elementKind, projectItem.FileCodeModel);
			String fln = Elrevia.SCI.VS.ClsUtil.GetScopedName( (Elrevia.SCI.SciClass)value, scope );
			String qfn = Elrevia.SCI.VS.ClsUtil.QualifiedNameToVerbatimForm( fln, "vbnet" );

			EditSuppression.BeginEdit( projectItem );
			try
			{

				// Reference equality is what separates the insert case from the replace case set
				// up by the constructor.
				if (insertStart == insertEnd)
				{	
					insertStart.CreateEditPoint().Insert(" as " + qfn);
				}
				else
				{
					insertStart.CreateEditPoint().ReplaceText(insertEnd, qfn, 0);
				}
			}
			finally
			{ EditSuppression.Resume(); }

			ainfo._1();

			// Reading FullName checks whether the member can still be resolved after the edit. If
			// it cannot, the file is marked dirty and the accessor adjustment and refresh are
			// skipped.
			try
			{
				 string z = compoundMember.AsObject.FullName;
			} 
			catch
			{
				ClsFile fle = (ClsFile) ((ClsProject)(((ClsObject)compoundMember).GetElementSite())).GetSciFile( projectItem );
				fle.MarkDirty();
				return;
			}

			// The accessor is re-bound to the property's current Setter code element before
			// FixElementChange.
			accessor.adjustFor( (EnvDTE.CodeElement)compoundMember.AsObject.Setter );

			((ClsObject)compoundMember).GetElementSite().FixElementChange( compoundMember );
		}
	}  	

	bool Elrevia.SCI.SciReference.CanSetReferencedElement(Elrevia.SCI.SciElement element)
	{ 	return true; }

	string Elrevia.SCI.SciReference.ReferenceText
	{
		get { return null; }
		set { }
	} 

	bool Elrevia.SCI.SciReference.CanSetReferenceText(string text)
	{ 	return false; }

	bool Elrevia.SCI.SciObject.ReadOnly
	{ 	get { return false; 	} 	} 

	Elrevia.SCI.SciTextPositions Elrevia.SCI.SciObject.Positions
	{ 	get { return new Elrevia.SCI.SciTextPositions(); 	} 	} 

	Elrevia.SCI.SciObject Elrevia.SCI.SciObject.Copy()
	{ 	return null; 	} 

	Elrevia.SCI.SciScope Elrevia.SCI.SciObject.ContainingScope
	{ 	get { return null; } 	} 

	Elrevia.SCI.SciFile Elrevia.SCI.SciObject.ContainingFile
	{ 	get { return null; 	} 	} 

	bool Elrevia.SCI.SciObject.CanReplace(Elrevia.SCI.SciObject newObj)
	{ 	return false; }

	bool Elrevia.SCI.SciObject.CanDelete()
	{ 	return false; 	} 

	Elrevia.SCI.SciObject Elrevia.SCI.SciObject.Replace(Elrevia.SCI.SciObject newObj)
	{ 	return null; 	} 

	Elrevia.SCI.SciObject Elrevia.SCI.SciObject.Cut()
	{ 	return null; 	}

    void Elrevia.SCI.SciObject.Delete()
	{ }

	bool Elrevia.SCI.SciObject.CanCut()
	{ 	return false; 	} 

	Elrevia.SCI.SciUserData Elrevia.SCI.SciObject.UserData
	{ 	get { return null; 	} } 

	Elrevia.SCI.SciProject Elrevia.SCI.SciObject.Project
	{ 	get { return null; 	} } 

	string Elrevia.SCI.SciObject.GetText()
	{ 	return null; } 

	string Elrevia.SCI.SciObject.Language
	{ 	get { return null; 	} 	} 

	/// <summary>
	/// Each com.tormera.openapi.sci member below casts its arguments and forwards to the matching
	/// Elrevia explicit member through AsSciType, AsSciReference or AsSciObject.
	/// </summary>
	string com.tormera.openapi.sci.SciType.getCanonicalText()
	{ 	return AsSciType().GetCanonicalText(); 	} 

	void com.tormera.openapi.sci.SciType.setText(string text)
	{ AsSciType().SetText(text); 	} 

	bool com.tormera.openapi.sci.SciType.canSetText(string text)
	{ 	return AsSciType().CanSetText(text); 	} 

	bool com.tormera.openapi.sci.SciType.isVoid()
	{ 	return AsSciType().isVoid(); 	} 

	bool com.tormera.openapi.sci.SciType.isArray()
	{ 	return AsSciType().isArray();	} 

	bool com.tormera.openapi.sci.SciType.isNull()
	{ 	return AsSciType().isNull();	} 

	com.tormera.openapi.sci.SciElement com.tormera.openapi.sci.SciReference.getReferencedElement()
	{ 	 return (com.tormera.openapi.sci.SciElement)(AsSciReference().ReferencedElement); 	} 

    void com.tormera.openapi.sci.SciReference.setReferencedElement(com.tormera.openapi.sci.SciElement element)
	{ 	AsSciReference().ReferencedElement = (Elrevia.SCI.SciElement)element; 	} 

	bool com.tormera.openapi.sci.SciReference.canSetReferencedElement(com.tormera.openapi.sci.SciElement element)
	{ 	return AsSciReference().CanSetReferencedElement((Elrevia.SCI.SciElement)element); 	} 

	string com.tormera.openapi.sci.SciReference.getReferenceText()
	{ 	return AsSciReference().ReferenceText; 	} 

	void com.tormera.openapi.sci.SciReference.setReferenceText(string text)
	{ 	AsSciReference().ReferenceText = text; 	} 

	bool com.tormera.openapi.sci.SciReference.canSetReferenceText(string text)
	{ 	return AsSciReference().CanSetReferenceText(text); 	} 

	com.tormera.openapi.sci.SciObject com.tormera.openapi.sci.SciReference.getOwner()
	{ 	 return (com.tormera.openapi.sci.SciObject)(AsSciReference().Owner); 	} 

	bool com.tormera.openapi.sci.SciObject.isReadOnly()
	{ 	return AsSciObject().ReadOnly; 	} 

	com.tormera.openapi.sci.SciProject com.tormera.openapi.sci.SciObject.getProject()
	{ 	return (com.tormera.openapi.sci.SciProject)(AsSciObject().Project); 	} 

	com.tormera.openapi.sci.SciFile com.tormera.openapi.sci.SciObject.getContainingFile()
	{ 	return (com.tormera.openapi.sci.SciFile)(AsSciObject().ContainingFile); 	} 

	/// <summary>
	/// User properties are read and written through the UserData indexer.
	/// </summary>
	Object com.tormera.openapi.sci.SciObject.getUserProperty(Object key)
	{ 	return AsSciObject().UserData[key]; 	} 

	com.tormera.openapi.sci.SciObject com.tormera.openapi.sci.SciObject.replace(com.tormera.openapi.sci.SciObject newObject)
	{ 	 return (com.tormera.openapi.sci.SciObject)(AsSciObject().Replace((Elrevia.SCI.SciObject)newObject)); 	} 

	com.tormera.openapi.sci.SciScope com.tormera.openapi.sci.SciObject.getContainingScope()
	{ 	return (com.tormera.openapi.sci.SciScope)(AsSciObject().ContainingScope); } 

	bool com.tormera.openapi.sci.SciObject.canDelete()
	{ 	return AsSciObject().CanDelete(); 	} 

	void com.tormera.openapi.sci.SciObject.delete()
	{ 	AsSciObject().Delete(); } 

	void com.tormera.openapi.sci.SciObject.setUserProperty(Object key, Object value)
	{ 	AsSciObject().UserData[key] = value; } 

	bool com.tormera.openapi.sci.SciObject.canReplace(com.tormera.openapi.sci.SciObject newObject)
	{ 	return AsSciObject().CanReplace((Elrevia.SCI.SciObject)newObject); 	} 

	com.tormera.openapi.sci.SciObject com.tormera.openapi.sci.SciObject.copy()
	{ 	return (com.tormera.openapi.sci.SciObject)(AsSciObject().Copy()); } 

	bool com.tormera.openapi.sci.SciObject.canCut()
	{ 	return AsSciObject().CanCut(); 	} 

	/// <summary>
	/// Positions are wrapped in JTextPositions for the openapi interface.
	/// </summary>
	com.tormera.openapi.sci.SciTextPositions com.tormera.openapi.sci.SciObject.getPositions()
	{ 	return new Elrevia.SCI.VS.JTextPositions(AsSciObject().Positions); } 

	com.tormera.openapi.sci.SciObject com.tormera.openapi.sci.SciObject.cut()
	{ 	return (com.tormera.openapi.sci.SciObject)(AsSciObject().Cut()); 	} 

	string com.tormera.openapi.sci.SciObject.getText()
	{ 	return AsSciObject().GetText(); 	} 

	string com.tormera.openapi.sci.SciObject.getLanguage()
	{ 	return AsSciObject().Language; 	} 

}
