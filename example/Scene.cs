// The scene of level 0, as Unity's scene file would hold it: the camera holder and its camera, the
// border, the ship with its sounds and fire indicator, and the score, record and reset displays.
using UnityEngine;

public static class Scene
{
	public static ShipScript ship;

	public static void Build()
	{
		GameObject camHolder = new GameObject();
		GameObject cam = new GameObject();
		cam.transform.parent = camHolder.transform;
		// The camera sits 10 above its holder, pitched 90° so it looks down onto the x–z plane.
		cam.transform.localPosition = new Vector3(0f, 10f, 0f);
		cam.transform.localEulerAngles = new Vector3(90f, 0f, 0f);
		cam.AddComponent<CamScript>();

		new GameObject().AddComponent<VectorRenderer>().drawType = "border";

		// The ship object needs its VectorRenderer and AudioSource before ShipScript is added.
		GameObject shipObject = new GameObject();
		shipObject.AddComponent<VectorRenderer>().drawType = "ship";
		shipObject.AddComponent<AudioSource>();
		GameObject fireIndicator = new GameObject();
		// As a child of the ship, the indicator follows the ship's position and rotation.
		fireIndicator.transform.parent = shipObject.transform;
		fireIndicator.AddComponent<VectorRenderer>().drawType = "ship";

		ship = shipObject.AddComponent<ShipScript>();
		ship.camHolder = camHolder;
		ship.fireIndicator = fireIndicator;
		ship.boom = new AudioClip("boom");
		ship.shoot = new AudioClip("shoot");
		ship.pop = new AudioClip("pop");
		ship.multipop = new AudioClip("multipop");
		// Score at the top left, record at the top right, reset text near the centre.
		ship.scoreDisp = Display(-5f, 5.2f);
		ship.recordDisp = Display(3f, 5.2f);
		ship.resetText = Display(-1.8f, -0.25f);
	}

	// Its characters are 0.3 apart and 0.5 high.
	static ScoreDisplay Display(float x, float z)
	{
		GameObject display = new GameObject();
		display.transform.position = new Vector3(x, 0f, z);
		// The half scale shrinks the characters, which are drawn as the display's children.
		display.transform.localScale = Vector3.one * 0.5f;
		return display.AddComponent<ScoreDisplay>();
	}
}
