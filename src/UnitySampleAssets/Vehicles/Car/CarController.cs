using UnityEngine;


namespace UnitySampleAssets.Vehicles.Car
{
    /// <summary>
    /// Internal, so only visible inside this assembly.
    /// </summary>
    internal enum CarDriveType
    {
        FrontWheelDrive,
        RearWheelDrive,
        FourWheelDrive
    }

	
	/// <summary>
	/// Internal, so only visible inside this assembly.
	/// </summary>
	internal enum SpeedType
	{
		MPH,
		KPH
	}
}
