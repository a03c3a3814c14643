/*
 * Stands in for sound playback by logging each requested sound. The two-argument overload, after
 * the sound, also stores and logs the new game state.
 */
using UnityEngine;

public class GameManager : SingeltonBase<GameManager>
{
	public enum SoundState { BUTTONCLICKSOUND, LEVELCOMPLETIONSOUND }
	public enum GameState { LEVELCOMPLETE }

	public GameState gameState;

	public void ChangeState (SoundState sound)
	{
		Debug.Log ("Play sound " + sound);
	}

	public void ChangeState (SoundState sound, GameState state)
	{
		ChangeState (sound);
		gameState = state;
		Debug.Log ("Game state " + state);
	}
}
