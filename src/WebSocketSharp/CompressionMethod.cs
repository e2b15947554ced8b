namespace WebSocketSharp
{
  /// <summary>
  /// Indicates the compression method for a WebSocket frame.
  /// </summary>
  public enum CompressionMethod : byte
  {
    /// <summary>
    /// None is zero, so a default value means no compression.
    /// </summary>
    None,
    Deflate
  }
}
