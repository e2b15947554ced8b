namespace WebSocketSharp
{
  // MORE/FINAL:
  // defines in the section 5.2 of RFC 6455.
  internal enum Fin : byte
  {
    /// <summary>
    /// More is 0 and Final is 1, the value of the one-bit FIN field.
    /// </summary>
    More,
    Final
  }
}
