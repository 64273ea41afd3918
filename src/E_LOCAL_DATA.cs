/// <summary>
/// The keys of what the game keeps in PlayerPrefs, by name.
/// </summary>
public enum E_LOCAL_DATA
{
    ver,
    mapPreload_status,
    needupdate_list,
    server_idx,
    guest_list,
    guest_account,
    guest_password,
    bind_msg_sended,
}
