/*
 * Implements a performer that deletes the diagram element behind a reference. The check always
 * allows deletion unless a subclass overrides DoCanDelete. The delete action reruns that check
 * before calling DoDelete.
 */
using Elrevia.Together.DesignModel.DSModel;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Extension.Performers;
using Elrevia.Together.OpenAPI3.Model.Utils.Filing;
namespace Elrevia.Together.ModelBasics.BasicPerformers
{
	/// <summary>Default implementation of ref deletion</summary>
	public class BasicRefDeletePerformer : BasicPerformer
	{
		public BasicRefDeletePerformer() : base()
		{
		}//BasicRefDeletePerformer
		protected override void
				DoPerform(int nAction)
		{
			switch (nAction)
			{
			case PerformerInput.CAN_PERFORM:
				PerformCanDelete();//Performe_canPerform
				break;
			case PerformerInput.DO_PERFORM:
				PerformDelete();//Performe_doPerform
				break;
			}//switch
		}//doPerform
		protected Reference InputReference
		{
			get
			{
				return (PerformerInput.getData
								(PerformerInput.REFERENCE_ARGUMENT) as Reference);
			}//get
		}//InputReference
		protected ReferenceCollection InputRefCollection
		{
			get
			{
				return (PerformerInput.getData
								(PerformerInput.REF_COLLECTION_ARGUMENT) as ReferenceCollection);
			}//get
		}//InputRefCollection
		protected virtual bool
				DoCanDelete(Reference objReference, ReferenceCollection objRefCollection)
		{
			return true;
		}//doCanDelete
		/// <summary>
		/// Returns true only when a diagram element for the reference was found and deleted, and
		/// false when none is found.
		/// </summary>
		protected virtual bool
				DoDelete(Reference objReference, ReferenceCollection objRefCollection)
		{
			bool bValue = false;
			IDSElement dsShapeOne = FindDSElement(objReference);
			if (dsShapeOne != null)
			{
				dsShapeOne.Delete();
				bValue = true;
			}//if
			return bValue;
		}//doDelete
		private void PerformCanDelete()
		{
			PerformerOutput.AsObject = DoCanDelete(InputReference, InputRefCollection);
		}//doPerform
		/// <summary>
		/// The check runs through PerformCanDelete and its result is read back from the output. The
		/// output is then reset to false, so a refused or failed delete reports false.
		/// </summary>
		private void PerformDelete()
		{
			//реализация в двух методах !
			PerformCanDelete(); //вызывать Doperform нельзя !!!
			bool bCanPerform = PerformerOutput.AsBool;
			PerformerOutput.AsObject = false;
			if (bCanPerform)
			{
				PerformerOutput.AsObject = DoDelete(InputReference, InputRefCollection);
			}//if
		}//canPerform
	}//BasicRefDeletePerformer
}//namespace Elrevia.Together.ModelBasics.BasicPerformers
