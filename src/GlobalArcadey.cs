/*
 * State shared by the scripts; Reset clears game over and the enemies, then reloads the current
 * level.
 */
using UnityEngine;
using System.Collections.Generic;

public static class GlobalArcadey {

	public static CamScript cam;
	public static bool gameOver = false;
	public static List<EnemyScript> enemies;

	public static void Reset()
	{
		gameOver = false;
		if(enemies != null)
		{
			enemies.Clear();
		}
		Application.LoadLevel(Application.loadedLevel);
	}
}
