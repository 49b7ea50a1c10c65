/*
 * Relays messages between two sides through events: SendToBaxi raises OnSendToBaxi and SendToEcr
 * raises OnSendToEcr, running subscribers synchronously on the caller's thread; with no
 * subscriber, nothing happens.
 */
using BaxiWcfService.Models;
using System;
using System.Collections.Concurrent;
using System.ServiceModel;
using System.Xml.Schema;
using System.Xml.Serialization;
using BaxiWcfService.Interfaces;

namespace BaxiWcfService
{
	public class BaxiHttpsMessageHandler : IBaxiHttpsMessageHandler
	{
		public event EventHandler<RequestEventArgs> OnSendToBaxi;
		public event EventHandler<SendEventArgs> OnSendToEcr;
		public void SendToBaxi(RequestEventArgs args)
		{
			OnSendToBaxi?.Invoke(this, args);
		}
		public void SendToEcr(SendEventArgs args)
		{
			OnSendToEcr?.Invoke(this, args);
		}
	}
}
