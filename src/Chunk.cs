/// <summary>
/// Holds a 16-cube of blocks at a position counted in chunks.
/// </summary>
public class Chunk {
	public const int SIZE = 16;

	// In chunks.
	public Vector3i position;
	public Block[,,] blocks = new Block[SIZE, SIZE, SIZE];

	public Chunk(Vector3i position) {
		this.position = position;
	}
}
