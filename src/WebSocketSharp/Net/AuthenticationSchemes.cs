using System;

namespace WebSocketSharp.Net
{
  /// <summary>
  /// Contains the values of the HTTP authentication schemes.
  /// </summary>
  /// <remarks>
  /// The authentication schemes are defined in
  /// <see href="http://tools.ietf.org/html/rfc7617">RFC 7617</see> and
  /// <see href="http://tools.ietf.org/html/rfc7616">RFC 7616</see>.
  /// </remarks>
  [Flags]
  public enum AuthenticationSchemes
  {
    /// <summary>
    /// Not used for scheme negotiation.
    /// </summary>
    None = 0,
    /// <summary>
    /// Digest authentication.
    /// </summary>
    Digest = 1,
    /// <summary>
    /// Basic authentication.
    /// </summary>
    Basic = 8,
    /// <summary>
    /// Each value is a single bit so they can be OR-ed; 32768 is bit 15, clear of Digest (1) and
    /// Basic (8).
    /// </summary>
    Anonymous = 32768
  }
}
