/*
 * Tests for egg and angel motion, run through the simulated Host in fixed 0.125-second frames.
 * Each test resets Host in the constructor, builds its objects with Scenes, assigns the
 * component's fields and only then sets the root active. After that it advances frames and checks
 * positions, rotations, child counts and which animations are playing. Drag sets one mouse
 * position and press state and then runs a single frame, so the controller sees each aim step in
 * its own frame.
 */
using UnityEngine;
using Xunit;

public class MotionTests
{
	public MotionTests ()
	{
		Host.Reset ();
	}

	/// <summary>
	/// Each frame is 0.125 s, so Run (8) covers one second.
	/// </summary>
	private static void Run (int frames)
	{
		for (int i = 0; i < frames; i++) {
			Host.Frame (0.125f);
		}
	}

	[Fact]
	public void EggsMoveOneStepEachIntervalAndKeepTheirCount ()
	{
		GameObject egg = Scenes.Prefab ("EggMove", null);
		Scenes.Obj ("EggMoveBase", egg).AddComponent<Animation> ();
		GameObject root = Scenes.Root ("Eggs");
		EggsMoveController eggs = root.AddComponent<EggsMoveController> ();
		eggs.prefabEggMove = egg;
		eggs.EggMoveParent = Scenes.Obj ("EggMoveParent", root);
		eggs.length = 3;
		root.active = true;
		Transform parent = eggs.EggMoveParent.transform;
		Run (1);
		// After the first frame the three eggs sit 0.3 apart on x, starting at 0.5.
		Assert.Equal (new[] { 0.5f, 0.2f, -0.1f }, X (parent), new Close ());

		// Eight more frames (one second) expect the x values one 0.3 step lower and still three
		// children.
		Run (8);
		Assert.Equal (new[] { 0.2f, -0.1f, -0.1f }, X (parent), new Close ());
		Assert.True (parent.GetChild (2).Find ("EggMoveBase").GetComponent<Animation> ().IsPlaying ("EggMoveAnime"));
		Run (7);
		Assert.Equal (new[] { 0.5f, 0.2f, 0.2f }, X (parent), new Close ());
	}

	private static float[] X (Transform parent)
	{
		float[] x = new float[parent.childCount];
		for (int i = 0; i < x.Length; i++) {
			x [i] = parent.GetChild (i).localPosition.x;
		}
		return x;
	}

	/// <summary>
	/// Compares floats within 0.001. GetHashCode returns 0 for every value, so two values that
	/// count as equal always hash alike.
	/// </summary>
	private class Close : System.Collections.Generic.IEqualityComparer<float>
	{
		public bool Equals (float a, float b)
		{
			return System.Math.Abs (a - b) < 0.001f;
		}

		public int GetHashCode (float f)
		{
			return 0;
		}
	}

	[Fact]
	public void DragAimsTheAngelAndReleaseLaunchesTheBomb ()
	{
		GameObject bomb = Scenes.Prefab ("Bomb", null);
		bomb.AddComponent<KonchiAngelArrow> ();
		GameObject root = Scenes.Root ("Angel");
		KonchiAngelTouchController angel = root.AddComponent<KonchiAngelTouchController> ();
		angel.target = Scenes.Obj ("Target", root);
		angel.targetParent = Scenes.Obj ("Shots", root);
		angel.launcher = Scenes.Obj ("Launcher", angel.target);
		angel.launcher.transform.localPosition = new Vector3 (0.5f, 0, 0);
		angel.bomb = bomb;
		root.active = true;

		// The first pressed frame at y 100 is the reference that later drags are measured from.
		Drag (100, true);
		Drag (130, true);
		// A 30-unit drag from y 100 to 130 expects a 30-degree turn about z; only the z component
		// is compared, to 4 decimals.
		Assert.Equal (Quaternion.AngleAxis (30, Vector3.forward).z, angel.target.transform.rotation.z, 4);
		Drag (200, true);
		// A 100-unit drag expects 45 degrees rather than 100, so the aim angle is held at 45.
		Assert.Equal (Quaternion.AngleAxis (45, Vector3.forward).z, angel.target.transform.rotation.z, 4);
		Drag (200, false);

		Transform shot = angel.targetParent.transform.GetChild (0);
		Assert.Equal (angel.launcher.transform.position.y, shot.position.y, 4);
		Assert.Equal (angel.launcher.transform.rotation.z, shot.rotation.z, 4);
		Transform arrow = shot.GetChild (0);
		// Four frames (0.5 s) after launch the arrow has moved 0.5 along the shot's local x. With
		// the shot turned 45 degrees, that is 0.5·cos 45° in world x.
		Run (4);
		Assert.Equal (0.5f, arrow.localPosition.x, 4);
		Assert.Equal (shot.position.x + 0.5f * Mathf.Cos (Mathf.PI / 4), arrow.position.x, 4);
		Run (5);
		// The shot still exists after nine frames and is gone after the tenth (1.25 s).
		Assert.Equal (1, angel.targetParent.transform.childCount);
		Run (1);
		Assert.Equal (0, angel.targetParent.transform.childCount);
	}

	[Fact]
	public void DragTurnsTheAngelFromItsStartingRotation ()
	{
		GameObject root = Scenes.Root ("Angel");
		KonchiAngelTouchController angel = root.AddComponent<KonchiAngelTouchController> ();
		angel.target = Scenes.Obj ("Target", root);
		angel.target.transform.rotation = Quaternion.AngleAxis (-30, Vector3.forward);
		root.active = true;

		Drag (100, true);
		Drag (130, true);
		// From a starting rotation of -30 degrees, a +30 drag ends at 0, so the turn adds to the
		// existing rotation.
		Assert.Equal (0, angel.target.transform.rotation.z, 4);
	}

	private static void Drag (float y, bool pressed)
	{
		Host.Mouse (new Vector3 (100, y, 0), pressed);
		Run (1);
	}
}
