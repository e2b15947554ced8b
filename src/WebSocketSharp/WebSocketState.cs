namespace WebSocketSharp
{
  /// <summary>
  /// Indicates the state of a WebSocket connection.
  /// </summary>
  public enum WebSocketState : ushort
  {
    /// <summary>
    /// Equivalent to numeric value 0. Indicates that the WebSocket connection has not been established yet.
    /// </summary>
    Connecting = 0,
    /// <summary>
    /// Equivalent to numeric value 1. Indicates that the WebSocket connection has been established, and the communication is possible.
    /// </summary>
    Open = 1,
    /// <summary>
    /// Equivalent to numeric value 2. Indicates that the WebSocket connection is on the close handshake.
    /// </summary>
    Closing = 2,
    /// <summary>
    /// Equivalent to numeric value 3. Indicates that the WebSocket connection has been closed, or could not be opened.
    /// </summary>
    Closed = 3
  }
}
