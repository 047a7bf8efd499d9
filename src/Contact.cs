using UnityEngine;

public class Contact {
	public Vector3 blockPoint, characterPoint, normal, delta;

	// characterPoint is still on the axis.
	public static Contact ClosestToLine(Contact a, Contact b) =>
		(b.characterPoint - b.blockPoint).magnitude < (a.characterPoint - a.blockPoint).magnitude ? b : a;

	// Null when the block doesn't reach into the capsule.
	public static Contact MovePointToCapsuleEdge(AIMob aimob, Contact contact) {
		var toAxis = contact.characterPoint - contact.blockPoint;
		float distance = toAxis.magnitude;
		if (distance >= aimob.radius)
			return null;
		contact.normal = distance > 0 ? toAxis / distance : Vector3.up;
		contact.characterPoint -= contact.normal * aimob.radius;
		contact.delta = contact.normal * (aimob.radius - distance);
		return contact;
	}
}
