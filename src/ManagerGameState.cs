using UnityEngine;

/// <summary>
/// The battle's state. Setting NextState makes the transition: a pause stops time, and game over
/// ends the battle of the live battle manager.
/// </summary>
public class ManagerGameState : ToolSingleton<ManagerGameState>
{
	private GameState _state = GameState.GS_NONE;

	public int LevelType { get; set; }

	public int DifficultType { get; set; }

	public GameState GetState
	{
		get { return _state; }
	}

	public GameState NextState
	{
		set
		{
			_state = value;
			if (value == GameState.GS_Game_Pause)
			{
				Time.timeScale = 0;
			}
			else if (value == GameState.GS_Game_Over)
			{
				if (ManagerBattlefield.Instance)
				{
					ManagerBattlefield.Instance.GameOver();
				}
				else if (ManagerActivity.Instance)
				{
					ManagerActivity.Instance.GameOver();
				}
			}
		}
	}
}
