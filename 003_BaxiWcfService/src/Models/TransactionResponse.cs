/*
 * A flat record of fifteen string fields returned for one transaction; DataContractSerializer
 * writes it as elements with no namespace.
 */
using System.Runtime.Serialization;

namespace BaxiWcfService.Models
{
	/// <summary>
	/// The reply to a transaction, in the element order of XmlTemplate's OPIResponse, which is also
	/// read into it with XmlSerializer.
	/// </summary>
	[DataContract(Namespace = "")]
	public class TransactionResponse
	{
		/// <summary>
		/// The Order values 1 to 15 fix the element sequence written and read, so inserting a field
		/// means renumbering every field after it.
		/// </summary>
		[DataMember(Order = 1)]
		public string SequenceNo { get; set; }

		[DataMember(Order = 2)]
		public string TransType { get; set; }

		[DataMember(Order = 3)]
		public string RespCode { get; set; }

		[DataMember(Order = 4)]
		public string RespText { get; set; }

		[DataMember(Order = 5)]
		public string RRN { get; set; }

		[DataMember(Order = 6)]
		public string OfflineFlag { get; set; }

		[DataMember(Order = 7)]
		public string TransToken { get; set; }

		[DataMember(Order = 8)]
		public string IssuerId { get; set; }

		[DataMember(Order = 9)]
		public string PAN { get; set; }

		[DataMember(Order = 10)]
		public string ExpiryDate { get; set; }

		[DataMember(Order = 11)]
		public string AuthCode { get; set; }

		[DataMember(Order = 12)]
		public string EntryMode { get; set; }

		[DataMember(Order = 13)]
		public string MerchantId { get; set; }

		[DataMember(Order = 14)]
		public string TerminalId { get; set; }

		[DataMember(Order = 15)]
		public string PrintData { get; set; }
	}
}
