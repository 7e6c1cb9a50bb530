/*
 * Collects SciElements for a copy or move into a SciContainer. AddElement accepts each element
 * that IsValid approves, which by default is every one, and derived classes carry out CopyTo and
 * MoveTo. The bridge members convert arguments with as, so a foreign object arrives as null. They
 * also turn SciActionFailedException into its com.elrevia.tg.sci counterpart.
 */
using System;
using System.Collections;

using Elrevia.SCI;
using Elrevia.SCI.Impl;
using Elrevia.SCI.Impl.JSciEnum;

namespace Elrevia.SCI.Impl.Common
{
	public abstract class Transferable : SciTransferable, com.elrevia.tg.sci.SciTransferable
	{
		protected ArrayList list;

		#region constructors

		protected Transferable()
		{
			list = new ArrayList();
		}

		#endregion

		/// <summary>
		/// A rejected element throws SciActionFailedException and is not added; duplicates are not
		/// filtered.
		/// </summary>
		void SciTransferable.AddElement(SciElement element)
		{
			if(!IsValid(element))
				throw new SciActionFailedException();
			list.Add(element);
		}

		#region SciTransferable implementation

		protected abstract void CopyTo(SciContainer container);

		protected abstract void MoveTo(SciContainer container);

		protected virtual bool IsValid(SciElement e)
		{
			return true;
		}

		void SciTransferable.CopyTo(SciContainer container)
		{
			CopyTo(container);
		}

		void SciTransferable.MoveTo(SciContainer container)
		{
			MoveTo(container);
		}

		#endregion

		#region jsci bridge implementation

		SciTransferable AsSciTransferable
		{
			get {
				return this;
			}
		}

		void com.elrevia.tg.sci.SciTransferable.addElement (com.elrevia.tg.sci.SciElement element)
		{
			try {
				AsSciTransferable.AddElement (element as SciElement);
			} catch (SciActionFailedException) {
				throw new com.elrevia.tg.sci.SciActionFailedException ();
			}
		}

		void com.elrevia.tg.sci.SciTransferable.moveTo (com.elrevia.tg.sci.SciContainer container)
		{
			try {
				AsSciTransferable.MoveTo (container as SciContainer);
			} catch (SciActionFailedException) {
				throw new com.elrevia.tg.sci.SciActionFailedException ();
			}
		}

		void com.elrevia.tg.sci.SciTransferable.copyTo (com.elrevia.tg.sci.SciContainer container)
		{
			try {
				AsSciTransferable.CopyTo (container as SciContainer);
			} catch (SciActionFailedException) {
				throw new com.elrevia.tg.sci.SciActionFailedException ();
			}
		}

		#endregion
	}
}
