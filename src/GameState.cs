/// <summary>
/// 游戏状态：lock~0，start~1，over~2，继续
/// </summary>
public enum GameState
{
	Lock = 0,
	Start = 1,
	Over = 2,
	GoOn = 3
}
