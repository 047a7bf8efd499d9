/*
 * An integer grid point with value equality from the record struct; division truncates toward
 * zero, so (-1, 0, 0) / 16 gives chunk 0, not -1, and it converts to Vector3 without a cast.
 */
using UnityEngine;

public record struct Vector3i(int x, int y, int z) {
	public static readonly Vector3i zero = new(0, 0, 0);
	public static readonly Vector3i one = new(1, 1, 1);

	public static Vector3i Max(Vector3i a, Vector3i b) => new(System.Math.Max(a.x, b.x), System.Math.Max(a.y, b.y), System.Math.Max(a.z, b.z));
	public Vector3i Mul(int n) => new(x * n, y * n, z * n);
	public static Vector3i operator +(Vector3i a, Vector3i b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
	public static Vector3i operator /(Vector3i a, int n) => new(a.x / n, a.y / n, a.z / n);
	public static implicit operator Vector3(Vector3i v) => new(v.x, v.y, v.z);
}
