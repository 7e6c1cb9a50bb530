/*
 * Records one lexeme: its text, a numeric kind, and its start and length.
 */
using EnvDTE;
using System.Xml.Serialization;

using Elrevia.SCI;

struct LexemeInfo
{
  internal string Text;
  internal int Kind;
  internal int Start;
  internal int Length;
}
