/*
 * Parses one Socket.IO text frame into a Packet in this order: the engine-type digit; for type 4 a
 * socket-type digit; an optional namespace ending at a comma; an optional numeric ack id; and the
 * rest as JSON. The offset always points at the last character consumed. A JSON failure is only
 * logged, but any other failure is rethrown as a SocketIOException that carries the raw frame.
 */
using UnityEngine;

namespace SocketIO {
	public class Decoder
    {
		public Packet Decode (WebSocketSharp.MessageEventArgs e)
		{
			try {
				var msg = e.Data;

				var packet = new Packet ();
				int offset = 0;

			    var enginePacketType = int.Parse (msg.Substring (offset, 1));
			    packet.enginePacketType = (EnginePacketType)enginePacketType;

				if (enginePacketType == 4) {
				    var socketPacketType = int.Parse (msg.Substring (++offset, 1));
                    packet.socketPacketType = (SocketPacketType)socketPacketType;
				}

			    // A frame of two characters or fewer holds only the type digits, as in "40" or
			    // "3".
			    if (msg.Length <= 2)
			        return packet;

			    if ('/' == msg[offset + 1])
			    {
			        var builder = new System.Text.StringBuilder();
			        while (offset < msg.Length - 1 && msg[++offset] != ',')
			        {
			            builder.Append(msg[offset]);
			        }
			        packet.nsp = builder.ToString();
			        // A namespace with nothing after it, such as "40/chat", ends the frame.
			        if (offset >= msg.Length - 1)
			            return packet;
			    }
			    else
			    {
			        packet.nsp = "/";
			    }

			    var next = msg [offset + 1];
				// For example, with "431[...]" the loop reads "1", steps back on '[', and id
				// becomes 1.
				if (next != ' ' && System.Char.IsNumber (next)) {
					var builder = new System.Text.StringBuilder ();
					while (offset < msg.Length - 1) {
						var c = msg [++offset];
						if ( char.IsNumber (c) ) {
							builder.Append (c);
						} else {
							// seek back for new content
							offset--;
							break;
						}
					}
					packet.id = int.Parse (builder.ToString ());
				}

				// JSON is read only when at least two characters remain after the offset.
				if (++offset < msg.Length - 1) {
					try {
						packet.json = new JSONObject(msg.Substring(offset));
					} catch (System.Exception ex) {
						Debug.LogException (ex);
					}
				}
                
				return packet;

			} catch (System.Exception exception) {
				throw new SocketIOException("Packet decoding failed: " + e.Data, exception);
			}
		}
	}
}
