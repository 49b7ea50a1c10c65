/*
 * Carries one exchange with a client: the received payload without its prefix, the reply, the
 * owning client, and a type that stays Baxi unless LiteTcp is set.
 */
namespace SocketAsyncServer
{
    public class DataHolder
    {
        public byte[] dataMessageReceived = null;
        public byte[] dataMessageSend = null;
        public bool shouldSendMessage = true;
        public int clientMessageType = (int)ClientMessageTypes.Baxi; //BAXI is default
        public ConnectedClient connectedClient;

        public enum ClientMessageTypes
        {
            Baxi = 0,
            LiteTcp = 1,
            MultiterminalConfig = 2,
            RenneVo = 3,
            OPI = 4
        }
    }
}
