namespace Infragistics.Win.UltraWinDock
{
	using System.Collections;

	/// <summary>
	/// Enumerates the panes of a pane collection, typed as <see cref="DockablePaneBase"/>.
	/// </summary>
	public class DockablePaneBaseEnumerator : IEnumerator
	{
		private readonly IEnumerator inner;

		internal DockablePaneBaseEnumerator(IEnumerable panes)
		{
			this.inner = panes.GetEnumerator();
		}

		/// <summary>The current pane.</summary>
		public DockablePaneBase Current { get { return (DockablePaneBase)this.inner.Current; } }

		object IEnumerator.Current { get { return this.inner.Current; } }

		/// <summary>Moves to the next pane.</summary>
		public bool MoveNext() { return this.inner.MoveNext(); }

		/// <summary>Moves back before the first pane.</summary>
		public void Reset() { this.inner.Reset(); }
	}
}
