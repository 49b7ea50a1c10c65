/*
 * Carries an operator ID, an administration code and optional data, with defaults set on
 * construction.
 */
namespace PrisaTec
{
    public class AdministrationArgsEcr
    {
        public string OperID;
        public int AdmCode;
        public string OptionalData;

        public AdministrationArgsEcr ()
        {
            OperID = "0000";
            AdmCode = 12594;
            OptionalData = "";
        }
    }
}
