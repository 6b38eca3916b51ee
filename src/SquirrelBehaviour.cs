/*
 * Swaps the object's texture on a timer each frame and, in physics steps, walks its rigidbody back
 * and forth along x around its start point, mirroring it at each turn; the sign of dx sets both
 * the walking direction and the push given to touching balls.
 */
using UnityEngine;

public class SquirrelBehaviour : MonoBehaviour 
{
	public Texture2D[] frames;
	private int currFrame;
	private float timer;

	public float amplitude = 0.5f;
	public float vel = 0.5f;
	private float dx;
	private Vector3 anchorPos;
	private Vector3 dir;

	// Use this for initialization
	void Start () 
	{
		dx = 0.01f;
		anchorPos = new Vector3(transform.position.x, transform.position.y, transform.position.z);		
	}
	
	void Update () 
	{
		UpdateFrame ();
	}

	void FixedUpdate()
	{
		UpdateMotionPath ();
	}

	void UpdateFrame()
	{
		if (Time.time > timer) {
			currFrame++;
			// Wraps after eight textures, so frames needs at least eight entries.
			if (currFrame >= 8)
			{
				currFrame = 0;
			}
			gameObject.renderer.material.mainTexture = frames[currFrame];
			timer = Time.time + 0.09f;
		}
	}

	void UpdateMotionPath()
	{
		// Each step moves vel*dx: 0.5 * 0.01 = 0.005 units with the defaults.
		dir = new Vector3(transform.position.x + vel * dx, transform.position.y, transform.position.z);
		rigidbody.MovePosition(dir);

		if (dir.x > anchorPos.x + amplitude || dir.x < anchorPos.x - amplitude) {
			dx *= -1;
			mirrorTexture();
		}
	}

	void mirrorTexture()
	{	
		transform.localScale = new Vector3(-1 * transform.localScale.x, transform.localScale.y, transform.localScale.z);
	}

	void OnCollisionEnter(Collision collision)
	{
		if (collision.collider.gameObject.tag == "tBall") {
			int sign = dx > 0 ? 1 : -1;
			collision.collider.gameObject.rigidbody.AddForce(0.6f * new Vector3(sign, 0, 0), ForceMode.Impulse);
		}
	}
	
}
