using System.Collections;
using UnityEngine;

public class GameInitializer : MonoBehaviour {
	public Map defaultMap;

	public GameInitializer instance { get { return FindObjectOfType<GameInitializer>(); } }
	IEnumerator Start() {
		// If this file is the first scene
		if (Map.instance == null) {
			// Add the map prefab
			Instantiate(defaultMap);
		}

		// Wait until the map loads
		var map = Map.instance;
		// Checked once per frame until any chunk is non-null.
		while (IsMapEmpty(map)) {
			yield return null;
		}

		// Place player above maxY
		var player = GameObject.FindWithTag("Player");
		// Largest chunk position plus one is the chunk count per axis, e.g. (3,0,3) gives (4,1,4);
		// half of that, in blocks, is the centre.
		var pos = (ComputeSize(map) / 2).Mul(Chunk.SIZE);
		// The +2 keeps the player above the top block.
		pos.y = MapUtils.GetMaxY(map, pos.x, pos.z) + 2;
		player.transform.position = pos;

		// Re-enable world builder
		var builder = map.GetComponent<WorldBuilder>();
		if (builder != null)
			builder.enabled = true;
	}

	static bool IsMapEmpty(Map map) {
		foreach (var chunk in map.chunks)
			if (chunk != null)
				return false;
		return true;
	}

	static Vector3i ComputeSize(Map map) {
		var size = Vector3i.zero;
		foreach (var chunk in map.chunks) {
			if (chunk != null)
				size = Vector3i.Max(size, chunk.position);
		}
		return size + Vector3i.one;
	}

	public void OnDestroy() {
		if (Map.instance)
			Destroy(Map.instance.gameObject);
	}
}
