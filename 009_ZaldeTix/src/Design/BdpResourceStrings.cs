/*
 * Holds the designer's fixed string constants, its lookup of localized messages and the exception
 * types it raises. SL gathers property, column and component names. RM resolves resource keys
 * through one shared ResourceManager and can format the result with arguments. BdpDesignException
 * builds its message through RM.GetString, so any key passed to it must exist in the embedded
 * resource set named by RM.ResourceStringsName.
 */
using System;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Reflection;
using System.Data;
using System.Data.Common;
using System.Resources;
using ZaldeTix.Common;
using ZaldeTix.Schema;

namespace ZaldeTix.Design
{
	/// <summary>
	/// Holds constants only; members are internal, so only this assembly can read them.
	/// </summary>
	public class SL
	{
		internal const string SName = "name";
		internal const string SDataSet = "DataSet";
		internal const string SDataSetInstBase = "dataSet";
		internal const string SDefTableName = "Table1";
		internal const string SEnglishUSCultureCode = "en-US";
		internal const string SHelpKeywordPrefix = "";
		internal const string SRelations = "Relations";
		internal const string SActive = "Active";
		internal const string Dot = ".";
		internal const string Star = "*";
		internal const string BdpNamePrefix = "bdp";
		internal const string BdpDataAdapterCompName = "bdpDataAdapter";
		internal const string BdpConnectionCompName = "bdpConnection";
		internal const string CommandTypeProp = "CommandType";
		internal const string CommandTextProp = "CommandText";
		internal const string ConnectionStringProp = "ConnectionString";
		internal const string ConnectionOptionsProp = "ConnectionOptions";
		internal const string SelectCommandProp = "SelectCommand";
		internal const string UpdateCommandProp = "UpdateCommand";
		internal const string InsertCommandProp = "InsertCommand";
		internal const string DeleteCommandProp = "DeleteCommand";
		internal const string TableMappings = "TableMappings";
		internal const string ActiveProp = "Active";
		internal const string ConnectionProp = "Connection";
		internal const string ParametersProp = "Parameters";
		internal const string ParameterCountProp = "ParameterCount";
		internal const string CommandDesignTimeVisibleProp = "CommandDesignTimeVisible";
		internal const string SchemaNameCol = "SchemaName";
		internal const string TableNameCol = "TableName";
		internal const string ColumnNameCol = "ColumnName";
		internal const string ProcNameCol = "ProcName";
		internal const string ObjectNameCol = "ObjectName";

		/// <summary>
		/// Private, so SL is never instantiated and is used only through its constants.
		/// </summary>
		private SL() {}
	}

	/// <summary>
	/// Resolves localized strings by key. Each constant below holds a resource key equal to its own
	/// field name, so callers pass RM.X instead of a bare string literal.
	/// </summary>
	public class RM
	{
		internal const string ResourceStringsName = "ZaldeTix.Design.BdpResourceStrings";

		internal const string
			DU_DefaultErrorCaption             = "DU_DefaultErrorCaption",
			DDU_ConnNotConfigured              = "DDU_ConnNotConfigured",
			STR_Existing                       = "STR_Existing",
			STR_New                            = "STR_New",
			STR_None                           = "STR_None",
			IQD_OK                             = "IQD_OK",
			IQD_Cancel                         = "IQD_Cancel",
			CM_ErrorLoadingFile                = "CM_ErrorLoadingFile",
			CM_DuplicateName                   = "CM_DuplicateName",
			CM_InvalidProviderName             = "CM_InvalidProviderName",
			CM_ConnectionSuccessful            = "CM_ConnectionSuccessful",
			CM_ConfirmConnDelete			   = "CM_ConfirmConnDelete",
			CM_InvalidConnectionName		   = "CM_InvalidConnectionName",
		    CED_DesignerVerb                   = "CED_DesignerVerb",
			CED_RenameConnection			   = "CED_RenameConnection",
			CED_Name						   = "CED_Name",
			CTE_DesignerVerb                   = "CTE_DesignerVerb",
			CTE_FormCaption                    = "CTE_FormCaption",
			SGB_NewConnection                  = "SGB_NewConnection",
			SGB_InvalidMaxRows                 = "SGB_InvalidMaxRows",
			DAD_ConfigureVerb                  = "DAD_ConfigureVerb",
			DAD_GenDataSetVerb                 = "DAD_GenDataSetVerb",
			DAC_FormCaption                    = "DAC_FormCaption",
			DCD_ConfirmParamClear              = "DCD_ConfirmParamClear",
			DCD_ConfirmParamRegen              = "DCD_ConfirmParamRegen";

		/// <summary>
		/// Created once, when RM is first used, and shared by every GetString call. It looks up the
		/// embedded resources named ResourceStringsName in the assembly that defines RM.
		/// </summary>
		static ResourceManager rm = new ResourceManager(ResourceStringsName, typeof(RM).Assembly);

		private RM(){}

		/// <summary>
		/// With no args the raw resource text is returned, so any braces in it are left alone. With
		/// args the text is used as a String.Format pattern: for example, text "Name {0} exists"
		/// with args ("Foo") yields "Name Foo exists". The lookup uses the current UI culture, and
		/// ResourceManager returns null for a key it does not hold.
		/// </summary>
		public static string GetString(string name, params object[] args)
		{
			string s = rm.GetString(name);
			// A params call with no arguments passes an empty array, not null, so both checks are
			// needed to cover an explicit null and the ordinary no-argument call.
			if (args != null && args.Length > 0)
			{
				return String.Format(s, args);
			}
			return s;
		}
	}

	/// <summary>
	/// Designer error whose message comes from a resource key plus optional format arguments.
	/// </summary>
	public class BdpDesignException : Exception
	{
		internal BdpDesignException()
		{}
		/// <summary>
		/// The message is resolved when the exception is constructed, so the UI culture at throw
		/// time picks the language.
		/// </summary>
		internal BdpDesignException(string errorResName, params object[] args)
			: base(RM.GetString(errorResName, args))
		{}
	}

	/// <summary>
	/// Signals that creating a connection was cancelled. It carries no resource message, so callers
	/// tell it apart by its type.
	/// </summary>
	public class BdpCreateConnectionCancelled : BdpDesignException
	{
		public BdpCreateConnectionCancelled()
		{
		}
	}

}
