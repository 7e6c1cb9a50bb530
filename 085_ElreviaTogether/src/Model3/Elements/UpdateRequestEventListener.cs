/*
 * Turns notification events into model update calls according to their message code. The
 * total-update code forces a full refresh. The partial-update code feeds each ID from the attached
 * DeltaSource to ProcessExternalChanges. The parse-start code calls preStartParse. The first two
 * return EXECUTED; every other message, parse start included, returns NOTCLAIMED.
 */
using System;
using Elrevia.Together.OpenAPI3.Notify;
using Elrevia.Together.OpenAPI3.Model.Enums;

namespace Elrevia.Together.Model3.Elements
{
	
	internal class UpdateRequestEventListener : EventListener
	{
		private const int TOTAL_UPDATE_REQUIRED = 4;
		private const int PARTIAL_UPDATE_REQUEST = 5;
		private const int PARSE_STARTED = 6;
		private const int EXECUTED = 0;
		private const int NOTCLAIMED = 1;
		private const int ELK_INSTANCE = 0;

		private ModelImpl model;
		
		internal UpdateRequestEventListener(ModelImpl model)
		{
			this.model = model;
		}
		
		public virtual int Notify(Elrevia.Together.OpenAPI3.Notify.TgEvent anEvent)
		{
			if (((TgBaseEvent) anEvent).Message == TOTAL_UPDATE_REQUIRED)
			{
				model.ForceTotalUpdate();
				return EXECUTED;
			}
			
			if (((TgBaseEvent) anEvent).Message == PARTIAL_UPDATE_REQUEST)
			{
				// Parameters is cast to DeltaSource without a check, so a partial-update event
				// must carry one.
				Elrevia.Together.Model3.Elements.ExternalUpdate.DeltaSource delta = (Elrevia.Together.Model3.Elements.ExternalUpdate.DeltaSource) ((TgBaseEvent) anEvent).Parameters;
				
				IdEnumeration iter = delta.changedElements();
                while (iter.hasMoreElements())
                {
                    int id = iter.next();
                    model.ProcessExternalChanges(id);
                }

                iter = delta.deletedElements();
				while (iter.hasMoreElements())
				{
					int id = iter.next();
					model.ProcessExternalChanges(id);
				}

                // Changed elements are processed a second time after the deletions; for example,
                // changed {3} and deleted {5} gives calls for 3, then 5, then 3 again.
                iter = delta.changedElements();
                while (iter.hasMoreElements())
                {
                    int id = iter.next();
                    model.ProcessExternalChanges(id);
                }
                return EXECUTED;
			}
			if(((TgBaseEvent) anEvent).Message == PARSE_STARTED)
			{
				model.preStartParse();
			}
			return NOTCLAIMED;
		}
		
		public virtual int GetEventListenerKind()
		{
			return ELK_INSTANCE;
		}
		
		public virtual System.String GetEventListenerID()
		{
			return this.ToString();
		}
	}
}
