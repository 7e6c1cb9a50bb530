/*
 * Groups the providers that can serve one named data source and picks which of them is the
 * default. Providers live in a private collection built in the constructor, which keeps a
 * back-reference to its owning source. Through that reference, clearing the collection or removing
 * the chosen default also resets the source's defaultProvider field. DefaultProvider reads through
 * the collection, so the provider count, and a null source name, can override the stored choice.
 * FormatDataSourceName joins the source's display name with a provider's short name.
 */
using System;
using System.Collections;
using System.ComponentModel.Design;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Elrevia.Studio.AdoDesign
{
	public class DataConnectionSource
	{
		private DataConnectionSourceProvider defaultProvider;

		private string displayName;

		private string name;

		private ICollection<DataConnectionSourceProvider> providers;

		private DataConnectionBehaviour behaviour;

		public DataConnectionBehaviour Behaviour
		{
			get
			{
				return this.behaviour;
			}
			set
			{
				this.behaviour = value;
			}
		}

		public DataConnectionSourceProvider DefaultProvider
		{
			get
			{
				// With zero providers there is no default, and with exactly one that provider is
				// returned even if defaultProvider was never set; only with two or more does the
				// stored field matter.
				switch (this.providers.Count)
				{
					case 0:
					{
						return null;
					}
					case 1:
					{
						IEnumerator<DataConnectionSourceProvider> enumerator = this.providers.GetEnumerator();
						enumerator.MoveNext();
						return enumerator.Current;
					}
				}
				// A source with a null name yields no default once it holds two or more providers,
				// whatever the stored field says.
				if (this.name == null)
				{
					return null;
				}
				return this.defaultProvider;
			}
			set
			{
				// Only null or a provider already in Providers may become the default; anything
				// else throws InvalidOperationException.
				if (value != null && !this.providers.Contains(value))
				{
					throw new InvalidOperationException(ResourceStrings.s());
				}
				this.defaultProvider = value;
			}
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

		public ICollection<DataConnectionSourceProvider> Providers
		{
			get
			{
				return this.providers;
			}
		}

		public DataConnectionSource(string name, string displayName)
		{
			this.name = name;
			this.displayName = displayName;
			this.providers = new DataConnectionSource.DataProviderCollection(this);
		}

		public string FormatDataSourceName(DataConnectionSourceProvider provider)
		{
			// A source with a null name contributes nothing, so only the provider's short name is
			// returned; otherwise both names fill the FormatDataSourceName resource pattern.
			if (this.name == null)
			{
				return provider.ShortDisplayName;
			}
			return string.Format(ResourceStrings.FormatDataSourceName, this.DisplayName, provider.ShortDisplayName);
		}

		private class DataProviderCollection : ICollection<DataConnectionSourceProvider>, IEnumerable<DataConnectionSourceProvider>, IEnumerable
		{
			private ICollection<DataConnectionSourceProvider> items;

			private DataConnectionSource owner;

			public int Count
			{
				get
				{
					return this.items.Count;
				}
			}

			public bool IsReadOnly
			{
				get
				{
					return false;
				}
			}

			public DataProviderCollection(DataConnectionSource source)
			{
				this.items = new List<DataConnectionSourceProvider>();
				this.owner = source;
			}

			public void Add(DataConnectionSourceProvider item)
			{
				if (item == null)
				{
					throw new ArgumentNullException("item");
				}
				// Duplicates are skipped silently, so adding the same provider twice leaves Count
				// at one.
				if (!this.items.Contains(item))
				{
					this.items.Add(item);
				}
			}

			public void Clear()
			{
				this.items.Clear();
				this.owner.defaultProvider = null;
			}

			public bool Contains(DataConnectionSourceProvider item)
			{
				return this.items.Contains(item);
			}

			public void CopyTo(DataConnectionSourceProvider[] array, int arrayIndex)
			{
				this.items.CopyTo(array, arrayIndex);
			}

			public IEnumerator<DataConnectionSourceProvider> GetEnumerator()
			{
				return this.items.GetEnumerator();
			}

			public bool Remove(DataConnectionSourceProvider item)
			{
				bool flag = this.items.Remove(item);
				// Resetting the owner's default keeps DefaultProvider from returning a provider
				// that is no longer in the collection.
				if (item == this.owner.defaultProvider)
				{
					this.owner.defaultProvider = null;
				}
				return flag;
			}

			IEnumerator System.Collections.IEnumerable.GetEnumerator()
			{
				return this.items.GetEnumerator();
			}
		}
	}
}
