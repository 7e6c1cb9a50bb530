/*
 * Abstract base for read-only source objects backed by a Delphi parse node: it keeps the node and
 * an SCI scope, reads the node's text out of the containing file, and reports positions through
 * the project's node helper. Copying and deleting are refused, and ReadOnly returns true.
 */
using System;
using com.elrevia.tg;
using com.elrevia.tg.sci;

using Elrevia.SCI;
using Elrevia.SCI.Impl.Common;
using Elrevia.SCI.Impl.Common.Source;
using Elrevia.SCI.Impl.JSciEnum;
using Elrevia.SCI.Impl.Delphi;
using Elrevia.SCI.Impl.Delphi.DeepObjects;
using Elrevia.SCI.Impl.Delphi.DeepObjects.Visitors;
using Elrevia.Studio.Delphi.STAPI;
using Elrevia.Delphi;

namespace Elrevia.SCI.Impl.Delphi.DeepObjects
{
	/// <summary>
	/// An base class that encapsulate deep objects
	/// </summary>
	internal abstract class DelphiDeepObject : SourceObjectBase
	{
		internal Elrevia.SCI.SciScope       scope;		
		internal Elrevia.Studio.Delphi.STAPI.IDelphiNode _node;

		internal DelphiDeepObject( Elrevia.SCI.Impl.Common.Source.SourceFile file, SourceObjectBase owner, Elrevia.SCI.SciScope scope, Elrevia.Studio.Delphi.STAPI.IDelphiNode node ) : base(file, owner)
		{			
			this.scope = scope;			
			_node = node;			
		}

		
		protected Elrevia.Studio.Delphi.STAPI.INodeHelper NodeHelper
		{ 
			get
			{
				// Fetched anew from the owning project on each access rather than stored in the
				// object.
				return (((Elrevia.SCI.SciObject)this).Project as DelphiProject).DeepNodeHelper;
			}			
		}

		protected virtual Elrevia.Studio.Delphi.STAPI.IDelphiNode Node
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return _node;
			}
		}


		/// <summary>
		/// Untyped accessor over the node: the setter stores null when the value is not an
		/// IDelphiNode, and the getter goes through the virtual Node, so subclasses overriding Node
		/// change what it returns.
		/// </summary>
		internal object Data
		{
			get
			{ 
				return Node; 
			}
			set
			{ 
				_node = value as Elrevia.Studio.Delphi.STAPI.IDelphiNode;
			}
		}

		
		public override string GetText()
		{
			if( file == null || Node == null )
				return String.Empty;
			
			// The cast assumes every node here is a Elrevia.Delphi.Node; another IDelphiNode
			// implementation throws InvalidCastException.
			Elrevia.Delphi.Node node = (Elrevia.Delphi.Node)Node;
			// Text is cut from the whole file text over the node's half-open range; startLoc 10
			// and endLoc 15 give the five characters at offsets 10 to 14.
			string text = ((Elrevia.SCI.SciObject)file).GetText().Substring( node.startLoc, node.endLoc - node.startLoc );

			return text;
		}

		public override SciTextPositions GetPositions()
		{
			// Without a node, (-1, -1) marks the object as having no position.
			if( Node != null )
				return new SciTextPositions( NodeHelper.GetStartLoc( Node ), NodeHelper.GetEndLoc( Node ) );
			else
				return new SciTextPositions( -1, -1 );
		}
	
			
		protected override Elrevia.SCI.Impl.Common.Source.SourceObjectBase Copy()
		{
			return null;
		}

		public override bool ReadOnly
		{
			get
			{
				return true;
			}
		}

		protected override bool CanDelete()
		{
			return false;
		}
	}

}
