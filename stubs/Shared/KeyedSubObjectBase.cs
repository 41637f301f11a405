// Stand-in for the keyed sub-object base of the absent control framework's shared library.
using System;
using System.ComponentModel;

namespace Infragistics.Shared
{
	/// <summary>A sub-object with a <see cref="Key"/> that identifies it in a keyed collection.</summary>
	[Serializable]
	public abstract class KeyedSubObjectBase : SubObjectBase, IKeyedSubObjectEx
	{
		private string key;
		[NonSerialized] private string keyLowercaseInterned;
		[NonSerialized] private KeyedSubObjectsCollectionBase primaryCollection;

		protected KeyedSubObjectBase()
		{
		}

		protected KeyedSubObjectBase(string key)
		{
			this.key = key;
		}

		/// <summary>The key of the object; may be null.</summary>
		[DefaultValue(null)]
		public virtual string Key
		{
			get { return this.key; }
			set
			{
				if (this.key == value)
					return;
				this.key = value;
				this.keyLowercaseInterned = null;
			}
		}

		string IKeyedSubObjectEx.KeyLowercaseInterned
		{
			get
			{
				if (this.keyLowercaseInterned == null && this.key != null)
					this.keyLowercaseInterned = string.Intern(this.key.ToLowerInvariant());
				return this.keyLowercaseInterned;
			}
		}

		/// <summary>Whether the key is set, so it is serialized.</summary>
		protected bool ShouldSerializeKey()
		{
			return this.key != null && this.key.Length > 0;
		}

		/// <summary>Clears the key.</summary>
		protected void ResetKey()
		{
			this.Key = null;
		}

		/// <summary>The collection the object was last added to and is still in.</summary>
		protected KeyedSubObjectsCollectionBase PrimaryCollection { get { return this.primaryCollection; } }

		/// <summary>Called when the object is added to <paramref name="primaryCollection"/>.</summary>
		protected internal virtual void OnAddedToCollection(KeyedSubObjectsCollectionBase primaryCollection)
		{
			this.primaryCollection = primaryCollection;
		}

		/// <summary>Called when the object is removed from <paramref name="primaryCollection"/>.</summary>
		protected internal virtual void OnRemovedFromCollection(KeyedSubObjectsCollectionBase primaryCollection)
		{
			if (this.primaryCollection == primaryCollection)
				this.primaryCollection = null;
		}

		public override string ToString()
		{
			return this.key ?? base.ToString();
		}
	}

	/// <summary>An object with a key.</summary>
	public interface IKeyedSubObject
	{
		/// <summary>The key of the object.</summary>
		string Key { get; set; }
	}
}
