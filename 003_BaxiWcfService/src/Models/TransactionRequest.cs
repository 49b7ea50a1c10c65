using System.Runtime.Serialization;

namespace BaxiWcfService.Models
{
	/// <summary>
	/// A transaction posted by a point-of-sale client: read in DataContract form, plain XML with
	/// no namespace, its elements in this order.
	/// </summary>
	[DataContract(Namespace = "")]
	public class TransactionRequest
	{
		[DataMember(Order = 1)]
		public string WSNo { get; set; }

		[DataMember(Order = 2)]
		public string SequenceNo { get; set; }

		[DataMember(Order = 3)]
		public string TransType { get; set; }

		[DataMember(Order = 4)]
		public string TransAmount { get; set; }
	}
}
