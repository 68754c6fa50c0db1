/*
 * Holds the encryption flag and the sync and control port numbers for connections.
 */
namespace CommonData.ZKProto
{
	public class ZKProtoConfig
	{
		public bool EncryptConnections { get; set; }
		public int SyncPort { get; set; }
		public int ControlPort { get; set; }
	}
}
