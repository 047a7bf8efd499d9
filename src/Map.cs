using UnityEngine;

public class Map : MonoBehaviour {
	public static Map instance;

	// In chunks.
	public Vector3i size = new(4, 1, 4);
	public Chunk[,,] chunks;

	void Awake() {
		instance = this;
		chunks = new Chunk[size.x, size.y, size.z];
	}

	// A valley: the ground rises by two blocks with each chunk out from the middle.
	void Start() {
		for (int x = 0; x < size.x; x++)
			for (int y = 0; y < size.y; y++)
				for (int z = 0; z < size.z; z++) {
					var chunk = chunks[x, y, z] = new Chunk(new Vector3i(x, y, z));
					int groundTop = 4 + System.Math.Abs(2 * x + 1 - size.x) + System.Math.Abs(2 * z + 1 - size.z) - y * Chunk.SIZE;
					for (int bx = 0; bx < Chunk.SIZE; bx++)
						for (int by = 0; by < groundTop && by < Chunk.SIZE; by++)
							for (int bz = 0; bz < Chunk.SIZE; bz++)
								chunk.blocks[bx, by, bz] = new Block();
				}
	}

	// Null for air and off the map.
	public Block GetBlock(Vector3i pos) {
		var c = pos / Chunk.SIZE;
		if (pos.x < 0 || pos.y < 0 || pos.z < 0 || c.x >= size.x || c.y >= size.y || c.z >= size.z)
			return null;
		return chunks[c.x, c.y, c.z]?.blocks[pos.x % Chunk.SIZE, pos.y % Chunk.SIZE, pos.z % Chunk.SIZE];
	}
}
