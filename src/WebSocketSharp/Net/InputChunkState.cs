/*
 * Enumerates four input chunk states: None, Body, BodyFinished and Trailer.
 */
namespace WebSocketSharp.Net
{
  internal enum InputChunkState
  {
    None,
    Body,
    BodyFinished,
    Trailer
  }
}
