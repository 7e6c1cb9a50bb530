/*
 * Splits a container's elements into four lists by kind: nodes, links, reference collections and
 * references. DeltaProcessor reads the node, reference-collection and reference lists.
 */
using System.Collections;

namespace Elrevia.Together.Model3.Elements.Transaction
{
	internal class ElementContainerContent
	{
		public System.Collections.ArrayList m_arrNodes;
		public System.Collections.ArrayList m_arrLinks;
		public System.Collections.ArrayList m_arrRefCollections;
		public System.Collections.ArrayList m_arrReferences;

		public ElementContainerContent()
		{
			m_arrNodes = new ArrayList();
			m_arrLinks = new ArrayList();
			m_arrRefCollections = new ArrayList();
			m_arrReferences = new ArrayList();
		}
	}
}
