/*
 * Reads the message length from the start of a received frame for ConnectedClient, in two layouts:
 * a plain prefix of Settings.ReceivePrefixLength bytes, and a 24-byte prefix for frames that begin
 * with three 241 bytes. Each handler returns the payload length, and through prefixLength it
 * returns how many bytes the prefix takes, which the caller adds to get the whole frame size.
 * Settings is assigned by SocketListenerCore.Start and must be set before either method runs.
 */
using System;
using System.Text;
using ValnoLio;
using Log = ValnoLio.Log;

namespace SocketAsyncServer
{
    internal static class PrefixHandler
    {
        public static SocketListenerSettings Settings { get; set; }

        public static int HandlePrefix(string clientIpAddress, byte[] receivedMsg, ref int prefixLength)
        {
            if (ValnoLio.PropertyHandlers.Setting.watchProgramFlow == 1)
                Console.WriteLine("PrefixHandler, create prefix array. \n");

            var prefix = new byte[Settings.ReceivePrefixLength];
            Array.Copy(receivedMsg, prefix, Settings.ReceivePrefixLength);
            // On a little-endian host the reversal makes ToInt32 read the first bytes big-endian,
            // so a four-byte prefix 0,0,0,12 gives a length of 12. ToInt32 needs at least four
            // prefix bytes.
            if (BitConverter.IsLittleEndian)
                Array.Reverse(prefix);
            var msgLength = BitConverter.ToInt32(prefix, 0);
            var strPrefix = new StringBuilder(prefix.Length);

            strPrefix.Append($"Received: {Settings.ReceivePrefixLength} bytes in prefix: ");
            foreach (var bt in prefix)
                strPrefix.Append(" " + bt);

            strPrefix.Append($" from client: {clientIpAddress}. Message length: {msgLength}.");

            if (ValnoLio.PropertyHandlers.Setting.watchProgramFlow == 1)
                Console.WriteLine(strPrefix.ToString());

            Log.Logger.Debug(strPrefix.ToString());

            prefixLength = Settings.ReceivePrefixLength;
            return msgLength;
        }

        public static int HandleLiteTCPPrefix(string clientIpAddress, byte[] receivedMsg, ref int prefixLength)
        {
            try
            {
                var liteTcpPrefixLength = 24;
                if (ValnoLio.PropertyHandlers.Setting.watchProgramFlow == 1)
                    Console.WriteLine("HandleLiteTCPPrefix, create prefix array. \n");
                Log.Logger.Debug("HandleLiteTCPPrefix, create prefix array ");

                var prefix = new byte[liteTcpPrefixLength];

                if (ValnoLio.PropertyHandlers.Setting.watchProgramFlow == 1)
                    Console.WriteLine("HandleLiteTCPPrefix, enough for prefix. \n");
                Log.Logger.Debug("HandleLiteTCPPrefix, enough for prefix. \n");




                Array.Copy(receivedMsg, prefix, liteTcpPrefixLength);
                // After the reversal, ToInt32 on a little-endian host reads bytes 20 to 23 of the
                // prefix as a big-endian number, so 0,0,1,0 there gives 256.
                if (BitConverter.IsLittleEndian)
                    Array.Reverse(prefix);

                var msgLength = BitConverter.ToInt32(prefix, 0);

                var strPrefix = new StringBuilder(prefix.Length);



                strPrefix.Append($"{liteTcpPrefixLength} bytes in LITETcp prefix:");
                foreach (var bt in prefix)
                    strPrefix.Append(" " + bt);

                strPrefix.Append($" from client: {clientIpAddress}. Message length: {msgLength}");

                if (ValnoLio.PropertyHandlers.Setting.watchProgramFlow == 1)
                    Console.WriteLine(strPrefix.ToString());

                Log.Logger.Debug(strPrefix.ToString());

                prefixLength = liteTcpPrefixLength;

                return msgLength;
            }
            catch (Exception e) {
                ValnoLio.Log.Logger.Msg("HandleLiteTCPPrefix failed:" + e.ToString());
                // On failure, such as a buffer shorter than 24 bytes, prefixLength is left as the
                // caller set it and the length reads as 0.
                return 0;
            }
        }
    }
}
