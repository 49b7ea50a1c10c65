/*
 * Values start explicitly at 1, so a default zero matches no member.
 */
namespace PrisaTec
{
    public enum ButtonType
    {
        Admin = 1,
        Cancel = 2,
        Send = 3,
    }

    public enum Language
    {
        RO = 1,
        EN = 2,
        FI = 3,
    }

}
