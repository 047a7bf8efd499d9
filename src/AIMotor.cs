using UnityEngine;

public class AIMotor : MonoBehaviour {
	public Vector3 inputMoveDirection;
	public float speed = 2;
	public float gravity = 20;

	private AIMob aiMob;
	private float fallSpeed;

	void Start() {
		aiMob = GetComponent<AIMob>();
	}

	void Update() {
		// Pressed down on the ground too, to keep finding it.
		if (aiMob.IsGrounded())
			fallSpeed = 0;
		fallSpeed += gravity * Time.deltaTime;
		aiMob.Move((inputMoveDirection * speed - Vector3.up * fallSpeed) * Time.deltaTime);
	}
}
