/*
 * Carries a status text to the handlers of a status change; the value is stored as given,
 * including null.
 */
using System;

namespace SelvoTro.KanaPuddle.RainDrops
{
	/// <summary>
	/// Holds the new status text.
	/// </summary>
	public class StatusTextChangedEventArgs : EventArgs
	{
		string newStatusText;
		public string NewStatusText
		{
			get
			{
				return newStatusText;
			}
		}

		public StatusTextChangedEventArgs(string newStatusText)
		{
			this.newStatusText = newStatusText;
		}
	}
}
