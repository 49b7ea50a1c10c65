/*
 * Serves one terminal that connected over TCP. It reads length-prefixed messages either from the
 * socket or, once a TLS 1.2 server handshake has finished, from an SslStream, and hands each
 * complete message to its owner through delegate properties. Every read lands in one shared
 * receive buffer. ProcessReceived splits that buffer into a two-byte big-endian header and a body
 * gathered in ResponseFromTerminal, which persists between reads so a body may span several of
 * them. The next read starts only after the current one is processed, and any failed or empty read
 * runs Disconnect, which closes the streams and calls RemoveSocketConnection.
 */
using ValnoLio.Log;
using System;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;
using System.Text;

namespace MultiterminalXMLHandler
{
    public class AutoConnectedTerminal
    {
        /// <summary>
        /// Sizes both the receive buffer and Message.Buffer, and ReadHeader rejects any declared
        /// length above it, so a body always fits.
        /// </summary>
        public const int BUFFER_SIZE = 4096;
        /// <summary>
        /// The one buffer every read fills; it is reused, so its bytes are only valid until the
        /// next read is started.
        /// </summary>
        private byte[] _buffer;
        /// <summary>
        /// Created on first use by ResponseFromTerminal and then kept, which is what lets a partly
        /// read body survive to the next read.
        /// </summary>
        private Message _response;

        public Socket Socket { get; set; }

        public string TerminalId { get; set; }

        /// <summary>
        /// RemoteEndPoint text with dots and colons removed, so address and port run together; it
        /// names the terminal's ini file while TerminalId is still unknown.
        /// </summary>
        public string IpAddressNoDots { get; set; }

        /// <summary>
        /// RemoteEndPoint text, address and port together.
        /// </summary>
        public string IpAddressStr { get; set; }

        public string Port { get; set; }

        public SslStream SslStream { get; set; }

        /// <summary>
        /// Set only after a successful handshake in AuthenticateAsServerCallback and cleared by
        /// Disconnect; StartReceiving uses the SslStream only while it is true.
        /// </summary>
        public bool IsSslStreamHandshakeDone { get; set; }

        public bool EnableTls { get; set; }

        public DateTimeOffset LastReceiveTimeStamp { get; set; }

        /// <summary>
        /// Called at the end of Disconnect so the owner can drop this terminal.
        /// </summary>
        public AutoConnectedPosDelegate RemoveSocketConnection { get; set; }

        /// <summary>
        /// Called once ResponseFromTerminal holds a full body of MessageLength bytes.
        /// </summary>
        public AutoConnectedPosDelegate HandleMessageFromPos { get; set; }

        /// <summary>
        /// Called with an empty array when a header announces a zero-length message.
        /// </summary>
        public StartSendingDelegate StartSendingToPos { get; set; }

        /// <summary>
        /// Looks for the terminal-id tag in the body held in ResponseFromTerminal, skipping its
        /// first byte, and on success turns the tag's bytes into TerminalId; returns false and
        /// leaves TerminalId unchanged when the tag is absent. Needs a completed body, since Len
        /// sizes the copy.
        /// </summary>
        public bool SetTerminalId()
        {
            byte[] terminalIdBytes;
            byte[] tldField = new byte[ResponseFromTerminal.Len - 1];

            Array.Copy(this.ResponseFromTerminal.Buffer, 1, tldField, 0, ResponseFromTerminal.Len - 1);

            //Find terminal id tag
            if (BBS.BAXI.TLDParser.GetTLDTag(BBS.BAXI.TLDParser.TLD_TAG_TERMINAL_ID, tldField, out terminalIdBytes))
            {
                TerminalId = new string(BBS.BAXI.Conversions.ByteArr2CharArr(terminalIdBytes, terminalIdBytes.Length));
                return true;
            }

            return false;
        }

        public ReceiveMessageFromTerminal ReceiveMessageFromTerm { get; set; }

        /// <summary>
        /// Raised after the handshake succeeds and before the first encrypted read is started.
        /// </summary>
        public SslHandshakeDone SslHandshakeDoneEvent { get; set; }

        /// <summary>
        /// Only records the connection and allocates the buffer; neither receiving nor the TLS
        /// handshake is started here.
        /// </summary>
        public AutoConnectedTerminal(Socket socket, bool tlsEnabled)
        {
            Socket = socket;

            IpAddressStr = this.Socket.RemoteEndPoint.ToString();
            IpAddressNoDots = this.Socket.RemoteEndPoint.ToString().Replace(".", "").Replace(":", "");
            // The cast expects the remote end point to be an IPEndPoint and throws otherwise.
            Port = ((IPEndPoint)this.Socket.RemoteEndPoint).Port.ToString();

            //Create receive buffer
            _buffer = new byte[BUFFER_SIZE];

            // Receiving starts once the listener has listed the terminal (TcpServerSocket), so
            // its first message finds it listed; until then connecting counts as its last activity.
            EnableTls = tlsEnabled;
            LastReceiveTimeStamp = DateTimeOffset.Now;
        }

        /// <summary>
        /// Lazily created single message that ReadHeader resets and ReadBody fills.
        /// </summary>
        public Message ResponseFromTerminal
        {
            get
            {
                if (_response == null)
                {
                    _response = new Message();
                }
                return _response;
            }
        }

        /// <summary>
        /// Starts one asynchronous read into the shared buffer, ending in ReceiveCallBack. Only a
        /// SocketException is handled here; when the call comes from ReceiveCallBack, any other
        /// failure reaches that method's handlers and ends in Disconnect.
        /// </summary>
        public void StartReceiving()
        {
            try
            {
                // Before the handshake completes, even with TLS enabled, the read goes to the
                // plain socket.
                if (EnableTls && SslStream != null && IsSslStreamHandshakeDone)
                {
                    SslStream.BeginRead(_buffer, 0, _buffer.Length, new AsyncCallback(ReceiveCallBack), null);
                }
                else
                {
                    Socket.BeginReceive(_buffer, 0, _buffer.Length, SocketFlags.None, new AsyncCallback(ReceiveCallBack), null);
                }
            }
            catch (SocketException ex)
            {
                // The console line appears only when the watchProgramFlow setting is 1; the log
                // entry is written in every case.
                if (ValnoLio.PropertyHandlers.Setting.watchProgramFlow == 1)
                {
                    Console.WriteLine($@"SocketException occured while receiving message from terminal: {ex.Message}");
                }

                Logger.Msg("SocketException while receiving message from terminal");
            }
        }

        /// <summary>
        /// Finishes the pending read, processes the bytes and then starts the next read. Every
        /// failure here (a closed socket, a short read or any exception) ends in Disconnect; the
        /// three catch blocks differ only in the text they log.
        /// </summary>
        public void ReceiveCallBack(IAsyncResult ar)
        {
            try
            {
                int received = 0;

                if (Socket.Connected)
                {
                    // The end call has to match the begin call StartReceiving chose, the SslStream
                    // one or the socket one.
                    if (EnableTls && SslStream != null)
                    {
                        received = SslStream.EndRead(ar);

                    }

                    else
                    {
                        received = Socket.EndReceive(ar);

                    }



                    Console.WriteLine("****SOCKET INFO - START ReadHeader() and Receive()****" + this.TerminalId);
                    // A read of more than one byte is processed; a read of zero bytes, meaning the
                    // peer closed, or of a single byte disconnects.
                    if (received > 1)
                    {
                        this.LastReceiveTimeStamp = DateTimeOffset.Now;
                        ProcessReceived(_buffer, received);
                        // The next read is started only after processing returns, so the shared
                        // buffer is not overwritten while ProcessReceived still uses it.
                        StartReceiving();
                    }
                    else
                    {
                        Disconnect();
                    }
                }
                else
                {
                    Disconnect();
                }
            }

            catch (SocketException ex)
            {
                Console.WriteLine(ex.Message);
                Console.WriteLine(ex.StackTrace);

                Disconnect();
                Console.WriteLine("****SOCKET INFO - ERROR SocketError.ConnectionAborted****" + this.TerminalId);
                Logger.Warn("****SOCKET INFO - ERROR SocketError.ConnectionAborted****" + this.TerminalId);
            }
            catch (IOException ex)
            {
                Console.WriteLine(ex.Message);
                Console.WriteLine(ex.StackTrace);

                Disconnect();
                Console.WriteLine("****SOCKET INFO - ERROR SocketError.SslStreamError****" + this.TerminalId);
                Logger.Warn("****SOCKET INFO - ERROR SocketError.SslStreamError****" + this.TerminalId);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                Console.WriteLine(ex.StackTrace);

                Disconnect();
                Console.WriteLine("****SOCKET INFO - ERROR SocketError.SslStreamError****" + this.TerminalId);
                Logger.Warn("****SOCKET INFO - ERROR SocketError.SslStreamError****" + this.TerminalId);
            }


        }

        /// <summary>
        /// Clears the handshake flag and closes the SslStream before the socket, then tells the
        /// owner through RemoveSocketConnection.
        /// </summary>
        public void Disconnect()
        {
            if (EnableTls)
            {
                IsSslStreamHandshakeDone = false;
                if (SslStream != null)
                {
                    SslStream.Close();
                    SslStream = null;
                }
            }

            this.Socket.Close();
            Console.WriteLine("<TcpServerIO.SocketClose msg=\"Socket.Close\" />" + this.TerminalId);
            Logger.Warn("<TcpServerIO.SocketClose msg=\"Socket.Close\" />" + this.TerminalId);

            if (RemoveSocketConnection != null)
            {
                RemoveSocketConnection(this);
            }
        }

        #region Process received message

        /// <summary>
        /// A small state machine over one read. Take a single read of 7 bytes, 0x00 0x05 followed
        /// by 5 body bytes: ReadHeader gives 5, ReadBody copies the 5 bytes from offset 2, and
        /// HandleMessageFromPos runs. Had the read held only 4 bytes, 2 would be copied and the
        /// next read would resume in ReadBody at offset 0.
        /// </summary>
        private void ProcessReceived(byte[] receivedBytes, int receivedLength)
        {
            // A body that an earlier read began goes on with the start of this read.
            var messageProcessStatus = ResponseFromTerminal.Len < ResponseFromTerminal.MessageLength ? "ReadBody" : "ReadHeader";
            // 0 when this read continues an earlier body, since then the whole read is body bytes;
            // 2 after a header, to skip the length bytes.
            var bodyOffset = 0;
            bool loopProcessReceived = true;

            try
            {
                // Each branch stops the loop except the move from a header to its body, so the
                // loop runs at most twice per read.
                while (loopProcessReceived)
                {

                    switch (messageProcessStatus)
                    {
                        case "ReadHeader":
                            // A rejected header leaves Len and MessageLength at 0, so the next
                            // read starts again with a header.
                            if (!ReadHeader(receivedBytes, receivedLength))
                            {
                                loopProcessReceived = false;
                                break;
                            }

                            if (ResponseFromTerminal.MessageLength > 0)
                            {
                                messageProcessStatus = "ReadBody";
                                bodyOffset = 2;
                            }
                            else
                            {
                                //send empty response for messages without body
                                var emptyResponse = new byte[0];

                                // A zero-length message gets an empty reply instead of going to
                                // HandleMessageFromPos.
                                if (StartSendingToPos != null)
                                {
                                    StartSendingToPos(this, emptyResponse);
                                }

                                loopProcessReceived = false;

                                messageProcessStatus = "ReadHeader";
                            }
                            break;

                        case "ReadBody":
                            //if read header is true then read the body
                            if (ReadBody(receivedBytes, receivedLength, bodyOffset))
                            {
                                // After a full body Len equals MessageLength, so the next read is
                                // taken as a new header.
                                messageProcessStatus = "ReadHeader";
                                if (HandleMessageFromPos != null)
                                {
                                    HandleMessageFromPos(this);
                                }
                                loopProcessReceived = false;
                            }
                            else
                            {
                                loopProcessReceived = false;
                            }
                            break;
                    }


                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                Console.WriteLine(ex.StackTrace);
                // ReceiveCallBack starts the next receive once this returns; starting one here
                // as well would leave two reads pending, which an SslStream refuses.
                if (!this.Socket.Connected)
                {
                    Disconnect();
                }
                Console.WriteLine("****INFO - ERROR**** " + this.TerminalId);
                Logger.Warn("****INFO - ERROR**** " + this.TerminalId);
            }
        }

        /// <summary>
        /// Resets the message first, then reads the declared body length from the first two bytes;
        /// returns false for an empty read or a length larger than the message buffer.
        /// </summary>
        public bool ReadHeader(byte[] receivedBytes, int receivedLen)
        {
            ushort messageLength = 0;
            ResponseFromTerminal.Len = 0;
            ResponseFromTerminal.MessageLength = 0;

            // Reset
            Array.Clear(ResponseFromTerminal.Buffer, 0, ResponseFromTerminal.Buffer.Length);

            var decoder = Encoding.UTF8.GetDecoder();
            var builder = new StringBuilder();

            if (EnableTls)
            {
                var byteChars = new char[decoder.GetCharCount(receivedBytes, 0, 1)];
                decoder.GetChars(receivedBytes, 0, 1, byteChars, 0);
                builder.Append(byteChars);
                if (builder.ToString().IndexOf("<EOF>") != -1)
                {
                    return false;
                }
            }


            if (0 == receivedLen)
            {
                return false;
            }

            // Big-endian: bytes 0x01 0x2C give 256 + 44 = 300; 0x10 0x01 gives 4097, which the
            // check below rejects as over 4096.
            messageLength = (ushort)(receivedBytes[0] << 8);
            messageLength |= (ushort)(receivedBytes[1] & 0xFF);


            if (messageLength > ResponseFromTerminal.Buffer.Length)
            {
                return false;
            }

            ResponseFromTerminal.MessageLength = messageLength;
            return true;
        }

        /// <summary>
        /// Copies the body bytes this read holds from offset on, after those earlier reads gave;
        /// false while the body is still short.
        /// </summary>
        public bool ReadBody(byte[] receivedBytes, int receivedLen, int offset = 2)
        {
            // With MessageLength 300 and a first read of 102 bytes at offset 2, count = min(300,
            // 100) = 100 and Len becomes 100; the next pass gets count 0 and returns false. A
            // following read of 200 bytes at offset 0 copies 200, Len reaches 300, and the method
            // returns true.
            while (ResponseFromTerminal.Len < ResponseFromTerminal.MessageLength)
            {
                int count = Math.Min(ResponseFromTerminal.MessageLength - ResponseFromTerminal.Len, receivedLen - offset);
                if (count <= 0)
                {
                    return false;
                }


                Array.Copy(receivedBytes, offset, ResponseFromTerminal.Buffer, ResponseFromTerminal.Len, count);
                ResponseFromTerminal.Len += count;
                offset += count;
            }


            return true;
        }

        #endregion

        /// <summary>
        /// Holds one incoming message: Len is the number of body bytes copied so far and
        /// MessageLength the length the header declared, with Len staying at or below
        /// MessageLength, which is at most BUFFER_SIZE.
        /// </summary>
        public class Message
        {
            public byte[] Buffer = new byte[AutoConnectedTerminal.BUFFER_SIZE];
            public int Len { get; set; }
            public int MessageLength { get; set; }
        }

        #region SslStream
        /// <summary>
        /// Wraps the client's network stream and begins a server handshake with TLS 1.2 only, no
        /// client certificate required and no revocation check. It returns true as soon as the
        /// handshake has begun; completion is handled in AuthenticateAsServerCallback.
        /// </summary>
        public bool InitSslStream(TcpClient client, X509Certificate2 serverCertificate)
        {
            try
            {
                // With leaveInnerStreamOpen set to false, closing the SslStream in Disconnect also
                // closes the network stream under it.
                SslStream = new SslStream(client.GetStream(), false,
                    new RemoteCertificateValidationCallback(ValidateClientCertificate), null);

                SslStream.BeginAuthenticateAsServer(serverCertificate,
                    false, SslProtocols.Tls12, false, new AsyncCallback(this.AuthenticateAsServerCallback), SslStream);

                return true;
            }
            catch (Exception e)
            {
                Console.WriteLine("SslStream is failed to be initialized with exception: " + e);
                Logger.Warn("SslStream is failed to be initialized with exception: " + e.ToString());
                return false;
            }
        }

        /// <summary>
        /// EndAuthenticateAsServer throws when the handshake failed, which ends in Disconnect; on
        /// success the session details are printed and encrypted receiving begins.
        /// </summary>
        private void AuthenticateAsServerCallback(IAsyncResult ar)
        {
            try
            {
                SslStream.EndAuthenticateAsServer(ar);
                try
                {
                    DisplaySecurityLevel(SslStream);
                    DisplaySecurityServices(SslStream);
                    DisplayCertificateInformation(SslStream);
                    DisplayStreamProperties(SslStream);
                }
                catch (ArgumentOutOfRangeException e)
                {
                    // Under Mono SslStream.HashAlgorithm has no value to give and throws; the
                    // details are only shown, so the session goes on without them.
                    Console.WriteLine("SslStream details not available: " + e.Message);
                }

                // Must be set before StartReceiving, which reads through the SslStream only when
                // this flag is true.
                IsSslStreamHandshakeDone = true;

                if (SslHandshakeDoneEvent != null)
                {
                    SslHandshakeDoneEvent(this);
                }

                StartReceiving();
            }
            catch (Exception e)
            {
                Console.WriteLine("SslStream is failed to be initialized with exception: " + e);
                Logger.Msg("SslStream is failed to be initialized with exception: " + e.ToString());
                Disconnect();
            }
        }


        /// <summary>
        /// Accepts a connection with no policy errors, or when the only error is a missing client
        /// certificate, which was not requested. Any other result, including combined flags, fails
        /// the handshake.
        /// </summary>
        private bool ValidateClientCertificate(
          object sender,
          X509Certificate certificate,
          X509Chain chain,
          SslPolicyErrors sslPolicyErrors)
        {
            if (sslPolicyErrors == SslPolicyErrors.None)
            {
                Console.WriteLine("Certificate no error.");
                Logger.Msg("Certificate no error.");
                return true;
            }

            if (sslPolicyErrors == SslPolicyErrors.RemoteCertificateNotAvailable)
            {
                Console.WriteLine("Remote Certificate Not Available.");
                Logger.Warn("Remote Certificate Not Available.");
                return true;
            }

            Console.WriteLine("Certificate error: {0}", sslPolicyErrors);
            Logger.Msg("Certificate error: {0}");
            return false;
        }

        /// <summary>
        /// The Display methods only write to the console.
        /// </summary>
        private void DisplaySecurityLevel(SslStream stream)
        {
            Console.WriteLine("Cipher: {0} strength {1}", stream.CipherAlgorithm, stream.CipherStrength);
            Console.WriteLine("Hash: {0} strength {1}", stream.HashAlgorithm, stream.HashStrength);
            Console.WriteLine("Key exchange: {0} strength {1}", stream.KeyExchangeAlgorithm, stream.KeyExchangeStrength);
            Console.WriteLine("Protocol: {0}", stream.SslProtocol);
        }

        private void DisplaySecurityServices(SslStream stream)
        {
            Console.WriteLine("Is authenticated: {0} as server? {1}", stream.IsAuthenticated, stream.IsServer);
            Console.WriteLine("IsSigned: {0}", stream.IsSigned);
            Console.WriteLine("Is Encrypted: {0}", stream.IsEncrypted);
        }

        private void DisplayStreamProperties(SslStream stream)
        {
            Console.WriteLine("Can read: {0}, write {1}", stream.CanRead, stream.CanWrite);
            Console.WriteLine("Can timeout: {0}", stream.CanTimeout);
        }

        private void DisplayCertificateInformation(SslStream stream)
        {
            Console.WriteLine("Certificate revocation list checked: {0}", stream.CheckCertRevocationStatus);

            X509Certificate localCertificate = stream.LocalCertificate;
            if (stream.LocalCertificate != null)
            {
                Console.WriteLine("Local cert was issued to {0} and is valid from {1} until {2}.",
                    localCertificate.Subject,
                    localCertificate.GetEffectiveDateString(),
                    localCertificate.GetExpirationDateString());
            }
            else
            {
                Console.WriteLine("Local certificate is null.");
            }
            // Display the properties of the client's certificate.
            X509Certificate remoteCertificate = stream.RemoteCertificate;
            if (stream.RemoteCertificate != null)
            {
                Console.WriteLine("Remote cert was issued to {0} and is valid from {1} until {2}.",
                    remoteCertificate.Subject,
                    remoteCertificate.GetEffectiveDateString(),
                    remoteCertificate.GetExpirationDateString());
            }
            else
            {
                Console.WriteLine("Remote certificate is null.");
            }
        }

        /// <summary>
        /// Prints usage text and ends the whole process with exit code 1.
        /// </summary>
        private void DisplayUsage()
        {
            Console.WriteLine("To start the server specify:");
            Console.WriteLine("serverSync certificateFile.cer");
            Environment.Exit(1);
        }

        #region SslStream events
        /// <summary>
        /// Callback signatures: most pass the terminal itself, StartSendingDelegate also passes the
        /// bytes to send, and ReceiveMessageFromTerminal passes a buffer and its length.
        /// </summary>
        public delegate void ReceiveMessageFromTerminal(byte[] buffer, int length);
        public delegate void AutoConnectedPosDelegate(AutoConnectedTerminal autoConnectedPos);
        public delegate void StartSendingDelegate(AutoConnectedTerminal terminal, byte[] data);
        public delegate void SslHandshakeDone(AutoConnectedTerminal term);
        #endregion
        #endregion
    }
}
