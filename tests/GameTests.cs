using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine and Map.instance are static: one class, one test at a time, nothing left live.
public class GameTests : IDisposable {
	readonly StringWriter output = new();
	readonly Vector3 start = new(24.5f, 6, 24.5f);

	public GameTests() => Console.SetOut(output);

	public void Dispose() => Array.ForEach(GameObject.all.ToArray(), GameObject.Destroy);

	Block[,,] LoadedBlocks() {
		new GameObject("Map").AddComponent<Map>();
		Engine.Frame(1);
		return Map.instance.chunks[1, 0, 1].blocks;
	}

	Vector3 PlayerAfterStart(Map defaultMap) {
		new GameObject("GameInitializer").AddComponent<GameInitializer>().defaultMap = defaultMap;
		var player = new GameObject("Player") { tag = "Player" };
		Engine.Frame(1);
		Engine.Frame(1);
		return player.transform.position;
	}

	// Two seconds on.
	AIMob Mob(float y) {
		var mob = Scene.Mob(start + Vector3.up * y);
		for (int i = 0; i < 60; i++)
			Engine.Frame(1f / 30);
		return mob;
	}

	[Fact]
	public void StartInstantiatesTheMapAndPlacesThePlayer() {
		// The middle column's highest block is at y 5.
		Assert.Equal(new Vector3(32, 7, 32), PlayerAfterStart(Scene.MapPrefab()));
		Assert.True(Map.instance.GetComponent<WorldBuilder>().enabled);
	}

	[Fact]
	public void StartUsesTheMapThereAndItsDestroyDestroysTheMap() {
		var map = new GameObject("Map").AddComponent<Map>();

		Assert.Equal(new Vector3(32, 7, 32), PlayerAfterStart(null));
		Assert.Same(map, Map.instance);
		GameObject.Destroy(GameObject.all[1]);
		Assert.True(Map.instance == null);
	}

	[Fact]
	public void MobWalksAlongItsLocalX() {
		LoadedBlocks();
		var mob = Mob(0);

		// From the second frame on, at 2 a second.
		var walked = mob.transform.TransformDirection(new Vector3(1, 0, 0)) * (59 * 2 / 30f);
		Assert.Equal(0, (mob.transform.position - start - walked).magnitude, 3);
	}

	[Fact]
	public void MobLandsOnTheBlocksIsKeptOutOfWallsAndShowsItsGizmos() {
		var blocks = LoadedBlocks();
		// Two-block walls round the cell at (24, 24).
		for (int i = 0; i < 9; i++)
			if (i != 4)
				blocks[7 + i / 3, 6, 7 + i % 3] = blocks[7 + i / 3, 7, 7 + i % 3] = new Block();

		var mob = Mob(1);
		mob.gameObject.SendMessage("OnDrawGizmosSelected");

		Assert.InRange((mob.transform.position - start).magnitude, 0, 0.142f);
		Assert.Equal(Vector3.up, mob.groundNormal);
		Assert.Contains($"sphere RGB(0, 1, 0) at {mob.GetTopSphereCenter()}, radius 0.4", output.ToString());
		Assert.Matches(@"ray RGB\(1, 0, 0\) .* along \(0.00, 0.50, 0.00\)", output.ToString());
	}

	[Fact]
	public void CreatureWalksForwardAndHopsBackWhenItsProbeIsInAWall() {
		LoadedBlocks();
		var body = Scene.Creature(start);

		Engine.Frame(0.1f);
		var forward = body.transform.rotation * new Vector3(0, 0, 2);
		Assert.Equal(forward, body.velocity);

		// The probe, at knee height, in the ground.
		body.transform.position -= Vector3.up;
		Engine.Frame(0.1f);
		Assert.Equal(new Vector3(forward.x, 2, -forward.z), body.velocity);
	}

	// One test: the ad stand-ins are set up once a run.
	[Fact]
	public void AdsShowAndTheUnblockIsRewarded() {
		myAds.showAdUnblock();
		new GameObject("Ads").AddComponent<myAds>().appKey = "key";
		Engine.Frame(1);
		myAds.showAdUnblock();
		myAds.showAdUnblock();
		Engine.Frame(119.5f);
		Assert.DoesNotContain("Appodeal: interstitial", output.ToString());
		Engine.Frame(1);

		// Nothing before the start, then 8 on the unsaved 8, then 8 more.
		Assert.Equal(24, PlayerPrefs.GetInt("unblock"));
		Assert.Contains("Chartboost: interstitial at Home Screen", output.ToString());
		Assert.Contains("Appodeal: interstitial for key", output.ToString());
	}
}
