// The scene's part: builds the game's objects, then runs its frames.
using System;
using UnityEngine;

var initializer = new GameObject("GameInitializer");
// The map is handed over as an inactive object, so AddComponent ran no Awake on it and
// Engine.Frame skips it; it serves only as an original to copy.
initializer.AddComponent<GameInitializer>().defaultMap = Scene.MapPrefab();
var player = new GameObject("Player") { tag = "Player" };
var mob = Scene.Mob(new Vector3(40.5f, 10, 24.5f));
var creature = Scene.Creature(new Vector3(24.5f, 6, 40.5f));
new GameObject("Ads").AddComponent<myAds>().appKey = "example-app-key";

// 121 seconds at 30 frames a second is 3630 frames, with a status line every 300 frames, that is
// every 10 seconds.
for (int frame = 1; frame <= 121 * 30; frame++) {
	Engine.Frame(1f / 30);
	if (frame % 300 == 0)
		Console.WriteLine($"{frame / 30} s: player {player.transform.position}, mob {mob.transform.position} grounded {mob.IsGrounded()}, creature {creature.transform.position}");
}

myAds.showAdUnblock();
Console.WriteLine("unblock: " + PlayerPrefs.GetInt("unblock"));
mob.gameObject.SendMessage("OnDrawGizmosSelected");
GameObject.Destroy(initializer);
Console.WriteLine("Map.instance gone: " + (Map.instance == null));

public static class Scene {
	public static Map MapPrefab() {
		var prefab = new GameObject("Map");
		// Made inactive before any component is added, so neither component's Awake runs here.
		prefab.SetActive(false);
		prefab.AddComponent<WorldBuilder>().enabled = false;
		return prefab.AddComponent<Map>();
	}

	public static AIMob Mob(Vector3 position) {
		var go = new GameObject("Mob");
		go.transform.position = position;
		go.AddComponent<AIMotor>();
		var mob = go.AddComponent<AIMob>();
		// Set after AddComponent has run any Awake, but before the first frame calls Start.
		mob.height = 1.8f;
		mob.radius = 0.4f;
		return mob;
	}

	public static Rigidbody Creature(Vector3 position) {
		var go = new GameObject("Creature");
		go.transform.position = position;
		go.AddComponent<CreatureAI>();
		// A child half a block up and one block ahead on local z, so its world position turns with
		// the creature's yaw.
		var probe = new GameObject("Probe");
		probe.transform.SetParent(go.transform);
		probe.transform.localPosition = new Vector3(0, 0.5f, 1);
		probe.AddComponent<MobAICollision>();
		// Added after CreatureAI, so CreatureAI's Awake cannot find it yet, while its Start on the
		// first frame can.
		return go.AddComponent<Rigidbody>();
	}
}
