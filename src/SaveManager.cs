/// <summary>
/// Values shared between the scripts and across scene loads.
/// </summary>
public class SaveManager
{
	/// <summary>
	/// slendermanmove writes the agent's larger axis distance here, or 1000 after a teleport, and
	/// grainyCoding reads it.
	/// </summary>
	public static float selisihgrain;
	public static int notecount;
	public static float posx;
	public static float posy;
	public static float posx_spawnslender;
	public static float posy_spawnslender;
	public static bool slenderfornthit;
	public static bool pausegame;
	/// <summary>
	/// Starts true, so startScript loads level 5; splashscript then sets it false.
	/// </summary>
	public static bool splash = true;
}

public enum TouchPosition{ Top, Middle, Bottom, TopLeft, TopRight, MiddleLeft, MiddleRight, BottomLeft, BottomRight }

struct casthit
{
	public int index;
	public float distance;
	public string name;
}
