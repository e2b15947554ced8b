/*
 * Exception thrown by the packet decoder and encoder, wrapping the original failure together with
 * the raw frame or packet.
 */
using System;

namespace SocketIO {
    public class SocketIOException : Exception
    {
		public SocketIOException() : base() {		}
		public SocketIOException(string message) : base (message) {		}
		public SocketIOException (string message, Exception innerException) : base (message, innerException) { }
	}
}
