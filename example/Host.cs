// The host: plays Unity's part for the game. It builds the scene, runs the frames and turns typed
// commands into touches, trigger and collision messages (DESIGN section 7).
using System;
using System.Globalization;
using UnityEngine;

public class Host
{
	public Host(int width, int height, bool ballsScene = false)
	{
		Screen.width = width;
		Screen.height = height;
		if (ballsScene) GameScene.BuildBalls();
		else GameScene.Build();
		Scene.Step();
	}

	public void Frames(int count)
	{
		for (int i = 0; i < count; i++) Scene.Step();
	}

	/// <summary>Runs one command line.</summary>
	public void Run(string line)
	{
		string[] w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0 || w[0].StartsWith("#")) return;
		GameObject target = null;
		if (w[0] != "type" && w[0] != "wait" && w[0] != "show" && w.Length > 1) {
			target = Find(w[1], w[0] == "send");
			if (target == null) {
				Console.WriteLine("No object named " + w[1]);
				return;
			}
		}
		switch (w[0]) {
			case "tap": Gesture(target, 0, 0); break;
			case "drag": Gesture(target, Number(w[2]), Number(w[3])); break;
			case "type":
				Input.inputString = line.Trim().Substring(4).TrimStart().Replace("\\b", "\b");
				Scene.Step();
				break;
			case "wait": Frames((int)Math.Round(Number(w[1]) / Scene.frameTime)); break;
			case "enter": Trigger(target, "OnTriggerEnter"); break;
			case "leave": Trigger(target, "OnTriggerExit"); break;
			case "hit": Hit(target, w.Length > 2 ? w[2] : null); break;
			case "send":
				target.SendMessage(w[2], w.Length > 3 ? string.Join(" ", w, 3, w.Length - 3) : null);
				Scene.Step();
				break;
			case "show": Show(); break;
			default: Console.WriteLine("Unknown command: " + w[0]); break;
		}
	}

	static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	/// <summary>The first active scene object so named; for send, an inactive one when no active one has the name.</summary>
	static GameObject Find(string name, bool inactiveToo)
	{
		GameObject go = GameObject.Find(name);
		if (go != null || !inactiveToo) return go;
		foreach (GameObject o in Scene.Objects()) if (o.name == name) return o;
		return null;
	}

	/// <summary>A touch that begins on the object (its GUITexture's centre, or its collider seen through
	/// the camera), moves by dx, dy over a few frames and ends there. An object with no touch script
	/// gets the same gesture as the editor's mouse messages.</summary>
	void Gesture(GameObject go, float dx, float dy)
	{
		Vector2 start;
		if (go.guiTexture) {
			Rect r = go.guiTexture.screenRect;
			start = new Vector2(r.x + r.width / 2, r.y + r.height / 2);
		} else {
			start = Camera.main.WorldToScreenPoint(go.transform.position);
		}
		bool mouse = go.GetComponent<touchControl>() == null;
		int moves = dx == 0 && dy == 0 ? 0 : 5;
		Touch(start, TouchPhase.Began, mouse ? go : null, "OnMouseDown");
		if (moves == 0) Touch(start, TouchPhase.Stationary, null, null);
		for (int i = 1; i <= moves; i++)
			Touch(new Vector2(start.x + dx * i / moves, start.y + dy * i / moves), TouchPhase.Moved, mouse ? go : null, "OnMouseDrag");
		Touch(new Vector2(start.x + dx, start.y + dy), TouchPhase.Ended, mouse ? go : null, "OnMouseUp");
		Input.touches = new Touch[0];
	}

	/// <summary>One frame with a single touch; the mouse message, if any, goes to the target.</summary>
	public static void Touch(Vector2 position, TouchPhase phase, GameObject mouseTarget, string mouseMessage)
	{
		Input.touches = new Touch[] { new Touch { position = position, phase = phase } };
		Input.mousePosition = position;
		if (mouseTarget) mouseTarget.SendMessage(mouseMessage);
		Scene.Step();
	}

	/// <summary>The object so named, or the game ball when no name is given.</summary>
	static GameObject Ball(string name = null)
	{
		GameObject ball = name == null ? GameObject.FindWithTag("tBall") : GameObject.Find(name);
		if (ball == null) Console.WriteLine(name == null ? "No ball in play" : "No object named " + name);
		return ball;
	}

	/// <summary>The ball enters or leaves the trigger: the message goes to both.</summary>
	static void Trigger(GameObject trigger, string message)
	{
		GameObject ball = Ball();
		if (ball == null) return;
		trigger.SendMessage(message, ball.collider);
		ball.SendMessage(message, trigger.collider);
		Scene.Step();
	}

	/// <summary>The ball and the object collide: OnCollisionEnter and OnCollisionStay go to both, with
	/// the normal of the object's box face that is nearest the ball.</summary>
	static void Hit(GameObject other, string ballName)
	{
		GameObject ball = Ball(ballName);
		if (ball == null) return;
		Vector3 d = ball.transform.position - other.transform.position, s = other.collider.size;
		float ax = Math.Abs(d.x / s.x), ay = Math.Abs(d.y / s.y), az = Math.Abs(d.z / s.z);
		Vector3 normal = ax >= ay && ax >= az ? new Vector3(Math.Sign(d.x), 0, 0)
			: az >= ay ? new Vector3(0, 0, Math.Sign(d.z)) : new Vector3(0, Math.Sign(d.y), 0);
		Vector3 v = ball.rigidbody.velocity - (other.rigidbody ? other.rigidbody.velocity : Vector3.zero);
		Collision toBall = Contact(other.collider, ball.transform.position, normal, v);
		Collision toOther = Contact(ball.collider, ball.transform.position, -normal, -v);
		foreach (string message in new[] { "OnCollisionEnter", "OnCollisionStay" }) {
			ball.SendMessage(message, toBall);
			other.SendMessage(message, toOther);
		}
		Scene.Step();
	}

	static Collision Contact(Collider collider, Vector3 point, Vector3 normal, Vector3 velocity)
	{
		return new Collision {
			collider = collider, relativeVelocity = velocity,
			contacts = new[] { new ContactPoint { point = point, normal = normal } }
		};
	}

	/// <summary>Prints each active on-screen GUI texture and text, the text fields drawn in the last
	/// frame, the ball's position and each test ball's.</summary>
	public static void Show()
	{
		Console.WriteLine("== screen ==");
		foreach (GameObject go in Scene.Objects()) {
			if (!go.active) continue;
			GUITexture t = go.guiTexture;
			if (t && t.enabled) {
				Rect r = t.screenRect;
				if (r.x < Screen.width && r.x + r.width > 0 && r.y < Screen.height && r.y + r.height > 0)
					Console.WriteLine("  [" + go.name + "] " + (t.texture ? t.texture.name : "(no texture)"));
			}
			GUIText g = go.guiText;
			if (g && g.enabled) {
				Vector3 p = go.transform.position;
				float x = p.x * Screen.width + g.pixelOffset.x, y = p.y * Screen.height + g.pixelOffset.y;
				if (x >= 0 && x <= Screen.width && y >= 0 && y <= Screen.height) Console.WriteLine("  " + go.name + ": " + g.text);
			}
		}
		foreach (string field in GUI.drawnFields) Console.WriteLine("  text field: " + field);
		GameObject ball = GameObject.FindWithTag("tBall");
		Console.WriteLine("  ball: " + (ball ? ball.transform.position.ToString() : "none"));
		foreach (GameObject go in Scene.Objects())
			if (go.GetComponent<BallALONE>() || go.GetComponent<BallWithInnerPhysics>()) Console.WriteLine("  " + go.name + ": " + go.transform.position);
	}
}
