/*
 * Contract for the shared context: starting and stopping the host, and exposing its handler and
 * configuration.
 */
using BaxiWcfService.Models;

namespace BaxiWcfService.Interfaces
{
	public interface IBaxiHttpsServiceContext
	{
		void Start(BaxiHttpsServiceConfiguration config);
		void Stop();
		IBaxiHttpsMessageHandler MessageHandler { get; }
		BaxiHttpsServiceConfiguration Configuration { get; }
	}
}
