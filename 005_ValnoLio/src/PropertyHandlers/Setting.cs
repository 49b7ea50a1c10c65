namespace ValnoLio.PropertyHandlers
{
    /// <summary>
    /// All property values controlling how the ValnoLio will be operating.
    /// </summary>
    public class Setting
    {
        /// <summary>
        /// Like every field in this class, this is public static and not readonly. Any code or
        /// thread in the process may change it, and all readers share one value. The default here
        /// holds until something assigns another.
        /// </summary>
        public static int watchProgramFlow = 0;

        //The default port for the Agent Server for receiving client requests.
        public static int AgentServerPort = 6000;

        //The max TCP buffer size for messages sent to RenneVo.
        public static int MaxBufferSize = 10240;

        //The timeout for sending TCP messages to RenneVo.
        public static int SendTimeOut = 5000;

        //Sets the operating mode for OPIInterface. Default value is 0.
        public static int OPIInterface = 0;

        //The timeout for a DfsRequest to be respone. Default value is 0.
        public static int OPIInterfaceRequestTimeout = 0;

        //Sets the logging level for the Agent Log. Default value is 1.
        public static int AgentLogLevel = 1;

        //sets the path for for the Agent Log files
        public static string BaxiAgentLogPath = @"C:\baxi\logfiles";

        //if true, then baxiAgent will need to communicate through delegates and not through prop shop clients
        public static int DelegateCommunication = 0;
  
        //TCP port for Agent Server to interact directly with RenneVo
        public static int RenneVoPort = 6004;

        //Enables TLS for connection between Baxi Agent and Agent Server
        public static int EnableTls = 0;
    }
}
