/// <summary>
/// Plant type that LevelManager lets be planted again only 5 seconds after the last one.
/// </summary>
public class Plant2 : Plant
{
    public const float CoolDown = 5f;
}
