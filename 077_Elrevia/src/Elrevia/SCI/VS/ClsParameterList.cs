/*
 * Abstract base for a member's parameter list. It keeps a cached ArrayList of ClsParameter
 * wrappers, built once in the constructor from the CodeParameters the subclass supplies.
 * Subclasses supply the code collection, the text read and write, and the code insertion for a
 * paste. This class handles checks, position finding and cache upkeep. A paste runs CanPaste, then
 * the subclass paste at the computed code position, inserts the result into the cache, and asks
 * the owner's project to fix the change. RefreshParameters rebinds each cached wrapper to the code
 * parameter at the same index.
 */
using System;
using System.Collections;

using EnvDTE;

namespace Elrevia.SCI.VS
{
	public abstract class ClsParameterList : SciParameterList, SciContainer, com.tormera.openapi.sci.SciParameterList, com.tormera.openapi.sci.SciContainer
	{
		ArrayList clsparameters;
		ClsElement owner;

		/// <summary>
		/// The owner must be assigned before getParameters runs, because that call reads the
		/// abstract CodeParameters, and the subclass override uses Owner before its own constructor
		/// body has run.
		/// </summary>
		internal ClsParameterList (ClsElement owner)
		{
			this.owner = owner;
			this.clsparameters = this.getParameters();
		}

		internal IDependencyProject OwnerProject ()
		{
			return ((ClsObject)this.owner).GetElementSite ();
		}

		internal ClsElement Owner ()
		{
			return this.owner;
		}

		internal SciParameterList AsParameterList ()
		{
			return this;
		}

		internal String GetParameterText ()
		{
			String textTemp = JoinParameterText (CodeParameters);
			return textTemp;
		}

		/// <summary>
		/// Parameter signatures are joined with commas, so two parameters a and b give "sigA,sigB".
		/// Once the text is non-empty, a comma is added before each later element even when that
		/// element is not a parameter and adds no text.
		/// </summary>
		internal static String JoinParameterText (CodeElements param)
		{
			String text = "";

			foreach (CodeElement codeElement in param)
			{
				if (!text.Equals (""))
					text += ",";
				
				if (codeElement.Kind == vsCMElement.vsCMElementParameter)
					text += ClsParameter.BuildSignature((CodeParameter)codeElement);
			}

			return text;
		}

		internal abstract CodeElements CodeParameters
		{
			get;
		}

		/// <summary>
		/// The cache and the code must have the same count, or this throws. Wrapper i is paired
		/// with code parameter i in enumeration order, then rebound and its qualified name
		/// refreshed.
		/// </summary>
		internal void RefreshParameters ()
		{

			if (this.clsparameters.Count != this.CodeParameters.Count)
				throw new Exception ("Number of parameters is changed was : " + this.clsparameters.Count + " now: " + this.CodeParameters.Count );


			IEnumerator e = this.CodeParameters.GetEnumerator();

			e.Reset();
			foreach (ClsParameter param in this.clsparameters)
			{
				e.MoveNext ();
				CodeParameter cp = (CodeParameter) e.Current;
			
				param.adjustFor ((CodeElement)cp);
				param.RefreshQualifiedName ();
			}
		}

		protected internal abstract String GetText ();
		protected internal abstract void SetText (String value);
		protected abstract ClsParameter paste (ClsParameter pastedParameter, Object position);
		
		/// <summary>
		/// Assigns the field as well as returning it. A null CodeParameters gives an empty list,
		/// and elements that are not parameters are skipped.
		/// </summary>
		private ArrayList getParameters ()
		{
			this.clsparameters = new ArrayList();

			CodeElements codeParameters = CodeParameters;
			if (codeParameters == null)
				return this.clsparameters;
			foreach (CodeElement parameterElement in codeParameters)
			{
				switch (parameterElement.Kind)
				{
					case vsCMElement.vsCMElementParameter:
					{
						CodeParameter codeParameter = (CodeParameter)parameterElement;
						this.clsparameters.Add (new ClsParameter (this.Owner (), codeParameter));
						break;
					}
				}
			}

			return this.clsparameters;
		}

		/// <summary>
		/// Returns a copy, so callers cannot change the cache.
		/// </summary>
		System.Collections.IEnumerable SciParameterList.Parameters
		{
			get
			{
				return new System.Collections.ArrayList (this.clsparameters);
			}
		}

		String SciParameterList.Text
		{
			get
			{
				return GetText();
			}
			set
			{
				// If CanSetText refuses, the assignment is silently ignored.
				if (!this.AsParameterList ().CanSetText(value))
					return;
				SetText (value);
			}
		}

		/// <summary>
		/// The subclass hook runs first; after it, a read-only property owner still refuses.
		/// </summary>
		bool SciParameterList.CanSetText (String text)
		{
			if (!customCanSetText (text))
				return false;

			if (this.Owner ().Kind == SciElementKind.Property && this.Owner ().SciProperties[SciProperty.ReadOnly])
				return false;

			return true;
		}

		System.Collections.IEnumerable SciContainer.Objects
		{
			get
			{
				return this.AsParameterList ().Parameters;
			}
		}

		SciObject SciContainer.Paste (SciObject obj, SciObject anchor, bool before)
		{
			if (!((SciContainer)this.AsParameterList ()).CanPaste (obj, anchor, before))
				return null;

			ClsParameter objectToPaste = obj as ClsParameter;
			if (objectToPaste == null)
				return null;

			// A null anchor is allowed and means a list end; any anchor that is not a ClsParameter
			// makes the paste fail.
			ClsParameter anchorToPaste = anchor as ClsParameter;

			// if anchor is illegal the paste fails
			if (anchor != null && anchorToPaste == null)
				return null;

			// If the subclass paste returns null, the cache and the project are left unchanged.
			ClsParameter pastedParameter = paste (objectToPaste, getPosition (anchorToPaste, before));
			if (pastedParameter == null)
				return null;

			addPastedParameter (pastedParameter, anchorToPaste, before);
			
			this.OwnerProject ().FixElementChange(this.Owner ());
			return pastedParameter;
		}

		bool SciContainer.CanPaste (SciObject obj, SciObject anchor, bool before)
		{
			if (!customCanPaste (obj, anchor, before))
				return false;

			// Refuses when the owner is deleted or read-only, when the object is not a live
			// ClsParameter, or when the anchor is deleted or belongs to another list. A null
			// anchor passes once the object checks succeed.
			SciElement owner = this.Owner ().SavePreviousQualifiedName ();

			if (owner.Deleted || ((SciObject)owner).ReadOnly)
				return false;

			ClsParameter objectToPaste = obj as ClsParameter;
			if (objectToPaste == null)
				return false;

			if (((SciElement)objectToPaste.SavePreviousQualifiedName ()).Deleted)
				return false;

			if (anchor == null)
				return true;

			// anchor must be a ClsParameter
			ClsParameter anchorToPaste = anchor as ClsParameter;
			if (anchorToPaste == null)
				return false;

			if (((SciElement)anchorToPaste.SavePreviousQualifiedName ()).Deleted)
				return false;

			// anchor must be contained in this parameterlist
			if ((object)anchorToPaste.SavePreviousQualifiedName ().Owner != (object)this)
				return false;

			return true;
		}

		protected internal virtual bool customCanSetText (String text)
		{
			return true;
		}

		protected internal virtual bool customCanPaste (SciObject sciObj, SciObject anchor, bool before)
		{
			return true;
		}
	
		/// <summary>
		/// When the anchor is in the cache, the new parameter goes directly before or after it; for
		/// [a,b] with anchor a and previous false the result is [a,new,b]. Otherwise it goes to the
		/// front when previous is true and to the end when it is false.
		/// </summary>
		private void addPastedParameter (ClsParameter pastedParameter, ClsParameter ClsAnchor, bool previous)
		{
			if (this.clsparameters.Contains (ClsAnchor))
			{
				int index = this.clsparameters.BinarySearch (ClsAnchor);
				this.clsparameters.Insert (previous ? index : index+1, pastedParameter);
				return;
			}

			if (previous)
			{
				this.clsparameters.Insert (0, pastedParameter);
				return;
			}

			this.clsparameters.Add (pastedParameter);
			return;
		}

		/// <summary>
		/// Returns either 0 or the code element after which to insert. For [a,b,c] with anchor b
		/// and before true it returns a's element; with no anchor and before false it returns c's
		/// element; an anchor at index 0 with before true gives 0.
		/// </summary>
		private Object getPosition (ClsParameter ClsAnchor, bool before)
		{
			// Position 0 means the start of the list; otherwise the new parameter follows the
			// code element given as the position.
			if (ClsAnchor == null)
			{
				if (before || this.clsparameters.Count == 0)
					return 0;
				return ((ClsObject)this.clsparameters[this.clsparameters.Count - 1]).GetCodeElement ();
			}

			if (before)
			{
				int index = this.clsparameters.IndexOf (ClsAnchor);
				if (index <= 0)
					return 0;
				return ((ClsObject)this.clsparameters[index - 1]).GetCodeElement ();
			}

			return ((ClsObject)ClsAnchor).GetCodeElement ();
		}

		/// <summary>
		/// Generates the name from the current code parameters.
		/// </summary>
		protected String getSafeParameterName()
		{
			return ClsUtil.GenerateParameterName (this.CodeParameters);
		}

		private SciContainer sciContainer
		{
			get
			{
				return this;
			}
		}

		com.tormera.openapi.sci.@enum.SciParameterEnumeration com.tormera.openapi.sci.SciParameterList.parameters ()
		{
			return new SciParameterEnumerationAdapter (this.AsParameterList ().Parameters);
		}

		String com.tormera.openapi.sci.SciParameterList.getText ()
		{
			return this.AsParameterList ().Text;
		}

		void com.tormera.openapi.sci.SciParameterList.setText (String text)
		{
			this.AsParameterList ().Text = text;
		}

		bool com.tormera.openapi.sci.SciParameterList.canSetText (String text)
		{
			return this.AsParameterList ().CanSetText (text);
		}

		com.tormera.openapi.sci.SciObject com.tormera.openapi.sci.SciContainer.paste (com.tormera.openapi.sci.SciObject obj, com.tormera.openapi.sci.SciObject anchor, bool before)
		{
			return (com.tormera.openapi.sci.SciObject)this.sciContainer.Paste ((SciObject)obj, (SciObject)anchor, before);
		}

		bool com.tormera.openapi.sci.SciContainer.canPaste (com.tormera.openapi.sci.SciObject obj, com.tormera.openapi.sci.SciObject anchor, bool before)
		{
			return this.sciContainer.CanPaste ((SciObject)obj, (SciObject)anchor, before);
		}

		com.tormera.openapi.sci.@enum.SciObjectEnumeration com.tormera.openapi.sci.SciContainer.objects ()
		{
			return new SciObjectEnumerationAdapter (this.sciContainer.Objects);
		}
	}
}
