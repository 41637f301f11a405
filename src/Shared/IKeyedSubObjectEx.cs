namespace Infragistics.Shared
{
	/// <summary>
	/// This interface provides access to the lowercase interned form of a subobject key.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public interface IKeyedSubObjectEx : IKeyedSubObject
	{
		/// <summary>
		/// (Read-only) The lowercased, string-interned form of the Key property. May be null if the Key property is null.
		/// </summary>
		/// <value>
		/// <para class="body">This property provides a lowercased string-interned form of the Key property. For example, if the Key property value was "Hello", this property would return the string interned form of the lowercased value of "hello".</para>
		/// </value>
		string KeyLowercaseInterned 
		{ 
			// Implementations should return the same interned instance for keys that differ only
			// in case, so callers may compare with reference equality instead of a string
			// comparison.
			get; 
		}
	}
}
