using UnityEngine;

/// <summary>
/// The on-screen steering wheel: a touch on it turns it toward the touched side, up to
/// SteeringWheelMenu's maximum angle; released, it turns back to the centre.
/// </summary>
public class SteeringWheel : MenuTexture
{
	public static SteeringWheel I;

	private float angle;
	private bool pressed;
	private Rect screenRect;

	public void Awake()
	{
		I = this;
	}

	public override void Init()
	{
		base.Init();

		// Touches are tested on screen, so the rect is mapped as the pedals map theirs.
		screenRect = Menu.TransformRect(Position, Alignment);
	}

	public void Update()
	{
		SteeringWheelMenu settings = SteeringWheelMenu.I;
		float turn = 0;
		pressed = false;
		foreach (Touch t in Input.touches)
		{
			Vector2 point = new Vector2(t.position.x, Screen.height - t.position.y);
			if (screenRect.Contains(point))
			{
				pressed = true;
				turn = point.x < screenRect.center.x ? -1 : 1;
				break;
			}
		}

		if (pressed)
		{
			angle = Mathf.Clamp(angle + turn * settings.wheelFreeSpeed * Time.deltaTime, -settings.maximumAngle, settings.maximumAngle);
		}
		else
		{
			angle = Mathf.MoveTowards(angle, 0, settings.wheelFreeSpeed * Time.deltaTime);
		}
	}

	/// <summary>
	/// The steering it gives, from -1 (full left) to 1 (full right).
	/// </summary>
	public float GetSteering()
	{
		return angle / SteeringWheelMenu.I.maximumAngle;
	}

	public void ResetWheel()
	{
		angle = 0;
	}

	public override void Draw()
	{
		if (!ALRORIOSingleton<GameManager>.I.inGame)
		{
			return;
		}

		SteeringWheelMenu settings = SteeringWheelMenu.I;
		Color oldColor = GUI.color;
		Color color = Accent;
		color.a = settings.alphaWhenNotPressed && !pressed ? settings.alphaWhenNotPressedValue : settings.alphaWhenPressedValue;
		GUI.color = color;
		GUIUtility.RotateAroundPivot(angle, Position.center + settings.deltaPivot);
		GUI.DrawTexture(Position, Texture);
		GUI.color = oldColor;
	}
}
