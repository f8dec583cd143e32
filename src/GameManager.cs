/// <summary>
/// Owns the game's state and broadcasts each change. The game enters Init when it starts.
/// </summary>
public class GameManager : MonoSingleton<GameManager>
{
    void Start()
    {
        ChangeState(GameState.Init);
    }

    public void ChangeState(GameState state)
    {
        GameStateInfo info = new GameStateInfo();
        info.currentState = state;
        NJUtil.SendGameEvent(GameEventType.ChangeState, info);
    }
}
