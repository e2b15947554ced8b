namespace WebSocketSharp
{
  // OFF/ON:
  // defines in the section 5.2 of RFC 6455.
  internal enum Rsv : byte
  {
    /// <summary>
    /// Off is 0 and On is 1, the value of one RSV bit.
    /// </summary>
    Off,
    On
  }
}
