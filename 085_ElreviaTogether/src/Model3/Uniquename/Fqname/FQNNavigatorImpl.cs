using Elrevia.Together.OpenAPI3.Model.Utils.FQName;

namespace Elrevia.Together.Model3.Uniquename.Fqname
{
	/// <summary>
	/// This object serves as navigator for 'Full Qualified Name'.
	/// Navigates an IFQN object up and down.
	/// </summary>
	internal class FQNNavigatorImpl: IFQNNavigator
	{
		public FQNNavigatorImpl( IFQName objFQN )
		{
			m_objFQN = objFQN;


			// The chain count is read once; later changes to the name's chain are not seen by this
			// navigator.
			m_nChainCount = m_objFQN.getLocationChain().getCount();
			// The focus starts on personal data, at index equal to the chain count.
			MoveToBottom();
		}

		#region interface IFQNNavigator members

		/// <summary>
		/// Moves the focus on the top element.
		/// </summary>
		public void MoveToTop()
		{
			// With an empty chain there is no top term, so the focus stays on personal data.
			if( m_nChainCount > 0 )
			{
				m_ePosition = Position.OnTop;
				m_nChainIndex = 0;
			}
			else
			{
				MoveToBottom();
			}
		}

		/// <summary>
		/// Moves the focus on personal data.
		/// </summary>
		public void MoveToBottom()
		{
			m_ePosition = Position.OnBottom;
			m_nChainIndex = m_nChainCount;
		}

		/// <summary>
		/// Gets a value indicating wether the focus can be moved
		/// up (from personal data to an element or from an element 
		/// to the top level).
		/// </summary>
		public bool CanMoveUp()
		{
			bool bCanMoveUp = false;
			if( 0 < m_nChainCount )
			{
				// Index 0 is the top, so moving up stops there; with two chain terms, moving up
				// from bottom goes 2, 1, 0.
				bCanMoveUp = ( m_nChainIndex > 0 );
			}
			return bCanMoveUp;
		}

		/// <summary>
		/// Moves the focus up (from personal data to an element or from an element 
		/// to the top level).
		/// </summary>
		/// <returns>true if the focus was moved up</returns>
		public bool MoveUp()
		{
			bool bMoved = false;
			if( CanMoveUp() )
			{
				m_nChainIndex--;

				UpdatePosition();

				bMoved = true;
			}
			return bMoved;
		}

		/// <summary>
		/// Gets a value indicating wether the focus can be moved
		/// down (from personal data to an element or from an element 
		/// to the top level).
		/// </summary>
		public bool CanMoveDown()
		{
			bool bCanMoveDown = false;
			if( 0 < m_nChainCount )
			{
				// Once on the bottom, moving down is refused, so the index never goes past the
				// chain count.
				bCanMoveDown = ( m_ePosition != Position.OnBottom );
			}
			return bCanMoveDown;
		}

		/// <summary>
		/// Moves the focus down (from personal data to an element or from an element 
		/// to the top level).
		/// </summary>
		/// <returns>true if the focus was moved down</returns>
		public bool MoveDown()
		{
			bool bMoved = false;
			if( CanMoveDown() )
			{
				m_nChainIndex++;

				UpdatePosition();

				bMoved = true;
			}
			return bMoved;
		}

		/// <summary>
		/// Retrieves the metaclass ot the element currently
		/// on focus.
		/// </summary>
		/// <returns>The metaclass ot the element currently
		/// on focus.</returns>
		public string getMetaclass()
		{
			string sMetaclass = "";
			if( m_ePosition == Position.OnBottom )
			{
				sMetaclass = m_objFQN.getMetaclass();
			}
			else
			{
				// Only valid while the index is below the chain count, which holds for any
				// position other than bottom.
				sMetaclass = m_objFQN.getLocationChain().getFQNChainTerm( m_nChainIndex ).getMetaclass();
			}
			return sMetaclass;
		}

		/// <summary>
		/// Retrieves the personal data ot the element or personal data
		/// currently on focus.
		/// </summary>
		/// <returns>The personal data ot the element or personal data
		/// on focus.</returns>
		public IFQNTerm getPersonalData()
		{
		    IFQNTerm obj = null;
			if( m_ePosition == Position.OnBottom )
			{
				obj = m_objFQN.getPersonalData();
			}
			else
			{
			    obj = m_objFQN.getLocationChain().getFQNChainTerm( m_nChainIndex ).getPersonalData();
			}
		    return obj;
		}

		private void UpdatePosition()
		{
			if( m_nChainCount > 0 )
			{
				if( m_nChainIndex == 0 )
				{
					// Index 0 counts as top even when the chain has a single term.
					m_ePosition = Position.OnTop;
				}
				else if( m_nChainIndex >= m_nChainCount )
				{
					// An index at or past the count means personal data, not a chain term.
					m_ePosition = Position.OnBottom;
				}
				else
				{
					m_ePosition = Position.OnChain;
				}
			}
			else
			{
				m_ePosition = Position.OnBottom;
			}
		}

		#endregion

		#region variables
		IFQName m_objFQN;
		int m_nChainCount;
		Position m_ePosition;
		int m_nChainIndex;
		#endregion

		private enum Position { OnTop, OnBottom, OnChain };
	}
}
