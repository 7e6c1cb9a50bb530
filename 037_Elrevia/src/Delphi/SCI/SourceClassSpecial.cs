/*
 * Wraps a parsed Pascal basic-type node as a source class: it reports record or enum kind from the
 * inner type node, exposes that node as Data, and removes the implements list's source text.
 */
using System;

using Elrevia.Delphi;
using Elrevia.Studio.ToolsAPI;
using Elrevia.SCI;

namespace Elrevia.Delphi.SCI
{
	// Object representing a special Pascal type: record, enum
	internal class SourceClassSpecial: SourceClass
	{
		internal SourceClassSpecial( SourceProject project, SciScope scope, NamedNode node, UnitNode unitNode ) : base( project, scope, node, unitNode )
		{
		}

		internal override SciElementKind Kind
		{
			get
			{
				// Any other node kind, or an inner kind other than Record or Enum, falls back to
				// Class.
				if( node.kind == Node.Kind.BasicType )
					switch(((BasicTypeNode)node).a.kind)
					{
						case Node.Kind.Record: return SciElementKind.Struct;
						case Node.Kind.Enum: return SciElementKind.Enum;
					}
				return SciElementKind.Class;
			}
		}

		internal override object Data
		{
			get { return((BasicTypeNode)node).a; }
			// A value that is not a Node is stored as null.
			set { ((BasicTypeNode)node).a = value as Node; }
		}

		internal override void DeletingInhList( SciInheritanceList sciList, Elrevia.Studio.CodeUpdater updater )
		{
			if( sciList==null || updater==null )
				return;
			using( project.InUpdate() )
			{
				// Reference comparison: lists other than this object's implements list are
				// ignored.
				if( (object)sciList==(object)this.implements )
				{
					Node n = ((AggregateNode)Data).a;
					// Removes the span of Data's a node, e.g. start 10 and end 25 deletes 15
					// characters.
					updater.Delete( n.startLoc, n.endLoc - n.startLoc );
				}
			}
		}

		public override SciObject Paste( SciObject obj, SciObject anchor, bool before )
		{
			return base.Paste( obj, anchor, before );
		}
	}
}
