using System;
using System.Text;

namespace WebSocketSharp
{

  /// <summary>
  /// Represents the event data for the <see cref="WebSocket.OnClose"/> event.
  /// </summary>
  /// <remarks>
  /// That event occurs when the WebSocket connection has been closed.
  /// </remarks>
  public class CloseEventArgs : EventArgs
  {
    #region Private Fields

    /// <summary>
    /// _clean stays false unless the setter below is called.
    /// </summary>
    bool     _clean;
    ushort   _code;
    string   _reason;

    #endregion

    #region Internal Constructors

    internal CloseEventArgs (PayloadData payload)
    {
      var data = payload.ApplicationData;
      var len = data.Length;

      // A close payload starts with a two-byte status code in network byte order; bytes 03 E8 give
      // 1000. If the payload is shorter, 1005 is used, the code for no status received.
      _code = len > 1
              ? data.SubArray (0, 2).ToUInt16 (ByteOrder.Big)
              : (ushort) 1005;

      // The bytes after the code are the UTF-8 reason. A payload of two bytes or fewer gives an
      // empty reason, and a one-byte payload gives 1005 with an empty reason.
      _reason = len > 2
                ? Encoding.UTF8.GetString (data.SubArray (2, len - 2))
                : String.Empty;
    }

    #endregion

    #region Public Properties

    /// <summary>
    /// Gets the status code for the close.
    /// </summary>
    /// <value>
    /// A <see cref="ushort"/> that represents the status code for the close if any.
    /// </value>
    public ushort Code {
      get {
        return _code;
      }
    }

    /// <summary>
    /// Gets the reason for the close.
    /// </summary>
    /// <value>
    /// A <see cref="string"/> that represents the reason for the close if any.
    /// </value>
    public string Reason {
      get {
        return _reason;
      }
    }

    /// <summary>
    /// Gets a value indicating whether the WebSocket connection has been closed cleanly.
    /// </summary>
    /// <value>
    /// <c>true</c> if the connection has been closed cleanly; otherwise, <c>false</c>.
    /// </value>
    public bool WasClean {
      get {
        return _clean;
      }

      // Only code inside the library can mark a close as clean.
      internal set {
        _clean = value;
      }
    }

    #endregion
  }
}
