/*
 * Callback signature raised once a terminal has reported its TerminalId.
 */
namespace ValnoLio
{
    public delegate void TerminalIdReceivedEventHandler(object term);
}
