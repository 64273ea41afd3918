/// <summary>
/// The gamepad buttons of one platform (JoystickConfigManager): the Input button names of each game
/// action.
/// </summary>
public class JoystickConfig
{
    public string Platform;
    public string Confirm;
    public string Back;
    public string Previouse;
    public string Next;
    public string Attack;
    public string Skill1;
    public string Skill2;
    public string Skill3;
    public string BurstSkill;
    public string BloodBottle;
    public string Package;
    public string AutoFight;
    public string CallPet;
    public string Task;
    public string Hero;
    public string BattleHall;
}
