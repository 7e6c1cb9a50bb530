namespace com.tormera.modules.impl.ocl.gdmBridge.model
{
	using openApi = Elrevia.Together.OpenAPI3;
	/// <summary> This class represents a reversed link. The user uses '.' to access attributes or linked elements, but
	/// in UML it is possible that the user sees the same attribute from the other point of view (sees the same link
	/// from the couple of linked classes). This class represents a reversed link.
	/// </summary>
	/// <since>  ECLIPSE-1.0-I20040114
	/// </since>
	public class ReversedLink
	{
		/// <summary>
		/// The wrapper lets buildProperty tell reversed navigation apart from a plain entity and
		/// read the link's Source end instead of its Destination.
		/// </summary>
		private openApi.Model.Elements.Entity link;
		
		/// <summary> Construct a reversed link based on the received link.</summary>
		/// <param name="link">The link belonging to this reversed link.
		/// </param>
		/// <since>  ECLIPSE-1.0-I20040114
		/// </since>
		public ReversedLink(openApi.Model.Elements.Entity link)
		{
			this.link = link;
		}

		/// <summary> Returns the link belonging to this reversed link.</summary>
		/// <returns> The link.
		/// </returns>
		public virtual openApi.Model.Elements.Entity getLink()
		{
			return link;
		}
	}
}
