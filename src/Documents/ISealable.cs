using System;

namespace Infragistics.Documents
{
	/// <summary>
	/// An object that can be made read-only once it is shared.
	/// </summary>
	public interface ISealable
	{
		bool IsSealed { get; }
		void Seal();
	}
}
