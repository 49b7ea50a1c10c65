/*
 * Describes a button through settable default text, button type and click string.
 */
namespace PrisaTec
{
    public class CustomButton
    {
        public string DefaultText { get; set; }
        public ButtonType ButtonType { get; set; }
        public string Click { get; set; }
    }
}
