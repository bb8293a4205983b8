/// <summary>
/// Account record stored as JSON; a costTime below zero marks no finished run.
/// </summary>
public class PlayerSav 
{
    public string account;
    public string password;
    public float costTime;
}
