namespace WebSocketSharp
{
  /// <summary>
  /// Indicates byte order. This enumeration is used to read numeric values.
  /// </summary>
  public enum ByteOrder : byte
  {
    /// <summary>
    /// Indicates the byte order is little-endian.
    /// </summary>
    Little,
    /// <summary>
    /// Indicates the byte order is big-endian.
    /// </summary>
    Big
  }
}
