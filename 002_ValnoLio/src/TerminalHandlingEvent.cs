/*
 * Callback signature for listing (toAdd true) or removing (false) a terminal.
 */
namespace ValnoLio
{
    public delegate void TerminalHandlingEvent(object term, bool toAdd);
}
