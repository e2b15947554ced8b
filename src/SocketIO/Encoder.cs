/*
 * Builds a Socket.IO text frame from a Packet. It writes the engine-type digit and, for messages
 * only, the socket-type digit. Binary kinds add an attachment count and '-', a namespace other
 * than "/" adds itself and a comma, an id above -1 is added next, and the JSON comes last.
 * Failures are wrapped in a SocketIOException.
 */
namespace SocketIO {
    public class Encoder
    {
        public string Encode(Packet packet) {
			try {
			    var builder = new System.Text.StringBuilder();

                builder.Append ( (int)packet.enginePacketType);
				if (!packet.enginePacketType.Equals(EnginePacketType.MESSAGE))
					return builder.ToString();
				builder.Append ((int)packet.socketPacketType);

				if (packet.socketPacketType == SocketPacketType.BINARY_EVENT || packet.socketPacketType == SocketPacketType.BINARY_ACK)
				{
					builder.Append(packet.attachments);
					builder.Append('-');
				}
				if (!string.IsNullOrEmpty(packet.nsp) && !packet.nsp.Equals("/"))
				{
					builder.Append(packet.nsp);
					builder.Append(',');
				}
				if (packet.id > -1) {
					builder.Append (packet.id);
				}
				// A JSON null is left out instead of being written as the text null.
				if (packet.json != null && ! packet.json.ToString ().Equals ("null")) {
					builder.Append (packet.json.ToString ());
				}
				return builder.ToString();
			} catch (System.Exception e) {
				throw new SocketIOException ("Packet encoding failed: " + packet, e);
			}
		}

	}
}
