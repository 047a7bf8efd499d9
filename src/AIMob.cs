/*
 * Makes a capsule-shaped mob wander by turning it to a random yaw every five seconds and always
 * steering its AIMotor along its own local x axis. Move shifts the body, runs the map collision
 * pass and rebuilds velocity and ground contact from where it ends up.
 */
using UnityEngine;

public class AIMob : MonoBehaviour
{
    private AIMotor aiMotor;

    public float height;
    public float radius;

    internal Vector3 groundPoint;
    internal Vector3 groundNormal;
    internal Vector3 velocity;


    private float TimeToChangeDir = 0;

    private void Awake()
    {
		aiMotor = GetComponent<AIMotor>();
    }

    private void Update()
    {
		if (TimeToChangeDir <= 0)
		{
			// The int overload of Random.Range excludes its maximum, so the turn is -150 to 149
			// degrees.
			transform.Rotate(new Vector3(0, UnityEngine.Random.Range(-150, 150), 0));
			TimeToChangeDir = 5;
		}
		else
		{
			TimeToChangeDir -= Time.deltaTime;
		}

		Vector3 dir = new Vector3(1, 0, 0);
		dir = Vector3.ClampMagnitude(dir, 1f);

		aiMotor.inputMoveDirection = transform.TransformDirection(dir);
	}

    private void OnDrawGizmosSelected()
    {
		Gizmos.color = Color.green;
		Gizmos.DrawWireSphere(GetBottomSphereCenter(), radius);
		Gizmos.DrawWireSphere(GetTopSphereCenter(), radius);

		if (IsGrounded())
		{
			Gizmos.color = Color.red;
			Gizmos.DrawRay(groundPoint, groundNormal * 0.5f);
		}
	}

    public void Move(Vector3 delta)
	{
		var origPos = transform.position;
		transform.position += delta;

		// Set before collision so OnCollision sees the intended direction of travel.
		velocity = delta;
		// Cleared so only contacts from this move can mark the mob grounded.
		groundPoint = groundNormal = Vector3.zero;
		MapAICollision.Collision(Map.instance, this);
		velocity = transform.position - origPos;

		// Caps upward push-out at the requested rise. For example, with delta.y 0 and a push of
		// 0.1 up, velocity.y becomes 0.
		if (velocity.y > 0)
			velocity.y = Mathf.Min(velocity.y, delta.y);
	}

	public void OnCollision(Vector3 point, Vector3 normal, Vector3i blockPos)
	{
		Debug.DrawRay(point, normal / 2, Color.blue);
		// Only while falling, keeps the contact whose normal points most upward.
		if (velocity.y < 0 && normal.y > 0.001f && normal.y > groundNormal.y)
		{
			groundPoint = point;
			groundNormal = normal;
		}
	}

	public Vector3 GetBottomSphereCenter()
	{
		return transform.position + Vector3.up * radius;
	}
	public Vector3 GetTopSphereCenter()
	{
		// With height 2 and radius 0.5, the sphere centres sit 0.5 and 1.5 above the position.
		return transform.position + Vector3.up * (height - radius);
	}
	public bool IsGrounded()
	{
		return groundNormal.y > 0;
	}
}
