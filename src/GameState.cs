/*
 * The game states that ads are shown for. The config's state lists hold their numbers.
 */
public enum GameState
{
	MENU,
	LEVEL_COMPLETE,
	LEVEL_FAIL
}
