namespace WebSocketSharp
{
  // UNMASK/MASK:
  // defines in the section 5.2 of RFC 6455.
  internal enum Mask : byte
  {
    /// <summary>
    /// Unmask is 0 and Mask is 1, the value of the one-bit MASK field.
    /// </summary>
    Unmask,
    Mask
  }
}
