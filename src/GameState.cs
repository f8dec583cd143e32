/// <summary>
/// The game's states; GameManager.ChangeState broadcasts each change with ChangeState.
/// </summary>
public enum GameState
{
    Init,
    GameOver,
}
