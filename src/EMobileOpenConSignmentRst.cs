/// <summary>
/// The server's answer to opening the consignment (stall) screen.
/// </summary>
public enum EMobileOpenConSignmentRst
{
    E_CONSIGNMENT_OPEN_OK = 0,
}
