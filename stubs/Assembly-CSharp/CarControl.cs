// Stands in for the vehicle-physics package's car component. Each frame it turns its inputs into the
// Rigidbody's velocity along the car's forward and into turning around up (degrees/s, as the engine
// stand-in's Rigidbody takes it), the steering scaled by speed; it has no wheels or tyre model.
using UnityEngine;

public class CarControl : MonoBehaviour
{
	// Inputs: motor and steer in -1..1, brakes in 0..1.
	public float motorInput;
	public float brakeInput;
	public float steerInput;
	public float handbrakeInput;
	public float brakeMax = 1f;

	[Header("Settings")]
	public float TopSpeed = 20f;
	public float Acceleration = 8f;
	public float Braking = 20f;
	public float TurnRate = 90f;

	void Update()
	{
		Rigidbody body = GetComponent<Rigidbody>();
		if (body == null)
		{
			return;
		}
		float dt = Time.deltaTime;
		float speed = Vector3.Dot(body.velocity, transform.forward);

		// The motor pulls the speed toward its share of the top speed, backward for a negative input.
		speed = Mathf.MoveTowards(speed, Mathf.Clamp(motorInput, -1f, 1f) * TopSpeed, Acceleration * dt);

		float brake = Mathf.Clamp01(Mathf.Max(brakeInput, handbrakeInput)) * brakeMax;
		speed = Mathf.MoveTowards(speed, 0f, Braking * brake * dt);

		body.velocity = transform.forward * speed;
		// No turning when stopped; backing up turns the other way, as a car does.
		float turn = Mathf.Clamp(steerInput, -1f, 1f) * TurnRate * speed / TopSpeed;
		body.angularVelocity = Vector3.up * turn;
	}
}
