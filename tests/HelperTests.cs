/*
 * Exercises small helper scripts one by one: followers of a target, a sine sway, putting a fallen
 * body back on the ground, merging child meshes, an F12 screenshot and share links in the player's
 * language. Each test adds bare objects, sets the script's fields, and runs frames or sends a
 * message before checking positions, files or Application.lastURL.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class HelperTests : SceneTest {
	[Fact]
	public void FollowersCopyPositionAndFaceTargetWithinDistance() {
		Transform target = Add("target", new Vector3(0, 0, 0)).transform;
		FollowPosition copy = Add("copy", new Vector3(5, 5, 5)).AddComponent<FollowPosition>();
		copy.target = target;
		ForwardTarget eye = Add("eye", new Vector3(0, 0, -30)).AddComponent<ForwardTarget>();
		eye.target = target;
		target.position = new Vector3(1, 2, 3);
		Run(2);
		Assert.Equal(target.position, copy.transform.position);
		Assert.Equal(eye.FactorDistance, Vector3.Distance(eye.transform.position, target.position + eye.transform.up * eye.CorrectionHeight), 3);
		Assert.True(Vector3.Distance((target.position - eye.transform.position).normalized, eye.transform.forward) < 0.1f);
		// Placed 8 from the target, within FactorDistance, the eye stays where it is put.
		eye.transform.position = new Vector3(1, 2, -5);
		Run(1);
		Assert.Equal(new Vector3(1, 2, -5), eye.transform.position);
	}

	[Fact]
	public void SwayMovesEachAxisBySineWithOwnPhase() {
		RandomPosition one = Add("one", Vector3.zero).AddComponent<RandomPosition>();
		RandomPosition two = Add("two", Vector3.zero).AddComponent<RandomPosition>();
		// Forty frames of 0.1 s make 4 s, so each axis stays within 4 × (axis + 1). The two
		// objects differ because each has its own phase.
		Run(40, 0.1f);
		Assert.NotEqual(one.transform.position, two.transform.position);
		for (int axis = 0; axis < 3; axis++) {
			Assert.NotEqual(0, one.transform.position[axis]);
			Assert.True(System.Math.Abs(one.transform.position[axis]) <= 40 * 0.1f * (axis + 1));
		}
	}

	[Fact]
	public void FallenObjectIsPutBackAboveGround() {
		Add("ground", new Vector3(0, 0, 0)).AddComponent<BoxCollider>().size = new Vector3(100, 1, 100);
		GameObject car = Add("car", new Vector3(5, -20, 7));
		car.AddComponent<Rigidbody>();
		GameObject trap = Add("trap", new Vector3(0, -20, 0));
		trap.AddComponent<AddForceCube>();
		// The message runs at once, with no frame. The ground box's top is at 0.5, so 4.5 puts the
		// car 4 above it.
		trap.SendMessage("OnTriggerEnter", Add("body", car.transform.position, car).AddComponent<Collider>());
		Assert.Equal(new Vector3(5, 4.5f, 7), car.transform.position);
	}

	[Fact]
	public void ChildMeshesMergeInWorldSpace() {
		GameObject root = Add("root", new Vector3(10, 0, 0));
		root.AddComponent<MeshFilter>();
		root.AddComponent<CombineMesh>();
		for (int i = 1; i <= 2; i++) {
			GameObject child = Add("part", new Vector3(10, i, 0), root);
			child.transform.localScale = new Vector3(2, 2, 2);
			child.AddComponent<MeshFilter>().sharedMesh = new Mesh { vertices = new Vector3[] { new Vector3(1, 0, 0) } };
		}
		Run(1);
		// Children at (10, i, 0) with scale 2 put vertex (1, 0, 0) at (12, i, 0). The merged mesh
		// is in the root's local space, so the root's matrix turns it back into world space.
		Assert.Equal(new Vector3[] { new Vector3(12, 1, 0), new Vector3(12, 2, 0) }, System.Array.ConvertAll(root.GetComponent<MeshFilter>().mesh.vertices, root.transform.localToWorldMatrix.MultiplyPoint));
		Assert.True(root.activeSelf);
		// Only the root's filter is found, since the children are no longer active or in the
		// scene.
		Assert.Single(root.transform.GetComponentsInChildren<MeshFilter>());
	}

	[Fact]
	public void F12WritesScreenshotUnderScreens() {
		// The folder is removed first so exactly one new shot is counted.
		if (Directory.Exists("Screens")) Directory.Delete("Screens", true);
		Add("camera", Vector3.zero).AddComponent<ScreenShot>();
		Run(1);
		Input.SetKey(KeyCode.F12, true);
		Run(2);
		string[] shots = Directory.GetFiles("Screens", "Screen shot *.png");
		Assert.Single(shots);
		// The time in the file name holds no colon, which Windows file names can't contain.
		Assert.DoesNotContain(":", Path.GetFileName(shots[0]));
	}

	[Theory]
	[InlineData(1, "Адская гонка", "Игра на Google Play")]
	[InlineData(2, "Hell of a race", "Game on Google Play")]
	public void ShareOpensLinksInPlayersLanguage(int language, string text, string caption) {
		Global.language = language;
		ShareSend share = Add("share", Vector3.zero).AddComponent<ShareSend>();
		share.PublicLink = "http://game.example/";
		share.ShareSendVK();
		Assert.StartsWith("http://vk.com/share.php?url=http://game.example/&title=", Application.lastURL);
		Assert.Contains(text, Application.lastURL);
		share.ShareSendTW();
		Assert.StartsWith("http://twitter.com/intent/tweet?text=", Application.lastURL);
		Assert.Contains(WWW.EscapeURL(text), Application.lastURL);
		share.ShareF();
		Assert.StartsWith("http://www.facebook.com/dialog/feed?app_id=", Application.lastURL);
		Assert.Contains("&caption=" + WWW.EscapeURL(caption), Application.lastURL);
	}
}
