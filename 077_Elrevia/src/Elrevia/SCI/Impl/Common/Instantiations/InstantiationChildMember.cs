/*
 * Adds member behaviour to an instantiation child: the owner is its containing class, and the
 * signature comes from the overridable GetSignature.
 */
using System;

using com.elrevia.tg.sci;

namespace Elrevia.SCI.Impl.Common.Instantiations
{
	internal class InstantiationChildMember : InstantiationChildElement, SciMember, com.elrevia.tg.sci.SciMember
    {
        /// <summary>
        /// The constructor is protected, so only derived types such as InstantiationChildProperty
        /// create members.
        /// </summary>
        protected InstantiationChildMember(SciElement owner, SciElement element)
            : base(owner, element)
        {
		}

		/// <summary>
		/// Casts owner to SciClass; a member wrapper whose owner is not a class throws
		/// InvalidCastException here.
		/// </summary>
		SciClass SciMember.ContainingClass
		{
			get
			{
				return  (SciClass)owner;
			}
		}

		/// <summary>
		/// Uses the virtual GetSignature, so an override reaches both signature getters.
		/// </summary>
		string SciMember.Signature
		{
			get
			{
				return  GetSignature();
			}
		}

		SciMemberDefinition SciMember.Definition
		{
			get
			{
				throw new Exception("The method or operation is not implemented.");
			}
		}

		private SciMember AsSciMember { get { return this; } }

		#region SciMember Members


		string com.elrevia.tg.sci.SciMember.getSignature()
		{
			return  AsSciMember.Signature;
		}

		com.elrevia.tg.sci.SciMemberDefinition com.elrevia.tg.sci.SciMember.getDefinition()
		{
			return (com.elrevia.tg.sci.SciMemberDefinition)(AsSciMember.Definition);
		}

		com.elrevia.tg.sci.SciClass com.elrevia.tg.sci.SciMember.getContainingClass()
		{
			return  (com.elrevia.tg.sci.SciClass)(AsSciMember.ContainingClass);
		}

		#endregion
	}
}
