/*
 * Steps a splash flipbook every 0.1 s, setting each frame's texture and x/z scale, then has the
 * main camera's GameControl show the splash window and destroys itself.
 */
using UnityEngine;

public class AguaAnim : MonoBehaviour {
	
	public Texture2D[] frames;
	public Vector2[] scls;
	
	int currFrame;
	float timer;
	
	GameControl srcControl;
	bool actived=true;
	
	// Use this for initialization
	void Start () {
		GameObject mcGO = GameObject.FindWithTag("MainCamera");
		srcControl = mcGO.GetComponent("GameControl") as GameControl;
	}
	
	// Update is called once per frame
	void Update () {
		if(Time.time > timer && actived){
			currFrame++;

			// Only indices 1 to 3 are drawn, because each tick increments before drawing, so both
			// arrays need at least four entries.
			if(currFrame == 4){
				srcControl.showSplahWindow();
				actived = false;
				Destroy(gameObject);
			}
			else{
				transform.localScale = new Vector3(scls[currFrame].x,0.5f,scls[currFrame].y);
				renderer.material.mainTexture = frames[currFrame];
				timer = Time.time + 0.1f;
			}
		}
	}
}
