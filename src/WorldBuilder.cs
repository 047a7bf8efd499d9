/*
 * Holds no code; the map prefab carries it, disabled.
 */
using UnityEngine;

public class WorldBuilder : MonoBehaviour {
}
