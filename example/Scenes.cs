// The engine's part: the scenes, as the engine would load them from their scene files, written as code.
using System;
using System.Reflection;
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// The endless rider's name also names the rider in the "scene" scene; its trailing digit is
	/// why move reads its numbers from the end.
	/// </summary>
	public const string Rider = "Fatguy-on-harley_animated-FBX 1";
	public const int RiderLayer = 9, WallLayer = 8;
	/// <summary>
	/// AddScene is called in this order, so each name's position is its level index, and Program
	/// runs the first when given no scene.
	/// </summary>
	public static readonly string[] Names = { "endlessMode", "heavybikeGame", "scene", "heavyBike", "bikeSelectLevel 2" };

	public static void Register()
	{
		// These are set before any scene loads; Program flips tap heights against this 720.
		Screen.width = 1280;
		Screen.height = 720;
		Engine.AddScene(Names[0], () => Endless<endlessmodeControl>(Rider, true));
		Engine.AddScene(Names[1], () => Endless<endlessTallguyControl>("Player", false));
		// The rider is a child of Bike, so moving Bike moves the rider with it.
		Engine.AddScene(Names[2], () =>
		{
			Transform bike = new GameObject("Bike").transform;
			GameObject rider = new GameObject(Rider);
			rider.transform.parent = bike;
			rider.AddComponent<PlayerControl>();
			rider.AddComponent<Common>();
			Knockout<styleGui>(rider.transform);
		});
		Engine.AddScene(Names[3], () =>
		{
			GameObject rider = new GameObject("Player");
			rider.AddComponent<tallguyControls>();
			rider.AddComponent<Common>();
			Knockout<graphicsStyle>(rider.transform);
		});
		Engine.AddScene(Names[4], () => { });
	}

	// The rider, tagged Player on layer 9 with a collider, its control class, two opponents beside its lane ahead.
	static void Endless<T>(string name, bool withChild) where T : MonoBehaviour, new()
	{
		GameObject rider = new GameObject(name);
		rider.tag = "Player";
		rider.layer = RiderLayer;
		// The box spans 0 to 2 up, half a unit either side in x and one unit either side in z from
		// the rider's position.
		rider.AddComponent<BoxCollider>().center = new Vector3(0, 1, 0);
		rider.GetComponent<BoxCollider>().size = new Vector3(1, 2, 2);
		rider.AddComponent<T>();
		rider.AddComponent<trackEndless>();
		rider.AddComponent<translate>();
		// Only the endless-mode rider gets this untagged child, so there Find("Player") returns
		// the child while FindGameObjectWithTag("Player") returns the rider.
		if (withChild) new GameObject("Player").transform.parent = rider.transform;
		Camera<endlessmodeGraphics>(rider.transform);
		Opponent("OpponentLeft", -2.5f, rider.transform);
		Opponent("OpponentRight", 2.5f, rider.transform);
	}

	static void Knockout<T>(Transform rider) where T : MonoBehaviour, new()
	{
		Camera<T>(rider);
		// All five bikes sit at the origin and fill bike1 to bike5 in order.
		ObjectController field = new GameObject("Field").AddComponent<ObjectController>();
		Transform[] bikes = new Transform[5];
		for (int i = 0; i < 5; i++) bikes[i] = new GameObject("bike" + (i + 1)).transform;
		field.bike1 = bikes[0]; field.bike2 = bikes[1]; field.bike3 = bikes[2]; field.bike4 = bikes[3]; field.bike5 = bikes[4];
	}

	// The camera with MotorCamera, the scene's screen script and a sound source; the ad object; a wall off the track.
	static void Camera<T>(Transform rider) where T : MonoBehaviour, new()
	{
		GameObject camera = new GameObject("Main Camera");
		// The camera sits three up and five along z from the rider, turned 180 degrees to look
		// back toward it and tipped 20 degrees down.
		camera.transform.position = rider.position + new Vector3(0, 3, 5);
		camera.transform.eulerAngles = new Vector3(20, 180, 0);
		MotorCamera chase = camera.AddComponent<MotorCamera>();
		chase.target = rider;
		chase.player = rider;
		// 1 << 8 is 256, a mask that selects only the wall's layer.
		chase.lineOfSightMask = 1 << WallLayer;
		camera.AddComponent<AudioSource>();
		Placeholders(camera.AddComponent<T>());
		new GameObject("Ads").AddComponent<Ads>();
		GameObject wall = new GameObject("Wall");
		wall.layer = WallLayer;
		// The wall is placed at x = 100, far from the rider and opponents until something moves
		// it.
		wall.transform.position = new Vector3(100, 0, 0);
		wall.AddComponent<BoxCollider>().size = new Vector3(4, 4, 0.5f);
	}

	static void Opponent(string name, float x, Transform rider)
	{
		GameObject o = new GameObject(name);
		// These are world positions: 30 ahead of the origin, where the rider starts, and 2.5 to
		// either side.
		o.transform.position = new Vector3(x, 0, 30);
		o.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
		o.AddComponent<BoxCollider>().center = new Vector3(0, 1, 0);
		o.AddComponent<Animation>();
		o.AddComponent<Rigidbody>();
		o.AddComponent<AudioSource>();
		Opponentendless script = o.AddComponent<Opponentendless>();
		script.player = rider;
		script.opponent = o.transform;
		Placeholders(script);
	}

	// Missing art: each public texture, style, sound and clip field gets a blank placeholder named after the field.
	static void Placeholders(MonoBehaviour script)
	{
		foreach (FieldInfo f in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			object blank = null;
			// Any Texture subclass matches here; the other kinds must match exactly.
			if (typeof(Texture).IsAssignableFrom(f.FieldType)) blank = new Texture2D(1, 1) { name = f.Name };
			else if (f.FieldType == typeof(GUIStyle)) blank = new GUIStyle { name = f.Name };
			else if (f.FieldType == typeof(AudioClip)) blank = new AudioClip { name = f.Name };
			else if (f.FieldType == typeof(AnimationClip)) blank = new AnimationClip { name = f.Name };
			// The field name becomes the blank's name, which the GUI log prints for a drawn
			// texture or a button style.
			if (blank != null) f.SetValue(script, blank);
		}
	}
}
