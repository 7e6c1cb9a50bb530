namespace Elrevia.SCI.VS
{
	using System;
	using System.Collections;

	using com.tormera.openapi.sci.@enum;
	using EnvDTE;
#if SCI_OTHER_VERSION_NAMES
    // that version's namespaces, which no part holds
    using Elrevia.JSCI;
#endif

	/// <summary>
	/// Summary description for ClsFieldEvent.
	/// </summary>
	public partial class ClsFieldEvent : ClsField, SciCompoundMember, SciContainer
	{
		/// <summary>
		/// Wraps an event that is declared through a variable-like element, exposing it as a
		/// compound member and container with no accessors.
		/// </summary>
		internal ClsFieldEvent(IDependencyProject clsProject, CodeVariable codeVariable)
			: base(clsProject, codeVariable)
		{
		}

        internal ClsFieldEvent()
            : base(SciElementKind.Event)
		{
		}

		SciType SciCompoundMember.Type 
		{
			get
			{
				return ((SciVariable)base.AsObject()).Type;
			}
			set
			{
				((SciVariable)base.AsObject()).Type = value;
			}
		}
		bool SciCompoundMember.CanSetType(SciType type) 
		{
			return ((SciVariable)base.AsObject()).CanSetType(type);
		}

		/// <summary>
		/// Such an event has no accessors of its own, so the enumeration is always empty.
		/// </summary>
		System.Collections.IEnumerable SciCompoundMember.Accessors 
		{
			get
			{
				return StubEmptyEnumerable.GetInstance;
			}
		}

		/// <summary>
		/// The container's children are exactly its accessors, so it is always empty too.
		/// </summary>
		System.Collections.IEnumerable SciContainer.Objects 
		{
			get
			{
				return ((SciCompoundMember)this).Accessors;
			}
		}
		/// <summary>
		/// Pasting is never supported: CanPaste always answers false and Paste always returns null.
		/// </summary>
		SciObject SciContainer.Paste(SciObject obj, SciObject anchor, bool before)
		{
			return null;
		}
		bool SciContainer.CanPaste(SciObject obj, SciObject anchor, bool before)
		{
			return false;
		}

        ///////////////////////////////////////////////////
        // Privates
        ///////////////////////////////////////////////////

        private SciCompoundMember AsCompoundMember()
        {
            return this;
        }

        private SciContainer AsContainer()
        {
            return this;
        }

        #region COM Interface support
        /// <summary>
        /// The COM methods below only adapt types and delegate to the managed interface
        /// implementations.
        /// </summary>
        SciAccessorEnumeration com.tormera.openapi.sci.SciCompoundMember.accessors()
        {
            return new SciAccessorEnumerationAdapter(this.AsCompoundMember().Accessors);
        }

		com.tormera.openapi.sci.SciType com.tormera.openapi.sci.SciCompoundMember.getType()
		{
            return (com.tormera.openapi.sci.SciType)this.AsCompoundMember().Type;
		}

		void com.tormera.openapi.sci.SciCompoundMember.setType(com.tormera.openapi.sci.SciType type)
		{
            this.AsCompoundMember().Type = (SciType)type;
		}

		bool com.tormera.openapi.sci.SciCompoundMember.canSetType(com.tormera.openapi.sci.SciType type)
		{
            return this.AsCompoundMember().CanSetType((SciType)type);
		}
		com.tormera.openapi.sci.SciObject com.tormera.openapi.sci.SciContainer.paste(com.tormera.openapi.sci.SciObject obj, com.tormera.openapi.sci.SciObject anchor, bool before)
		{		
			return (com.tormera.openapi.sci.SciObject) this.AsContainer().Paste((SciObject)obj, (SciObject)anchor, before) ;
		}

		bool com.tormera.openapi.sci.SciContainer.canPaste(com.tormera.openapi.sci.SciObject obj, com.tormera.openapi.sci.SciObject anchor, bool before)
		{
            return this.AsContainer().CanPaste((SciObject)obj, (SciObject)anchor, before);
		}
		SciObjectEnumeration com.tormera.openapi.sci.SciContainer.objects()
		{
			return new SciObjectEnumerationAdapter( this.AsContainer().Objects );
		}
		#endregion
	}
}
