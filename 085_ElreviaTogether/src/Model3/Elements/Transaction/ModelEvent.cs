/*
 * Holds a model change as an event type, a subject element and optional extra data, with no
 * setters. Events compare by value so that containers can drop repeats.
 */
using System;
using Elrevia.Together.OpenAPI3.Model.Elements;

namespace Elrevia.Together.Model3.Elements.Transaction
{
	
	internal class ModelEvent
	{
		private ModelEventType _enType;
		private ElementImpl _pSubject;
		private object _objAdditionalData;
		
		public ModelEvent(ModelEventType enType, ElementImpl objSubject):this(enType, objSubject, null)
		{
		}

        public ModelEvent(ModelEventType enType, ElementImpl objSubject, object objAdditionalData)
		{
			this._enType = enType;
			this._pSubject = objSubject;
			this._objAdditionalData = objAdditionalData;
		}
		
		public ModelEventType EventType
		{
			get
			{
				return _enType;
			}
		}
		public ElementImpl EventSubject
		{
			get
			{
				return _pSubject;
			}
		}
		public object AdditionalData
		{
			get
			{
				return _objAdditionalData;
			}
		}
		
		public bool IsEqual(ModelEvent objOtherEvent)
		{
			bool blnRes = false;
			// Subjects match by Id rather than identity, but AdditionalData is compared by
			// reference, so two events with equal but distinct data objects differ.
			if (_enType == objOtherEvent.EventType &&
				_pSubject.Id == objOtherEvent.EventSubject.Id && 
				_objAdditionalData == objOtherEvent.AdditionalData)
			{
				blnRes = true;
			}

			return blnRes;
		}

        public override bool Equals(Object obj)
		{
			return (obj is ModelEvent) && IsEqual((ModelEvent) obj);

		}
		public override int GetHashCode()
		{
            // The hash leaves out AdditionalData, which keeps it consistent with IsEqual, because
            // equal events always share type and subject Id.
            return _enType.GetHashCode() + _pSubject.Id.GetHashCode();
		}
	}
}
