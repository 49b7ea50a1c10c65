namespace BaxiWcfService.Models
{
	public class BaxiHttpsServiceConfiguration
	{
		/// <summary>
		/// How long a request waits for the terminal's reply, in minutes.
		/// </summary>
		public int RequestTimeout { get; set; }
	}
}
