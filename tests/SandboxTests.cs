/*
 * Drives a loaded Sandbox scene through Run commands (load, wait, pointer down/move/up, send, key)
 * and checks what the scene draws, spawns and stores, read back through Host, Obj, Get and Screen.
 */
using UnityEngine;
using Xunit;

public class SandboxTests : Play
{
	[Fact]
	public void LoaderCyclesTheTwelvePicturesInItsCorner()
	{
		string shown = "";
		Run("load Sandbox");
		for (int frame = 0; frame < 13; frame++)
		{
			// Substring(23) drops the 23-character "Texture (10,710,80,80) " prefix, leaving the
			// picture's name.
			shown += Host.drawn.Find(d => d.StartsWith("Texture (10,710,80,80)")).Substring(23) + " ";
			Run("wait 0.02");
		}
		// Thirteen frames 0.02 s apart show pictures 1 to 12, then wrap back to 1.
		Assert.Equal("1 2 3 4 5 6 7 8 9 10 11 12 1 ", shown);
	}

	[Fact]
	public void DragRecordsRisingMarkersAndDoMovementFollowsTheSmoothedPath()
	{
		Run("load Sandbox", "down 640 400", "move 660 420", "move 680 450", "move 700 480");
		GameObject[] markers = Host.objects.FindAll(o => o.name == "Marker(Clone)").ToArray();
		// Each of the four drag points adds a marker 0.5 higher than the one before.
		Assert.Equal(new[] { 0.5f, 1, 1.5f, 2 }, System.Array.ConvertAll(markers, m => m.transform.position.y));
		Run("send PathMaker doMovement 1");
		LineRenderer line = Get<LineRenderer>("PathMaker");
		// Four markers give an eight-point smoothed line that starts at (0, 0.5, 0) and ends on
		// the last marker.
		Assert.Equal(8, line.positions.Count);
		Assert.Equal(new Vector3(0, 0.5f, 0), line.positions[0]);
		Assert.Equal(0, (markers[3].transform.position - line.positions[7]).magnitude, 0.001f);
		Run("wait 1.1");
		// After about a second, PathMaker has reached the last marker and the markers are gone.
		Assert.Equal(0, (Obj("PathMaker").transform.position - markers[3].transform.position).magnitude, 0.001f);
		Assert.Empty(Host.objects.FindAll(o => o.name == "Marker(Clone)"));
		Run("wait 0.5");
		Assert.Empty(line.positions);

		Run("up 700 480", "down 640 400");
		// 105 moves, yet the marker count stops at 100.
		for (int i = 0; i < 105; i++)
			Run("move 640 " + (401 + i));
		Assert.Equal(100, Host.objects.FindAll(o => o.name == "Marker(Clone)").Count);
		Run("up 640 505");
		Assert.Empty(Host.objects.FindAll(o => o.name == "Marker(Clone)"));
	}

	[Fact]
	public void SwingFollowsItsPathInASecondEachTimeItIsEnabled()
	{
		Run("load Sandbox", "wait 1.1");
		Assert.Equal(new Vector3(4, 1, 7), Obj("Swing").transform.position);
		SwingController swing = Get<SwingController>("Swing");
		swing.enabled = false;
		// Toggling enabled restarts the one-second path, so 0.5 s later Swing is within 0.1 of
		// (2,3,6).
		swing.enabled = true;
		Run("wait 0.5");
		Assert.Equal(0, (Obj("Swing").transform.position - new Vector3(2, 3, 6)).magnitude, 0.1f);
		Run("send Swing SetSpeed 1.5");
		Assert.Equal(1.5f, swing.timeFac);
	}

	[Fact]
	public void FHeldFiresForwardOncePerFireRate()
	{
		// Three quick presses yield one bullet; the next fires only after the fire-rate wait.
		Run("load Sandbox", "key F", "key F", "key F");
		Assert.Single(Host.objects.FindAll(o => o.name == "Bullet(Clone)"));
		Assert.Equal(20, Obj("Bullet(Clone)").rigidbody.velocity.z);
		Run("wait 0.5", "key F");
		Assert.Equal(2, Host.objects.FindAll(o => o.name == "Bullet(Clone)").Count);
	}

	[Fact]
	public void TimeAttackModeDrawsItsLabelAtTheTopRight()
	{
		Run("load Sandbox");
		Assert.Contains("Label (980,20,400,50) \"TIME : 00:00:30\"", Screen());
	}
}
