/*
 * Turns an XML refactoring description into an ExternalModification. from reads the Kind attribute
 * and recognizes the change-params and rename kinds. Only for a rename does it read the Project
 * and Symbol child attributes, decoded with XmlConvert.DecodeName, and normalize then builds the
 * dotted element path. For other kinds ElementName, NewName and NewSignature stay null.
 */
using System;
using System.Xml;

using Elrevia.Studio.Refactoring;

namespace VFS
{
	internal class RefactoringInfo : ExternalModification
	{
		internal string projectName;
		internal string personality;
		internal string nameSpace;
		internal string parentClass;
		internal string oldName;
		internal string newName;
		internal string symbolKind;
		internal string symbolType;
		internal string paramSig;		
		internal string returnSig;		

		internal string the_name;
		internal string the_new_name;
		internal string the_path;

		/// <summary>
		/// Stays Other unless the Kind attribute matches one of the two recognized kinds.
		/// </summary>
		internal ExternalModificationKind the_kind = ExternalModificationKind.Other;

		private RefactoringInfo() {}
		
		internal static RefactoringInfo from(XmlNode info) 
		{
			RefactoringInfo result = new RefactoringInfo();
			// A missing Kind attribute, or on a rename any missing Project or Symbol element or
			// attribute, ends in a NullReferenceException when .Value is read.
			string kind = info.Attributes["Kind"].Value;
			if(kind.Equals(RefactoringKinds.ChangeParamsKind)) {
				result.the_kind = ExternalModificationKind.SignateChanged;
			}
			else if(kind.Equals(RefactoringKinds.RenameRefactoringKind)) {
				result.the_kind =ExternalModificationKind.Renamed;
			}
			if(result.the_kind == ExternalModificationKind.Renamed) {
				result.projectName =XmlConvert.DecodeName( info["Project"].Attributes["Name"].Value);
				result.personality =XmlConvert.DecodeName( info["Project"].Attributes["Personality"].Value);
				result.nameSpace = XmlConvert.DecodeName(info["Symbol"].Attributes["Namespace"].Value);
				result.oldName = XmlConvert.DecodeName(info["Symbol"].Attributes["OldName"].Value);
				result.newName = XmlConvert.DecodeName(info["Symbol"].Attributes["NewName"].Value);
				result.symbolKind = XmlConvert.DecodeName(info["Symbol"].Attributes["Kind"].Value);
				result.symbolType = XmlConvert.DecodeName(info["Symbol"].Attributes["Type"].Value);
				result.parentClass = XmlConvert.DecodeName(info["Symbol"].Attributes["ParentClass"].Value);
				result.paramSig = XmlConvert.DecodeName(info["Symbol"].Attributes["ParamSignature"].Value);
				result.returnSig = XmlConvert.DecodeName(info["Symbol"].Attributes["ReturnSignature"].Value);
			}
			result.normalize();
			return result;
		}

		public override string ToString() 
		{
			return "Refactoring("+the_kind+"): proj="+projectName+" pres="+personality
				+" ns="+nameSpace+" old="+oldName+" new="+newName
				+" symkind="+symbolKind+" symtype="+symbolType
				+" sign="+paramSig+" parent_class="+parentClass+" return="+returnSig+";"; 
		}

		private void normalize()
		{
			// Builds namespace, parent class, old name and parameters, e.g. "A.B", "C", "M", "int"
			// gives "A.B.C.M(int)"; an empty parent or signature is skipped, giving "A.B.M".
			if(the_kind == ExternalModificationKind.Renamed) {
				the_path = nameSpace;
				if(parentClass != null && parentClass.Length > 0) {
					the_path += "." + parentClass;
				}
				the_path += "." +oldName;
				if(paramSig != null && paramSig.Length > 0) {
					the_path += "(" + paramSig + ")";
				}
				the_new_name = newName;
				// NewSignature stays null for renames.
				the_name = null;
			}				
		}

		public ExternalModificationKind Kind{
			get{return the_kind;}
		}

		public string ElementName {
			get{return the_path;}
		}

		public string NewName {
			get{return the_new_name;}
		}

		public string NewSignature {
			get{return the_name;}
		}
	}
}
