namespace BaxiWcfService.Models
{
	/// <summary>
	/// What a request carries that its reply must show again.
	/// </summary>
	public class TransactionContext
	{
		public string WSNo { get; set; }
		public string SequenceNo { get; set; }
		public string TransType { get; set; }
	}
}
