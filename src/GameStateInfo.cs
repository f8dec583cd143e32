/// <summary>
/// Sent with ChangeState as its class argument.
/// </summary>
public class GameStateInfo
{
    public GameState currentState;
}
