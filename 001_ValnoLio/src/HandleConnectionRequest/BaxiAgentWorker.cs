/*
 * Starts and stops the agent. Run overlays ini values onto Setting, loads the terminal table,
 * creates the message handler and wires it to the socket listener and, when OPIInterface is 1, to
 * the HTTPS service. Settings are read first because the listener's buffer size and port come from
 * them. StopListening expects Run to have set Core.
 */
using System.Net;
using BaxiWcfService;
using BaxiWcfService.Models;
using MultiterminalXMLHandler;
using SocketAsyncServer;
using ValnoLio.HandleBaxiMessages;
using ValnoLio.Log;
using ValnoLio.PropertyHandlers;

namespace ValnoLio.HandleConnectionRequest
{
    /// <summary>
    /// Reads the agent's settings, loads the configured terminals and serves point-of-sale clients
    /// on AgentServerPort.
    /// </summary>
    public class BaxiAgentWorker
    {
        private readonly IniHandler inihandler = new IniHandler();

        public BaxiMessageHandler Core { get; private set; }

        public void Run()
        {
            // A value of -1 (missing or not a number) keeps the default, as OnStart does.
            Setting.watchProgramFlow = ReadSetting("watchProgramFlow", Setting.watchProgramFlow);
            Setting.AgentServerPort = ReadSetting("AgentServerPort", Setting.AgentServerPort);
            Setting.MaxBufferSize = ReadSetting("MaxBufferSize", Setting.MaxBufferSize);
            Setting.SendTimeOut = ReadSetting("SendTimeOut", Setting.SendTimeOut);
            Setting.OPIInterface = ReadSetting("OPIInterface", Setting.OPIInterface);
            Setting.OPIInterfaceRequestTimeout = ReadSetting("OPIInterfaceRequestTimeout", Setting.OPIInterfaceRequestTimeout);
            Setting.AgentLogLevel = ReadSetting("AgentLogLevel", Setting.AgentLogLevel);
            Logger.Loglevel = (Logger.LogLevel)Setting.AgentLogLevel;

            // The terminal table is built before the listener starts, because each request's
            // converter is looked up in it.
            MultiTerminalService.CreateInstancesForMultiterminal();
            Core = new BaxiMessageHandler();

            // Listens on every local address at AgentServerPort.
            SocketListenerCore.Instance.Settings = new SocketListenerSettings(RenneVo.maxSimultaneousAcceptOps, RenneVo.receivePrefixLength,
                Setting.MaxBufferSize, RenneVo.sendPrefixLength, new IPEndPoint(IPAddress.Any, Setting.AgentServerPort));
            // Subscribed before Start, so no early message arrives without a handler.
            SocketListenerCore.Instance.OnReceivedMessage += Core.OnReceivedMessage;
            SocketListenerCore.Instance.Start();
            Logger.Msg("Agent server listening on port " + Setting.AgentServerPort);

            // The HTTPS transaction service's endpoint is in the agent's App.config.
            if (Setting.OPIInterface == 1)
            {
                BaxiHttpsServiceContext.Instance.MessageHandler.OnSendToBaxi += Core.OnSendToBaxi;
                BaxiHttpsServiceContext.Instance.Start(new BaxiHttpsServiceConfiguration { RequestTimeout = Setting.OPIInterfaceRequestTimeout });
            }
        }

        public void StopListening()
        {
            SocketListenerCore.Instance.OnReceivedMessage -= Core.OnReceivedMessage;
            SocketListenerCore.Instance.StopListen();
            BaxiHttpsServiceContext.Instance.Stop();
            // The relay listener is stopped only when DelegateCommunication is 1.
            if (Setting.DelegateCommunication == 1)
            {
                RenneVo.Instance.StopListening();
            }
        }

        /// <summary>
        /// An entry of 8080 returns 8080, while a missing entry reads as -1 and returns
        /// defaultValue; an entry actually set to -1 therefore cannot take effect.
        /// </summary>
        private int ReadSetting(string key, int defaultValue)
        {
            int value = inihandler.GetIniFileEntryValueInt(key);
            return value == -1 ? defaultValue : value;
        }
    }
}
