// Stand-in for the sub-object base of the absent control framework's shared library:
// an object that raises SubObjectPropChanged when one of its properties, or a listened-to child, changes.
using System;
using System.ComponentModel;

namespace Infragistics.Shared
{
	/// <summary>
	/// Base of the framework's sub-objects: notifies listeners of property changes and of its disposal.
	/// </summary>
	[Serializable]
	public abstract class SubObjectBase : IDisposable
	{
		[NonSerialized] private SubObjectPropChangeEventHandler subObjectPropChangeHandler;
		[NonSerialized] private bool disposed;
		/// <summary>The name the tag is serialized under.</summary>
		protected const string TagSerializationName = "Tag";

		protected object tagValue;

		/// <summary>Raised after a property of this object, or of a child it listens to, changed.</summary>
		public event SubObjectPropChangeEventHandler SubObjectPropChanged;

		/// <summary>Raised when the object is disposed.</summary>
		public event SubObjectDisposedEventHandler SubObjectDisposed;

		/// <summary>Extra data the application keeps with the object.</summary>
		[Browsable(false), DefaultValue(null)]
		public object Tag
		{
			get { return this.tagValue; }
			set { this.tagValue = value; }
		}

		/// <summary>True once <see cref="Dispose()"/> ran.</summary>
		[Browsable(false)]
		public bool Disposed { get { return this.disposed; } }

		/// <summary>A handler that children's SubObjectPropChanged events are hooked to; it calls <see cref="OnSubObjectPropChanged"/>.</summary>
		protected SubObjectPropChangeEventHandler SubObjectPropChangeHandler
		{
			get
			{
				if (this.subObjectPropChangeHandler == null)
					this.subObjectPropChangeHandler = new SubObjectPropChangeEventHandler(this.OnSubObjectPropChanged);
				return this.subObjectPropChangeHandler;
			}
		}

		/// <summary>Tells the listeners that the property <paramref name="propId"/> changed.</summary>
		protected virtual void NotifyPropChange(Enum propId)
		{
			this.NotifyPropChange(propId, null);
		}

		/// <summary>Tells the listeners that the property <paramref name="propId"/> changed, because of <paramref name="trigger"/> when not null.</summary>
		protected virtual void NotifyPropChange(Enum propId, PropChangeInfo trigger)
		{
			SubObjectPropChangeEventHandler handler = this.SubObjectPropChanged;
			if (handler != null)
				handler(new PropChangeInfo(this, propId, trigger));
		}

		/// <summary>Called when a child this object listens to changed.</summary>
		protected virtual void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
		}

		/// <summary>Called once when the object is disposed.</summary>
		protected virtual void OnDispose()
		{
		}

		/// <summary>Whether the tag holds a value to serialize.</summary>
		protected bool ShouldSerializeTag()
		{
			return this.tagValue != null;
		}

		/// <summary>Clears the tag.</summary>
		protected void ResetTag()
		{
			this.tagValue = null;
		}

		/// <summary>Writes the tag under TagSerializationName when it is set and can be serialized.</summary>
		protected void SerializeTag(System.Runtime.Serialization.SerializationInfo info)
		{
			if (this.ShouldSerializeTag() && Serialization.Utils.IsSafelySerializable(this.tagValue))
				info.AddValue(TagSerializationName, this.tagValue);
		}

		/// <summary>Reads the tag written by SerializeTag.</summary>
		protected void DeserializeTag(System.Runtime.Serialization.SerializationEntry entry)
		{
			this.tagValue = entry.Value;
		}

		/// <summary>True when any property differs from its default.</summary>
		public virtual bool ShouldSerialize()
		{
			return this.tagValue != null;
		}

		/// <summary>Resets the properties to their defaults.</summary>
		public virtual void Reset()
		{
			this.tagValue = null;
		}

		/// <summary>Disposes the object and tells the listeners.</summary>
		public virtual void Dispose()
		{
			if (this.disposed)
				return;
			this.disposed = true;
			this.OnDispose();
			SubObjectDisposedEventHandler handler = this.SubObjectDisposed;
			if (handler != null)
				handler(this);
			this.SubObjectPropChanged = null;
			this.SubObjectDisposed = null;
		}
	}
}
