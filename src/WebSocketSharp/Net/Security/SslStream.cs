/*
 * Narrows the framework SslStream so that it wraps only a NetworkStream, which lets callers ask
 * whether socket data is waiting. Each constructor casts the stream to Stream and passes its flags
 * and certificate callbacks unchanged to the matching base constructor.
 */
using System.IO;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;

namespace WebSocketSharp.Net.Security
{
  internal class SslStream : System.Net.Security.SslStream
  {
    #region Public Constructors

    public SslStream (NetworkStream innerStream)
      : base ((Stream) innerStream)
    {
    }

    public SslStream (
      NetworkStream innerStream,
      bool leaveInnerStreamOpen)
      : base ((Stream) innerStream, leaveInnerStreamOpen)
    {
    }

    public SslStream (
      NetworkStream innerStream,
      bool leaveInnerStreamOpen,
      RemoteCertificateValidationCallback userCertificateValidationCallback)
        : base (
        (Stream) innerStream, leaveInnerStreamOpen, userCertificateValidationCallback)
    {
    }

    public SslStream (
      NetworkStream innerStream,
      bool leaveInnerStreamOpen,
      RemoteCertificateValidationCallback userCertificateValidationCallback,
      LocalCertificateSelectionCallback userCertificateSelectionCallback)
        : base (
        (Stream) innerStream,
        leaveInnerStreamOpen,
        userCertificateValidationCallback,
        userCertificateSelectionCallback)
    {
    }

    #endregion

    #region Public Properties

    /// <summary>
    /// InnerStream returns the stream given to the base constructor, and the cast holds because
    /// each constructor here accepts only a NetworkStream. The value reports bytes waiting on the
    /// socket, not decrypted data already buffered inside the SslStream.
    /// </summary>
    public bool DataAvailable {
      get {
        return ((NetworkStream) InnerStream).DataAvailable;
      }
    }

    #endregion
  }
}
