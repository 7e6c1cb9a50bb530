/*
 * Represents a Delphi unit's top-level scope as a class element whose qualified name is the unit
 * name plus ".@unitclass". The unit name is set in AdjustNode from a UnitClassFakeNode and carried
 * over by CloneTo. The element can't be renamed or deleted and exposes no settable properties.
 * Position lookup only checks its field children. Pasting accepts fields and methods and writes
 * their text into the compilation unit at positions NewNodeHelper picks.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Text;
using Elrevia.SCI;
using Elrevia.SCI.Impl.Common;
using Elrevia.SCI.Impl.Common.Source;
using Elrevia.Delphi;

namespace Elrevia.SCI.Impl.Delphi
{
	[Serializable]
	internal class DelphiUnitClass : DelphiClassB, IUnitClass
	{
		/// <summary>
		/// Null until AdjustNode or CloneTo sets it, in which case GetQualifiedName returns just
		/// ".@unitclass".
		/// </summary>
		private string unitname;

		internal DelphiUnitClass(SourceFile file, SourceObject owner) : base(SciElementKind.UnitClass, file, owner)
		{
		}

		public sealed override SourceObject CloneTo(SourceFile file, SourceObject owner)
		{
			// The clone gets the same name, modifiers, unit name and copies of the children.
			DelphiUnitClass delphiUnitClass = new DelphiUnitClass(file, owner);
			delphiUnitClass.AdjustData(GetName(), modifiers);
			delphiUnitClass.unitname = unitname;
			CloneChildsTo(delphiUnitClass, file);
			return delphiUnitClass;
		}

		public override void AdjustNode([In] INode n)
		{
			// The base adjustment runs first. The unit name is only replaced when the node
			// converts to a UnitClassFakeNode; otherwise the earlier value stays.
			base.AdjustNode(n);
			UnitClassFakeNode unitClassFakeNode = NewParserHelper.Convert(n) as UnitClassFakeNode;
			if (unitClassFakeNode != null)
			{
				unitname = file.project.Helper.Characteristics.GetName(NewParserHelper.Convert(unitClassFakeNode.compiled));
			}
		}

		[return: MarshalAs(UnmanagedType.BStr)]
		public string GetUnitName()
		{
			return unitname;
		}

		[return: MarshalAs(UnmanagedType.BStr)]
		public override string GetQualifiedName()
		{
			return GetUnitName() + ".@unitclass";
		}

		public override SciObject ObjectAtPosition([In] SciObjectAtPositionLevel level, [In] int offset)
		{
			return VarsObjectAtPosition(level, offset);
		}

		/// <summary>
		/// Returns the result from the first DelphiField whose span contains the offset, counting
		/// both ends, so a field spanning 100 to 120 matches offset 120. Other children are
		/// skipped, and null is returned when nothing matches.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		internal SciObject VarsObjectAtPosition([In] SciObjectAtPositionLevel level, [In] int offset)
		{
			foreach (SciObject current in childs)
			{
				if (current is DelphiField)
				{
					SciTextPositions positions = current.Positions;
					if (positions.StartOffset <= offset && positions.EndOffset >= offset)
					{
						return (current as DelphiField).DelphiObjectAtPosition(level, offset);
					}
				}
			}
			return null;
		}

		public override void resolveColision([In] SciScope container)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		[return: MarshalAs(UnmanagedType.BStr)]
		public override string GuessNameAfterPaste([In] SciContainer container)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		protected override bool CanSetName([In] string newName)
		{
			return false;
		}

		protected override void doSetName([In] string name, [In] string oldQN)
		{
		}

		protected override bool CanDelete()
		{
			return false;
		}

		protected override void doDelete()
		{
		}

		[return: MarshalAs(UnmanagedType.BStr)]
		public override string GetTextToPaste([In] SciElementKind destContainerkind)
		{
			throw new Exception("do not ask GetText to paste");
		}

		/// <summary>
		/// Copies by parsing the file's entire current text into a new file, then returning the
		/// first DelphiUnitClass found in its namespace declarations. The enumerator is disposed in
		/// finally, and the method throws if no unit class is found.
		/// </summary>
		protected override SourceElement CopyElement()
		{
			string newBuffer = ((SciObject)file).GetText();
			SciFile sciFile = file.project.GetGenericFactory().NewFile(newBuffer);
			IEnumerator enumerator = sciFile.DeclaredElements.GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					SciObject sciObject = (SciObject)enumerator.Current;
					if (sciObject is SciNamespaceDeclaration)
					{
						foreach (object current in (sciObject as SciNamespaceDeclaration).Objects)
						{
							if (current is DelphiUnitClass)
							{
								SourceElement result = current as SourceElement;
								return result;
							}
						}
					}
				}
			}
			finally
			{
				IDisposable disposable = enumerator as IDisposable;
				if (disposable != null)
				{
					disposable.Dispose();
				}
			}
			throw new Exception("CopyElement failed");
		}

		protected override bool CanPaste([In] SciObject obj, [In] SciObject anchor, [In] bool before)
		{
			switch ((obj as SciElement).Kind)
			{
			case SciElementKind.Field:
			case SciElementKind.Method:
				return true;
			default:
				return false;
			}
		}

		/// <summary>
		/// The pasted object is copied, collisions are resolved against this unit, and its paste
		/// text is taken for a unit-class target. Methods get their body, or an empty begin/end
		/// block, appended. A zero position means nothing is inserted and null is returned.
		/// Otherwise the text is inserted, and the clone is placed among the children at that
		/// offset and queued for adjustment. References are synchronized only after the updater is
		/// disposed.
		/// </summary>
		protected override SciObject Paste([In] SciObject obj, [In] SciObject anchor, [In] bool before)
		{
			SourceElement sourceElement = obj.Copy() as SourceElement;
			sourceElement.resolveColision(this);
			string text = sourceElement.GetTextToPaste(SciElementKind.UnitClass);
			SourceElement sourceElement2 = null;
			using (IFileUpdater updater = file.GetUpdater())
			{
				if (sourceElement.Kind == SciElementKind.Method)
				{
					SciCodeBlock body = (sourceElement as SciMethod).Body;
					text = text + "\n" + ((body != null) ? body.GetText() : "begin\nend;\n");
				}
				sourceElement2 = (SourceElement)sourceElement.CloneTo(file, this);
				int num = 0;
				if (sourceElement.Kind == SciElementKind.Method)
				{
					num = NewNodeHelper.GetPositionForNewImpl((CompiledNode)NewParserHelper.Convert(updater.CompilationUnitNode));
				}
				else if (sourceElement.Kind == SciElementKind.Field)
				{
					// For fields, the position helper receives the text by reference and may
					// change it before insertion.
					num = NewNodeHelper.GetPositionForNewGlobalVar((CompiledNode)NewParserHelper.Convert(updater.CompilationUnitNode), ref text);
				}
				if (num != 0)
				{
					updater.Replace(num, num, text + "\n");
					childs.InsertAtPos(num, sourceElement2);
					SourceMember sourceMember = sourceElement2 as SourceMember;
					if (sourceMember != null)
					{
						updater.AddToAdjustList(sourceMember);
					}
				}
				else
				{
					sourceElement2 = null;
				}
			}
			if (sourceElement2 != null)
			{
				new ReferenceUpdater().SynchronizeReferences(obj as SciElement, sourceElement2);
			}
			return sourceElement2;
		}

		protected override SciPropertiesAsFlags GetReadible()
		{
			return SciPropertiesAsFlags.None | SciPropertiesAsFlags.None;
		}

		protected override SciPropertiesAsFlags GetWritable()
		{
			return SciPropertiesAsFlags.None;
		}

		protected override bool doCanSetProperty(SciProperty p)
		{
			return false;
		}

		protected override bool doCanClearProperty(SciProperty p)
		{
			return false;
		}

		protected override void doSetProperty(SciProperty p)
		{
		}

		public override void doClearProperty(SciProperty p)
		{
		}
	}
}
