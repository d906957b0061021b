/// <summary>
/// Boss speed levels; BossController.SetSpeed turns them into 1, 2 and 40.
/// </summary>
public enum BossSpeed
{
    Slow,
    Normal,
    Fast
}
