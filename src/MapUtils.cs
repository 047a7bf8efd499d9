public static class MapUtils {
	// -1 where the column has no block.
	public static int GetMaxY(Map map, int x, int z) {
		for (int y = map.size.y * Chunk.SIZE - 1; y >= 0; y--)
			if (map.GetBlock(new Vector3i(x, y, z)) != null)
				return y;
		return -1;
	}
}
