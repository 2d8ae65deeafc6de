/// <summary>
/// Empty payload for the player's action button press, shared by managers.
/// </summary>
public class InvokeActionEvent
{
}
