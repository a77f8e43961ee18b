// The levels as the engine's scenes hold them: 0 the menu, 1 Easy, 2 Medium, 3 Hard, each object
// with the scripts and the fields that the inspector would set.
using UnityEngine;

public static class Levels {

	// Loading a level empties the scene and makes the level's objects.
	public static void Load(int level) {
		Application.loading = -1;
		Engine.objects.Clear();
		var camera = Make("camera", "MainCamera", 0, 0);
		// Wide enough that the cannon's margins, 30 and 10 units inside the edges, leave it room.
		camera.AddComponent<Camera>().orthographicSize = 30;
		if (level == 0) {
			Make("menu", "Untagged", 0, 0).AddComponent<MenuController>().theme = new GUISkin();
			return;
		}
		// The ball is a prefab: kept out of the scene, copied by each shot.
		var ball = Make("ball", "sphere", 0, 0);
		Engine.objects.Remove(ball);
		ball.AddComponent<BulletController>();
		var cannon = Make("cannon", "Untagged", 0, -20);
		cannon.AddComponent<CannonControllerHS>();
		cannon.AddComponent<CannonBarrelController>().rotationSpeed = 1;
		cannon.AddComponent<CannonShootingController>().cannonBall = ball.AddComponent<Rigidbody>();
		Make("stand", "Untagged", 0, -23).AddComponent<StandController>();
		var floormaterial = new[] { new Material { name = "up" }, new Material { name = "down" } };
		var hoop = Make("hoop", "Untagged", 25, 1);
		Make("wall", "wall", 30, 0, floormaterial[0]);
		Make("ceiling", "ceiling", 0, 30, floormaterial[0]);
		Make("floor", "floor", 0, -30);
		var scoreFloor = Make("score floor", "sf", 25, -12, floormaterial[0]);
		var bulletmaterial = new[] { new Material { name = "target" }, new Material { name = "hit" } };
		Make("target", "Untagged", -20, 10, bulletmaterial[0]).AddComponent<TargetController>().bulletmaterial = bulletmaterial;
		Make("block", "block", -20, 5);
		if (level == 1) {
			camera.AddComponent<ScoreCamES>();
			hoop.AddComponent<HoopControllerES>().floormaterial = floormaterial;
			scoreFloor.AddComponent<ScoreFloorControllerES>();
		} else if (level == 2) {
			camera.AddComponent<ScoreCamMS>();
			hoop.AddComponent<HoopControllerMS>().floormaterial = floormaterial;
			scoreFloor.AddComponent<ScoreFloorControllerMS>();
		} else {
			camera.AddComponent<ScoreCamHS>();
			hoop.AddComponent<HoopControllerHS>().floormaterial = floormaterial;
			scoreFloor.AddComponent<ScoreFloorController>();
		}
	}

	static GameObject Make(string name, string tag, float x, float y, Material material = null) {
		var made = new GameObject(name) { tag = tag };
		made.transform.position = new Vector3(x, y, 0);
		if (material != null) made.AddComponent<Renderer>().material = material;
		return made;
	}
}
