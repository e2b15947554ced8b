/*
 * Enumerates two input states: RequestLine, then Headers, in that order.
 */
namespace WebSocketSharp.Net
{
  internal enum InputState
  {
    RequestLine,
    Headers
  }
}
