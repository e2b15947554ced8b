/*
 * Enumerates three line states: None, CR and LF, for line endings.
 */
namespace WebSocketSharp.Net
{
  internal enum LineState
  {
    None,
    CR,
    LF
  }
}
