using System;

namespace WebSocketSharp
{

  /// <summary>
  /// Represents the event data for the <see cref="WebSocket.OnError"/> event.
  /// </summary>
  /// <remarks>
  /// That event occurs when the <see cref="WebSocket"/> gets an error.
  /// </remarks>
  public class ErrorEventArgs : EventArgs
  {
    #region Private Fields

    string   _message;

    #endregion

    #region Internal Constructors

    /// <summary>
    /// The message is stored exactly as passed, with no check, so a null message stays null.
    /// </summary>
    internal ErrorEventArgs (string message)
    {
      _message = message;
    }

    #endregion

    #region Public Properties

    /// <summary>
    /// Gets the error message.
    /// </summary>
    /// <value>
    /// A <see cref="string"/> that represents the error message.
    /// </value>
    public string Message {
      get {
        return _message;
      }
    }

    #endregion
  }
}
