/// <summary>
/// One row of name parts; any part stays null when its cell was empty.
/// </summary>
public class RoleNameConfig
{
    public string FemaleName { get; set; }
    public string MaleName { get; set; }
    public string LastName { get; set; }
}
