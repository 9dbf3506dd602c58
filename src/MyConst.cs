/// <summary>
/// My const.
/// </summary>
public static class MyConst
{
	
	//My achievements
	public const string achievement_level1 = "YOUR_ACHIEVEMENT_LEVEL1_ID";
	
	/// <summary>
	/// As const fields, these strings are compiled into every caller, so changing one needs a
	/// rebuild of the code that reads it; achievements form a series of five levels.
	/// </summary>
	public const string achievement_level2 = "YOUR_ACHIEVEMENT_LEVEL2_ID";
	
	public const string achievement_level3 = "YOUR_ACHIEVEMENT_LEVEL3_ID";

	public const string achievement_level4 = "YOUR_ACHIEVEMENT_LEVEL4_ID";
	
	public const string achievement_level5 = "YOUR_ACHIEVEMENT_LEVEL5_ID";

	//My leaderboard
	public const string leaderboard_awp_level_mode = "YOUR_LEADERBOARD_AWP_LEVEL_MODE_ID";

	/// <summary>
	/// Leaderboards come in pairs, a level mode and a dead mode, for each of awp, building, maze
	/// and dust wall.
	/// </summary>
	public const string leaderboard_buildinglevel_mode = "YOUR_LEADERBOARD_BUILDINGLEVEL_MODE_ID";

	public const string leaderboard_dust_wall_dead_mode = "YOUR_LEADERBOARD_DUST_WALL_DEAD_MODE_ID";

	public const string leaderboard_awp_dead_mode = "YOUR_LEADERBOARD_AWP_DEAD_MODE_ID";

	public const string leaderboard_maze_level_mode = "YOUR_LEADERBOARD_MAZE_LEVEL_MODE_ID";

	public const string leaderboard_maze_dead_mode = "YOUR_LEADERBOARD_MAZE_DEAD_MODE_ID";

	public const string leaderboard_building_dead_mode = "YOUR_LEADERBOARD_BUILDING_DEAD_MODE_ID";

	public const string leaderboard_dust_wall_level_mode = "YOUR_LEADERBOARD_DUST_WALL_LEVEL_MODE_ID";
}
