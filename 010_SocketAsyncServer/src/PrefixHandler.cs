using System;
using System.Text;
using ValnoLio;
using Log = ValnoLio.Log;

namespace SocketAsyncServer
{
    internal static class PrefixHandler
    {
        public static SocketListenerSettings Settings { get; set; }

        public static int HandlePrefix(string clientIpAddress, byte[] receivedMsg, ref int prefixLenght)
        {
            if (ValnoLio.PropertyHandlers.Setting.watchProgramFlow == 1)
                Console.WriteLine("PrefixHandler, create prefix array. \n");

            var prefix = new byte[Settings.ReceivePrefixLength];
            Array.Copy(receivedMsg, prefix, Settings.ReceivePrefixLength);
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

            prefixLenght = Settings.ReceivePrefixLength;
            return msgLength;
        }

        public static int HandleLiteTCPPrefix(string clientIpAddress, byte[] receivedMsg, ref int prefixLenght)
        {
            try
            {
                var prefixLength = 24;
                if (ValnoLio.PropertyHandlers.Setting.watchProgramFlow == 1)
                    Console.WriteLine("HandleLiteTCPPrefix, create prefix array. \n");
                Log.Logger.Debug("HandleLiteTCPPrefix, create prefix array ");

                var prefix = new byte[prefixLength];

                if (ValnoLio.PropertyHandlers.Setting.watchProgramFlow == 1)
                    Console.WriteLine("HandleLiteTCPPrefix, enough for prefix. \n");
                Log.Logger.Debug("HandleLiteTCPPrefix, enough for prefix. \n");




                Array.Copy(receivedMsg, prefix, prefixLength);
                if (BitConverter.IsLittleEndian)
                    Array.Reverse(prefix);

                var xData1 = BitConverter.ToInt32(prefix, 0);
                BitConverter.ToInt32(prefix, 4);
                BitConverter.ToInt32(prefix, 8);
                BitConverter.ToInt32(prefix, 12);
                BitConverter.ToInt32(prefix, 16);

                var strPrefix = new StringBuilder(prefix.Length);



                strPrefix.Append($"{prefixLength} bytes in LITETcp prefix:");
                foreach (var bt in prefix)
                    strPrefix.Append(" " + bt);

                strPrefix.Append($" from client: {clientIpAddress}. Message length: {xData1}");

                if (ValnoLio.PropertyHandlers.Setting.watchProgramFlow == 1)
                    Console.WriteLine(strPrefix.ToString());

                Log.Logger.Debug(strPrefix.ToString());

                prefixLenght = prefixLength;

                return xData1;
            }
            catch (Exception e) {
                ValnoLio.Log.Logger.Msg("HandleLiteTCPPrefix failed:" + e.ToString());
                return 0;
            }
        }
    }
}
