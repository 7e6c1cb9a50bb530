/*
 * Merges a source CodeDOM type declaration into a target in place, keeping the target's member
 * objects where possible. Execute copies the name and attributes and indexes target members by
 * key. It pairs each source member with the first compatible target member and updates matched
 * fields and InitializeComponent. It then drops unpaired target fields and inserts unpaired source
 * members. Each merger runs once, through MergeType.
 */
using System;
using System.CodeDom;
using System.Collections.Generic;

namespace Elrevia.Studio.Host
{
	public class CodeTypeMerger
	{
		/// <summary>
		/// Maps each member key from MemberName to the positions of every target member with that
		/// key, compared with stringComparer, so overloads share one list.
		/// </summary>
		private readonly Dictionary<string, List<int>> targetMembers;
		private readonly CodeTypeDeclaration target;
		private readonly CodeTypeDeclaration source;
		private readonly StringComparer stringComparer;
		/// <summary>
		/// Marks target positions paired with a source member; unmarked fields are deleted after
		/// the pairing pass.
		/// </summary>
		private bool[] usedTargetMembers;

		private CodeTypeMerger(CodeTypeDeclaration target, CodeTypeDeclaration source, bool caseInsensitive)
		{
			this.target = target;
			this.source = source;
			this.stringComparer = caseInsensitive ? (StringComparer) StringComparer.InvariantCultureIgnoreCase : (StringComparer) StringComparer.InvariantCulture;
			this.targetMembers = new Dictionary<string, List<int>>(this.stringComparer);
		}

		private bool MembersMatch(CodeTypeMember member1, CodeTypeMember member2)
		{
			if (member1.GetType() != member2.GetType())
			{
				return false;
			}
			if (member1 is CodeMemberMethod)
			{
				return CodeDomUtils.IsSameSignaure((CodeMemberMethod) member1, (CodeMemberMethod) member2);
			}
			return true;
		}

		/// <summary>
		/// Returns the first target position with the same key, the same CLR member type and, for
		/// methods, the same signature; -1 when none exists.
		/// </summary>
		private int FindBestMatch(CodeTypeMember member)
		{
			List<int> intList;
			if (!this.targetMembers.TryGetValue(this.MemberName(member), out intList))
			{
				return -1;
			}
			foreach (int index in intList)
			{
				if (this.MembersMatch(member, this.target.Members[index]))
				{
					return index;
				}
			}
			return -1;
		}

		/// <summary>
		/// Constructors and static constructors get fixed keys, so they pair regardless of their
		/// Name.
		/// </summary>
		private string MemberName(CodeTypeMember member)
		{
			if (member is CodeConstructor)
			{
				return ".ctor";
			}
			if (member is CodeTypeConstructor)
			{
				return ".cctor";
			}
			return member.Name;
		}

		private void BuildTargetMembers()
		{
			for (int index = 0; index < this.target.Members.Count; ++index)
			{
				string key = this.MemberName(this.target.Members[index]);
				List<int> intList;
				if (!this.targetMembers.TryGetValue(key, out intList))
				{
					intList = new List<int>();
					this.targetMembers[key] = intList;
				}
				intList.Add(index);
			}
			// Positions stay valid through the pairing pass because that pass only replaces
			// members in place and never inserts or removes.
			this.usedTargetMembers = new bool[this.target.Members.Count];
		}

		private void Execute()
		{
			if (!this.stringComparer.Equals(this.source.Name, this.target.Name))
			{
				this.target.Name = this.source.Name;
			}
			if (!this.target.Attributes.Equals((object) this.source.Attributes))
			{
				this.target.Attributes = this.source.Attributes;
			}
			this.BuildTargetMembers();
			List<CodeTypeMember> newMembers = new List<CodeTypeMember>();
			foreach (CodeTypeMember codeTypeMember in this.source.Members)
			{
				int index = this.FindBestMatch(codeTypeMember);
				if (index != -1)
				{
					if (codeTypeMember is CodeMemberMethod)
					{
						// Among matched methods only InitializeComponent changes: its attributes
						// and whole statement list are taken from the source, while other matched
						// methods keep the target body.
						if (codeTypeMember.Name == "InitializeComponent")
						{
							CodeMemberMethod codeMemberMethod1 = (CodeMemberMethod) codeTypeMember;
							CodeMemberMethod codeMemberMethod2 = (CodeMemberMethod) this.target.Members[index];
							if (!codeMemberMethod2.Attributes.Equals((object) codeMemberMethod1.Attributes))
							{
								codeMemberMethod2.Attributes = codeMemberMethod1.Attributes;
							}
							codeMemberMethod2.Statements.Clear();
							codeMemberMethod2.Statements.AddRange(codeMemberMethod1.Statements);
						}
					}
					else if (codeTypeMember is CodeMemberField)
					{
						CodeMemberField codeMemberField1 = (CodeMemberField) codeTypeMember;
						CodeMemberField codeMemberField2 = (CodeMemberField) this.target.Members[index];
						// A field whose type differs is replaced by the source object; otherwise
						// only its attributes are copied onto the existing target field.
						if (!CodeDomUtils.IsSameType(codeMemberField1.Type, codeMemberField2.Type))
						{
							this.target.Members[index] = codeTypeMember;
						}
						else if (!codeMemberField2.Attributes.Equals((object) codeMemberField1.Attributes))
						{
							codeMemberField2.Attributes = codeMemberField1.Attributes;
						}
					}
					this.usedTargetMembers[index] = true;
				}
				else
				{
					newMembers.Add(codeTypeMember);
				}
			}
			// Runs backwards so RemoveAt does not shift positions still to be checked; unmatched
			// non-field members are kept.
			for (int index = this.target.Members.Count - 1; index >= 0; --index)
			{
				if (!this.usedTargetMembers[index] && this.target.Members[index] is CodeMemberField)
				{
					this.target.Members.RemoveAt(index);
				}
			}
			// index1 ends just after the first contiguous run of fields, or stays 0 without
			// fields; for example, [method, field, field, method] gives 3.
			int index1 = 0;
			for (int index2 = 0; index2 < this.target.Members.Count; ++index2)
			{
				if (this.target.Members[index2] is CodeMemberField)
				{
					index1 = index2 + 1;
					while (index1 < this.target.Members.Count && this.target.Members[index1] is  CodeMemberField)
						index1++;
					break;
				}
			}
			int insertIndex = this.target.Members.Count;
			
			// Steps insertIndex back over trailing members whose UserData holds a HasError entry,
			// so new non-field members go before that block.
			for (int index2 = this.target.Members.Count - 1; index2 >= 0; --index2)
			{
				if (this.target.Members[index2].UserData["HasError"] == null)
				{
					break;
				}
				--insertIndex;
			}
			foreach (CodeTypeMember codeTypeMember in newMembers)
			{
				if (codeTypeMember is CodeMemberField)
				{
					if (index1 >= this.target.Members.Count)
					{
						this.target.Members.Add(codeTypeMember);
					}
					else
					{
						this.target.Members.Insert(index1, codeTypeMember);
					}
					++index1;
					// insertIndex is incremented too, which keeps it on the same member when the
					// field went in before it.
					++insertIndex;
				}
				else
				{
					CodeMemberMethod codeMemberMethod = codeTypeMember as CodeMemberMethod;
					if (codeMemberMethod != null && codeMemberMethod.Statements.Count == 0)
					{
						codeMemberMethod.Statements.Add((CodeStatement) new CodeSnippetStatement(string.Empty));
					}
					if (insertIndex >= this.target.Members.Count)
					{
						this.target.Members.Add(codeTypeMember);
					}
					else
					{
						this.target.Members.Insert(insertIndex, codeTypeMember);
					}
					++insertIndex;
				}
			}
		}

		public static void MergeType(CodeTypeDeclaration target, CodeTypeDeclaration source, bool caseInsensitive)
		{
			new CodeTypeMerger(target, source, caseInsensitive).Execute();
		}
	}
}
