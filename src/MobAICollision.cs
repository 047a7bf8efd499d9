/*
 * Reports whether the block holding this object's world point is solid; off the map counts as air.
 */
using UnityEngine;

// A creature's probe.
public class MobAICollision : MonoBehaviour {
	public bool isCollision {
		get {
			var p = transform.position;
			return Map.instance.GetBlock(new Vector3i(Mathf.FloorToInt(p.x), Mathf.FloorToInt(p.y), Mathf.FloorToInt(p.z))) != null;
		}
	}
}
