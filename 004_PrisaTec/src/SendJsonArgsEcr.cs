/*
 * Wraps a JSON string in a public field; the parameterless constructor chains to the other one to
 * store an empty string rather than null.
 */
namespace PrisaTec
{
    public class SendJsonArgsEcr
    {
        public string JsonData;

        public SendJsonArgsEcr() : this("")
        { }

        public SendJsonArgsEcr(string data)
        {
            JsonData = data;
        }
    }
}
