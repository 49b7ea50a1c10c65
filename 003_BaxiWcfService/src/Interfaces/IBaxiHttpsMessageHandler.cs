/*
 * Contract for the two-way event relay: each Send method raises its matching event for its
 * subscribers.
 */
using System;
using System.Collections.Concurrent;
using System.Xml.Serialization;
using BaxiWcfService.Models;

namespace BaxiWcfService.Interfaces
{
	public interface IBaxiHttpsMessageHandler
	{
		void SendToBaxi(RequestEventArgs message);
		void SendToEcr(SendEventArgs xml);
		event EventHandler<RequestEventArgs> OnSendToBaxi;
		event EventHandler<SendEventArgs> OnSendToEcr;
	}
}
