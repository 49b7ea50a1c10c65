using ValnoLio.Log;
using BaxiWcfService.Models;
using System;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.Threading;
using System.Xml.Serialization;
using System.Xml;
using System.IO;

namespace BaxiWcfService
{
	[ServiceContract]
	// Each request waits for its own reply in the fields below, so each gets its own instance.
	[ServiceBehavior(InstanceContextMode = InstanceContextMode.PerCall)]
	public class BaxiHttpsService : Interfaces.IBaxiHttpsService
	{
		private TransactionContext TransContext = new TransactionContext();
		private TransactionResponse Response;
		private DateTime TransactionStart;

		// POST with an XML request body is what webHttp gives an operation by default. Mono's WCF
		// takes a WebInvoke attribute of a class contract twice and refuses the contract, so the
		// default stands here instead of WebInvoke(Method = "POST", RequestFormat = Xml).
		[OperationContract]
		public TransactionResponse Post(TransactionRequest data)
		{
			// Subscribe to responses
			BaxiHttpsServiceContext.Instance.MessageHandler.OnSendToEcr += OnSendToEcr;

			TransContext.WSNo = data.WSNo;
			TransContext.SequenceNo = data.SequenceNo;

			TransContext.TransType = data.TransType;

			// WSNo and TransType are always required, and only type "10" may leave out the amount.
			// A rejected request gets code 06 in a normal reply, not an HTTP error.
			if (data.WSNo == null || data.TransType == null || (data.TransType != "10" && data.TransAmount == null))
			{


				var badRequest = new TransactionResponse();
				badRequest.TransType = TransContext.TransType ?? "";
				badRequest.SequenceNo = TransContext.SequenceNo ?? "";
				badRequest.TerminalId = "";
				badRequest.RespCode = "06";
				badRequest.RespText = "BAD REQUEST";
				badRequest.OfflineFlag = string.Empty;
				badRequest.EntryMode = string.Empty;
				badRequest.AuthCode = string.Empty;
				badRequest.MerchantId = string.Empty;
				badRequest.PrintData = string.Empty;
				badRequest.PAN = string.Empty;
				badRequest.RRN = string.Empty;
				badRequest.TransToken = string.Empty;
				badRequest.ExpiryDate = string.Empty;
				badRequest.IssuerId = string.Empty;

				// This instance unsubscribes on every exit path. Otherwise the shared handler
				// would keep calling it for later requests.
				BaxiHttpsServiceContext.Instance.MessageHandler.OnSendToEcr -= OnSendToEcr;
				return badRequest;
			}


			// Forward data to pinpad through sb service
			var handler = BaxiHttpsServiceContext.Instance.MessageHandler;
			handler.SendToBaxi(new RequestEventArgs() { Data = data });

			// Wait for response		
			TransactionStart = DateTime.UtcNow;

			// RequestTimeout counts minutes, and Response is checked every 500 ms, so a reply can
			// wait up to half a second. For example, a timeout of 2 allows about 240 checks.
			while (DateTime.UtcNow.Subtract(TransactionStart).TotalMinutes < BaxiHttpsServiceContext.Instance.Configuration.RequestTimeout)
			{
				// Send response to ecr
				if (Response != null)
				{
					handler.OnSendToEcr -= OnSendToEcr;
					return Response;
				}

					Thread.Sleep(500);		
			}

			handler.OnSendToEcr -= OnSendToEcr;

			// Pinpad did not respond in time
			var timeOut = new TransactionResponse();
			// Unlike the bad-request reply, this one puts the request's WSNo in TerminalId.
			timeOut.TransType = TransContext.TransType;
			timeOut.SequenceNo = TransContext.SequenceNo;
			timeOut.TerminalId = TransContext.WSNo;
			timeOut.RespCode = "06";
			timeOut.RespText = "ERROR";
			timeOut.OfflineFlag = string.Empty;
			timeOut.EntryMode = string.Empty;
			timeOut.AuthCode = string.Empty;
			timeOut.MerchantId = string.Empty;
			timeOut.PrintData = string.Empty;
			timeOut.PAN = string.Empty;
			timeOut.RRN = string.Empty;
			timeOut.TransToken = string.Empty;
			timeOut.ExpiryDate = string.Empty;
			timeOut.IssuerId = string.Empty;

			return timeOut;
		}
		
		// Callback for messages from pinpad
		private void OnSendToEcr(object sender, SendEventArgs e)
		{
			TransactionResponse reply;
			XmlSerializer serializer = new XmlSerializer(typeof(TransactionResponse));
			using (StringReader stringReader = new StringReader(e.Xml))
			{
				// Every terminal reply is deserialized before the WSNo check, including replies
				// meant for other workstations.
				reply = (TransactionResponse)serializer.Deserialize(stringReader);
			}

			// This handler is used for every request from Ecr
			// Verify wsno is from this request
			if (e.WSNo == TransContext.WSNo)
			{
				// Add context from request
				reply.SequenceNo = TransContext.SequenceNo;
				// The sequence number and type from the request replace whatever the terminal
				// sent.
				reply.TransType = TransContext.TransType;
				// Setting this ends the wait loop in Post at its next check.
				Response = reply;
			}
		}
	}
}
