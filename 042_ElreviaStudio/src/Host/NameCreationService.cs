using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;

namespace Elrevia.Studio.Host
{
	/// <summary>
	/// Names new components after their type with the first unused number ("button1"), and
	/// accepts as a name any identifier that no other component of the designer has.
	/// </summary>
	public class NameCreationService : INameCreationService, IElreviaNameCreationService, IDisposable
	{
		private IDesignerHost host;
		private bool isAspLoading;
		private bool isRenaming;

		public NameCreationService(IDesignerHost host)
		{
			this.host = host;
		}

		protected virtual string BaseName(Type type)
		{
			return Char.ToLower(type.Name[0]) + type.Name.Substring(1);
		}

		string INameCreationService.CreateName(IContainer container, Type dataType)
		{
			string baseName = BaseName(dataType);
			int i = 1;
			while (container != null && container.Components[baseName + i] != null)
				i++;
			return baseName + i;
		}

		bool INameCreationService.IsValidName(string name)
		{
			if (name == null || name.Length == 0 || !(Char.IsLetter(name[0]) || name[0] == '_'))
				return false;
			foreach (char c in name)
				if (!Char.IsLetterOrDigit(c) && c != '_')
					return false;
			return host == null || host.Container.Components[name] == null;
		}

		void INameCreationService.ValidateName(string name)
		{
			if (!((INameCreationService)this).IsValidName(name))
				throw new ArgumentException(String.Format(GlobalResources.GetString("strInvalidComponentName"), name));
		}

		public bool IsAspLoading
		{
			get { return isAspLoading; }
			set { isAspLoading = value; }
		}

		public bool IsRenaming
		{
			get { return isRenaming; }
			set { isRenaming = value; }
		}

		public void Dispose()
		{
			host = null;
		}
	}

	/// <summary>
	/// The name service of the new designer loader: it hands validation to the surface's own
	/// service, and for the Pascal .NET personality names components after the type as written
	/// ("Button1").
	/// </summary>
	public class NewNameCreationService : INameCreationService, IElreviaNameCreationService, IDisposable
	{
		private INameCreationService delegatedService;
		private bool isNet;
		private bool isAspLoading;
		private bool isRenaming;

		public NewNameCreationService(INameCreationService delegatedService, bool isNet)
		{
			this.delegatedService = delegatedService;
			this.isNet = isNet;
		}

		string INameCreationService.CreateName(IContainer container, Type dataType)
		{
			if (!isNet)
				return delegatedService.CreateName(container, dataType);
			int i = 1;
			while (container != null && container.Components[dataType.Name + i] != null)
				i++;
			return dataType.Name + i;
		}

		bool INameCreationService.IsValidName(string name)
		{
			return delegatedService.IsValidName(name);
		}

		void INameCreationService.ValidateName(string name)
		{
			delegatedService.ValidateName(name);
		}

		public bool IsAspLoading
		{
			get { return isAspLoading; }
			set { isAspLoading = value; }
		}

		public bool IsRenaming
		{
			get { return isRenaming; }
			set { isRenaming = value; }
		}

		public void Dispose()
		{
			delegatedService = null;
		}
	}
}
