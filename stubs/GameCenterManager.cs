// Stand-in for the Game Center leaderboard service (not rebuilt): it only says what it would show.
using UnityEngine;

public class GameCenterManager
{
	public static GameCenterManager instance = new GameCenterManager();

	public void ShowLeaderboards()
	{
		Engine.Print("GameCenter: would show the leaderboards");
	}
}
