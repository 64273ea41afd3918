/// <summary>
/// The player's job, as the server sends it (0 to 3) and the tables write it; NOTLIMIT marks a table
/// row that serves every job.
/// </summary>
public enum E_JOB_TYPE
{
    WARRIOR = 0,
    MAGICIAN = 1,
    ARCHER = 2,
    CIKE = 3,
    NOTLIMIT = 4,
}
