/*
 * Shows the wait cursor while an instance lives and is meant for a using block. Dispose restores
 * the override that was active before, so nested instances restore in reverse order.
 */
using System;
using System.Windows.Input;

namespace RptExchange
{
	public class WaitCursor : IDisposable
	{
		private Cursor _previousCursor;

		public WaitCursor()
		{
			this._previousCursor = Mouse.OverrideCursor;
			Mouse.OverrideCursor = Cursors.Wait;
		}

		public void Dispose()
		{
			Mouse.OverrideCursor = this._previousCursor;
		}
	}
}
