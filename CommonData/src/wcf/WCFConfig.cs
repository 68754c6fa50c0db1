/*
 * Holds the IP address and port number of an endpoint.
 */
namespace CommonData.wcf
{
	public class WCFConfig
	{
		public string IP { get; set; }
		public int Port { get; set; }
	}
}
