/*
 * Describes an update request: either the single shared total-update instance or a per-entity
 * request carrying an entity id. The constructor is private, so requests come only from the two
 * static factories.
 */
using System;

namespace Elrevia.Together.Model3.Elements
{
	
	internal class ExternalRequest
	{
		private const int TOTAL_UPDATE = 1;
		private const int SINGLE_ENTITY_UPDATE = 2;

		private static ExternalRequest totalUpdate = new ExternalRequest(ExternalRequest.TOTAL_UPDATE);

		private int requestType;
		/// <summary>
		/// Stays -1 for the total-update instance, so its getId returns -1.
		/// </summary>
		protected internal int myEntityId = - 1;
		private ExternalRequest(int type)
		{
			requestType = type;
		}
		public static ExternalRequest getTotalUpdate()
		{
			return totalUpdate;
		}
		public static ExternalRequest newSingleUpdate(int id)
		{
			ExternalRequest request = new ExternalRequest(ExternalRequest.SINGLE_ENTITY_UPDATE);
			request.myEntityId = id;
			return request;
		}
		public virtual bool isTotalUpdate()
		{
			return (this.requestType == ExternalRequest.TOTAL_UPDATE);
		}
		public virtual int getId()
		{
			return this.myEntityId;
		}
		public  override bool Equals(System.Object other)
		{
			if (((System.Object) other == null) || !(other is ExternalRequest))
			{
				return false;
			}
			else if (other.GetHashCode() == totalUpdate.GetHashCode())
			{
				return true;
			}
			else if (((ExternalRequest) other).getId() == this.getId())
			{
				return true;
			}
			else
			{
				return false;
			}
		}
	}
}
