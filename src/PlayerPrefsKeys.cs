/// <summary>
/// Names the PlayerPrefs keys the game saves under; ControlType holds 0 for wheel, 1 for tilt and 2
/// for cursor.
/// </summary>
public class PlayerPrefsKeys
{
	public const string ControlType		= "control_type";
	public const string GarageSelectedCar = "garage_selected";
	
	public const string Cash			= "cash";
	public const string Sound			= "sound";
	public const string Music			= "music";
	public const string TwitterShare	= "twitter";
	public const string FacebookShare	= "facebook";
}
