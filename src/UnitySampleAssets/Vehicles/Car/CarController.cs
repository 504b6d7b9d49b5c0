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

	/// <summary>
	/// The player car's controller: while the player is enabled it drives the car's CarControl from
	/// the pedals and from the steering that the control type enables; otherwise it brakes.
	/// </summary>
	public class CarController : MonoBehaviour
	{
		private CarControl carControl;

		void Awake()
		{
			carControl = GetComponent<CarControl>();
		}

		void Update()
		{
			if (!ALRORIOSingleton<GameManager>.I.PlayerEnabled)
			{
				carControl.motorInput = 0;
				carControl.steerInput = 0;
				carControl.brakeInput = 1;
				return;
			}

			float motor = 0;
			if (PedalaGas.I.IsPressed()) motor += 1;
			if (PedalaRikverc.I.IsPressed()) motor -= 1;
			carControl.motorInput = motor;
			carControl.brakeInput = 0;
			carControl.handbrakeInput = 0;
			carControl.steerInput = Steering();
		}

		float Steering()
		{
			if (ControlCursorLeft.I.enabled || ControlCursorRight.I.enabled)
			{
				float steer = 0;
				if (ControlCursorLeft.I.IsPressed()) steer -= 1;
				if (ControlCursorRight.I.IsPressed()) steer += 1;
				return steer;
			}
			if (SteeringWheel.I.enabled)
			{
				return SteeringWheel.I.GetSteering();
			}
			return Mathf.Clamp(Input.acceleration.x, -1, 1);
		}
	}
}
