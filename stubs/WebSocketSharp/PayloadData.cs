// Stand-in for internals of the websocket-sharp library that the vendored src/WebSocketSharp/CloseEventArgs.cs uses
// and the NuGet package WebSocketSharp-netstandard keeps internal: the frame payload and the byte-order read.

namespace WebSocketSharp
{
    /// <summary>
    /// Payload of a WebSocket frame; a close frame's holds the status code and reason.
    /// </summary>
    internal class PayloadData
    {
        public PayloadData(byte[] applicationData)
        {
            ApplicationData = applicationData;
        }

        public byte[] ApplicationData { get; }
    }

    internal static class PayloadDataExt
    {
        /// <summary>
        /// Reads the first two bytes as an unsigned 16-bit number in the given byte order.
        /// </summary>
        internal static ushort ToUInt16(this byte[] source, ByteOrder sourceOrder)
        {
            return sourceOrder == ByteOrder.Big
                   ? (ushort)((source[0] << 8) | source[1])
                   : (ushort)((source[1] << 8) | source[0]);
        }
    }
}
