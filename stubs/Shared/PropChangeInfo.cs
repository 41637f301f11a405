// Stand-in for the property-change record of the absent control framework's shared library.
using System;

namespace Infragistics.Shared
{
	/// <summary>Which property of which object changed, and the change of a child that caused it.</summary>
	public class PropChangeInfo
	{
		private readonly object source;
		private readonly Enum propId;
		private readonly PropChangeInfo trigger;

		public PropChangeInfo(object source, Enum propId, PropChangeInfo trigger)
		{
			this.source = source;
			this.propId = propId;
			this.trigger = trigger;
		}

		/// <summary>The object whose property changed.</summary>
		public object Source { get { return this.source; } }

		/// <summary>The property that changed.</summary>
		public Enum PropId { get { return this.propId; } }

		/// <summary>The change of a child that caused this one, or null.</summary>
		public PropChangeInfo Trigger { get { return this.trigger; } }

		/// <summary>Returns the first change in the chain, starting at this one, raised by <paramref name="source"/>;
		/// with a null source, the innermost change, the one that started the chain.</summary>
		public PropChangeInfo FindTrigger(object source)
		{
			PropChangeInfo info = this;
			while (info.trigger != null && (source == null || info.source != source))
				info = info.trigger;
			return source == null || info.source == source ? info : null;
		}
	}
}
