/// <summary>
/// Plant type that LevelManager lets be planted again only 3 seconds after the last one.
/// </summary>
public class Plant1 : Plant
{
    public const float CoolDown = 3f;
}
