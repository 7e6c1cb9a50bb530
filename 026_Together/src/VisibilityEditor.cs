/*
 * Three combo-box property editors that share one pattern. Each passes its editor key and true to
 * the base class, then supplies a table of stored values and resource keys together with the
 * caller's resource provider. One editor covers read/write access and two cover visibility.
 */
using Elrevia.Together.OpenAPI3.Inspector.Basics;
using Elrevia.Together.OpenAPI3.Resources;
using Elrevia.Together.OpenAPI3.ReverseEngineer;
using Elrevia.Together.OpenAPI3.ServiceProvider;


class ReadWriteAccessEditor : ComboBoxEditor
{
	public ReadWriteAccessEditor()  : base("$editor.rw_access", true)
	{
		{
			// Each row pairs a stored value with a resource key; SetValues receives the caller's
			// resource provider alongside the table so it can resolve the keys.
			string[,] values = 
			{
				{ "readonly", "rwaccess.read_only" },
				{ "writeonly", "rwaccess.write_only" },
				{ "read and write", "rwaccess.read_and_write" }
			};

			this.SetValues(values, ResourcesAccess.ResManager.CallerResourceProvider());
		}
	}
}



class VisibilityEditor : ComboBoxEditor
{
	public VisibilityEditor()  : base("$editor.visibility", true)
	{
		{
			// There are five rows, ordered from public to private, and each key uses the
			// visibility. prefix.
			string[,] values = 
			{
				{ "public", "visibility.public" },
				{ "protected internal", "visibility.protected_internal" },
				{ "protected", "visibility.protected" },
				{ "internal", "visibility.internal" },
				{ "private", "visibility.private" }
			};

			this.SetValues(values, ResourcesAccess.ResManager.CallerResourceProvider());
		}
	}
}



class VisibilityFriendEditor : ComboBoxEditor
{
	public VisibilityFriendEditor()  : base("$editor.visibility2", true)
	{
		{
			// The stored values match VisibilityEditor row for row, so both editors write the same
			// values. Only the keys differ: protected internal and internal use protected_friend
			// and friend.
			string[,] values = 
			{
				{ "public", "visibility.public" },
				{ "protected internal", "visibility.protected_friend" },
				{ "protected", "visibility.protected" },
				{ "internal", "visibility.friend" },
				{ "private", "visibility.private" }
			};

			this.SetValues(values, ResourcesAccess.ResManager.CallerResourceProvider());
		}
	}
}
