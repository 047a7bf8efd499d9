using UnityEngine;

public static class BlockCollision {
	// Null for air; else the block's nearest point to the capsule's axis, from bottom up to topY.
	public static Contact GetContactBlockCharacter(Block block, Vector3i blockPos, Vector3 bottom, float topY) {
		if (block == null)
			return null;
		var contact = new Contact();
		contact.blockPoint = new Vector3(Mathf.Clamp(bottom.x, blockPos.x, blockPos.x + 1),
			Mathf.Clamp(bottom.y, blockPos.y, blockPos.y + 1), Mathf.Clamp(bottom.z, blockPos.z, blockPos.z + 1));
		contact.characterPoint = new Vector3(bottom.x, Mathf.Clamp(contact.blockPoint.y, bottom.y, topY), bottom.z);
		return contact;
	}
}
