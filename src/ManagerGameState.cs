using UnityEngine;

/// <summary>
/// The battle's state. Setting NextState makes the transition: a pause stops time, and game over
/// ends the battle of the live battle manager.
/// </summary>
public class ManagerGameState : ToolSingleton<ManagerGameState>
{
	private GameState _state = GameState.GS_NONE;

	private string _activityMapID = string.Empty;

	private int _levelType;

	private int _difficultType;

	public int LevelType
	{
		get { return _levelType; }
		set { _levelType = value; }
	}

	public int DifficultType
	{
		get { return _difficultType; }
		set { _difficultType = value; }
	}

	/// <summary>
	/// A map that an activity difficulty enters instead of a random one of its list; empty for none.
	/// </summary>
	public string ActivityMapID
	{
		get { return _activityMapID; }
	}

	public GameState GetState
	{
		get { return _state; }
	}

	public GameState NextState
	{
		set
		{
			// A battle ends once: a second end (the core falls as the time runs out) is not passed on.
			bool wasOver = _state == GameState.GS_Game_Over;
			_state = value;
			if (value == GameState.GS_Game_Pause)
			{
				Time.timeScale = 0;
			}
			else if (value == GameState.GS_Game_Over && !wasOver)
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
