/// <summary>
/// What an intro manager asks of the game it runs.
/// </summary>
public interface IGamesManager {
	Times FinishGameAndGetTime();
}
