/*
 * Describes one data provider by name, display name and short display name. Questions about a
 * given data source are forwarded to DataConnectionsFactoriesController: whether connection
 * properties can be created, creating them, and describing the connection. The two virtual methods
 * let a subclass replace that lookup.
 */
using System;
using System.ComponentModel.Design;
using System.Runtime.CompilerServices;

namespace Elrevia.Studio.AdoDesign
{
	public class DataConnectionSourceProvider
	{
		private string displayName;

		private string name;

		private string shortDisplayName;

		public DataConnectionSourceProvider(string name, string displayName, string shortDisplayName)
		{
			// Only name is checked. DisplayName falls back to it when displayName is null, while
			// ShortDisplayName can return null.
			if (name == null)
			{
				throw new ArgumentNullException("name");
			}
			this.name = name;
			this.displayName = displayName;
			this.shortDisplayName = shortDisplayName;
		}

		public bool SupportsDataSource(DataConnectionSource dataSource)
		{
			return DataConnectionsFactoriesController.CanCreateDataConnectionProperties(dataSource, this);
		}

		public virtual IDataConnectionProperties CreateConnectionProperties(DataConnectionSource dataSource)
		{
			return DataConnectionsFactoriesController.CreateDataConnectionProperties(dataSource, this);
		}

		public virtual string GetDescription(DataConnectionSource dataSource)
		{
			return DataConnectionsFactoriesController.GetDataConnectionDescription(dataSource, this);
		}

		public string DisplayName
		{
			get
			{
				if (this.displayName == null)
				{
					return this.name;
				}
				return this.displayName;
			}
		}

		public string Name
		{
			get
			{
				return this.name;
			}
		}

		public string ShortDisplayName
		{
			get
			{
				return this.shortDisplayName;
			}
		}
	}
}
