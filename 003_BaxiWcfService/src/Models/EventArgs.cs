using System;

namespace BaxiWcfService.Models
{
	/// <summary>
	/// A request on its way to the terminal.
	/// </summary>
	public class RequestEventArgs : EventArgs
	{
		public TransactionRequest Data { get; set; }
	}

	/// <summary>
	/// A terminal's reply (a TransactionResponse document) for the workstation WSNo.
	/// </summary>
	public class SendEventArgs : EventArgs
	{
		public string Xml { get; set; }
		public string WSNo { get; set; }
	}
}
