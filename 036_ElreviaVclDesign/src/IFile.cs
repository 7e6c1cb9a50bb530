/*
 * File behind a form: opens its stream, reports name, load and modify times as ints, checks the
 * date, renames and saves.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Design
{
	[Guid("753756D3-9EF0-44DF-8910-BD3E88D9B126")]
	public interface IFile
	{
		TStream FormFileOpen();
		
		[Browsable(false)]
		string FileName
		{
			get;
		}
	
		[Browsable(false)]
		int TimeAtLoad
		{
			get;
		}
		
		[Browsable(false)]
		int ModifyTime
		{
			get;
		}
	
		bool CheckFileDate();
		void Rename([In] string NewFileName);
		void Save();
	}
}
