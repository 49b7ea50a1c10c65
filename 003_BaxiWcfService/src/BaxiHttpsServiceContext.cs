/*
 * Keeps one shared context, built on first read of Instance, which owns a single message handler
 * for its whole life and at most one WCF host. Start closes any running host, stores the
 * configuration and opens a new host for BaxiHttpsService; Stop closes it. The handler outlives
 * restarts, so subscriptions to it survive Start and Stop.
 */
using System;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.ServiceModel.Web;
using BaxiWcfService.Models;
using ValnoLio.Log;
using BaxiWcfService.Interfaces;

namespace BaxiWcfService
{
	public class BaxiHttpsServiceContext : IBaxiHttpsServiceContext
	{
		/// <summary>
		/// Singleton instance
		/// </summary>
		private static IBaxiHttpsServiceContext instance;
		/// <summary>
		/// Host
		/// </summary>
		private ServiceHost Host = null;
		/// <summary>
		/// Message handler between the sb service and the Baxi Https service
		/// </summary>
		private readonly IBaxiHttpsMessageHandler _MessageHandler = null;
		public IBaxiHttpsMessageHandler MessageHandler { get { return _MessageHandler; } }

		public BaxiHttpsServiceConfiguration Configuration { get; private set; }

		private BaxiHttpsServiceContext()
		{
			_MessageHandler = new BaxiHttpsMessageHandler();
		}
		/// <summary>
		/// Singleton instance
		/// </summary>
		public static IBaxiHttpsServiceContext Instance
		{
			get
			{
				// The constructor is private, so this is the only place a context is built and
				// every caller shares one handler.
				if (instance == null) { instance = new BaxiHttpsServiceContext(); }
				return instance;
			}
		}

		public void Start(BaxiHttpsServiceConfiguration config)
		{
			// Shutdown existing host
			if (Host != null) { Stop(); }

			Configuration = config;

			// A null configuration leaves the service stopped, because any earlier host was
			// already closed above.
			if (Configuration == null)
			{
				Logger.Warn("Error. Missing configuration for BaxiHttpsService");
				Console.WriteLine("Error. Missing configuration for BaxiHttpsService");
				return;
			}


			// Create host for webservice
			try
			{
				// REST service for accepting requests from POS
				Host = new ServiceHost(typeof(BaxiHttpsService));

			
				Host.Open();
				Logger.Msg("Started instance of BaxiHttpsService");
				Console.WriteLine("Started instance of BaxiHttpsService");
			}
			catch (Exception e)
			{
				// Errors while opening are logged and not rethrown, so callers of Start do not see
				// them.
				string msg = String.Format("Error starting BaxiHttpsService\n{0}\n{1}", e.Message, e.StackTrace);
				Logger.Warn(msg);
				Console.WriteLine(msg);
			}
		}

		public void Stop()
		{
			if (Host != null)
			{
				Host.Close();
				// Clearing Host makes a repeated Stop, and the check in Start, do nothing more.
				Host = null;

				Logger.Msg("Closed instance of BaxiHttpsService");
				Console.WriteLine("Closed instance of BaxiHttpsService");
			}
		}
	}
}
