// Stand-in for the event manager base of the absent control framework's shared library: per-event
// enabled flags and in-progress counts, indexed by event id.
using System;

namespace Infragistics.Shared
{
	public abstract class EventManagerBase
	{
		private readonly bool[] disabled;
		private readonly int[] inProgress;
		private bool allEventsEnabled = true;

		protected EventManagerBase(int eventCount)
		{
			this.disabled = new bool[eventCount];
			this.inProgress = new int[eventCount];
		}

		/// <summary>Whether events fire at all; when false no event is enabled.</summary>
		public bool AllEventsEnabled
		{
			get { return this.allEventsEnabled; }
			set { this.allEventsEnabled = value; }
		}

		protected bool InProgress(int eventId)
		{
			return this.inProgress[eventId] > 0;
		}

		protected bool IsEnabled(int eventId)
		{
			return this.allEventsEnabled && !this.disabled[eventId];
		}

		protected void SetEnabled(int eventId, bool enabled)
		{
			this.disabled[eventId] = !enabled;
		}

		/// <summary>Whether every event in <paramref name="eventIds"/> is enabled.</summary>
		protected bool IsEnabled(int[] eventIds)
		{
			foreach (int id in eventIds)
				if (!this.IsEnabled(id))
					return false;
			return true;
		}

		protected void SetEnabled(int[] eventIds, bool enabled)
		{
			foreach (int id in eventIds)
				this.SetEnabled(id, enabled);
		}

		protected internal void IncrementInProgress(int eventId)
		{
			this.inProgress[eventId]++;
		}

		protected internal void DecrementInProgress(int eventId)
		{
			if (this.inProgress[eventId] > 0)
				this.inProgress[eventId]--;
		}
	}
}
