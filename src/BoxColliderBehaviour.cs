/*
 * Places the ball at the start of a hole by touch or mouse. A press on this collider shows the
 * lupa_placeball marker, moves an unarmed tBall to this object's child position and raises
 * GameControl.initialBallPlaced. While that flag is up, touches still over the collider repeat the
 * move and raise collidersReady. Release clears initialBallPlaced and, if collidersReady is set,
 * hands over to GameControl.PlaceBallFunctionality and hides everything under this object's
 * parent.
 */
using UnityEngine;

public class BoxColliderBehaviour : touchControl {

	public Texture2D myBallPosText;
	
	// Update is called once per frame
	void Update () {
		if(OnTouchDown(collider)){
			activateLupaAndPlaceInitialBall();
		}
		else if (OnTouchUp()){
			GameControl.initialBallPlaced = false;
			placeBall();
		}
		
		if(GameControl.initialBallPlaced){
			updateTouch();
			moveBallAndChangeLupaTexture(currTouch.position);
		}
	}
	
	
	void OnMouseDown(){
		activateLupaAndPlaceInitialBall();
	}
	
	void OnMouseUp() {
		GameControl.initialBallPlaced = false;
		placeBall();
	}
	
	void activateLupaAndPlaceInitialBall(){
		if(GameControl.initialBallPlaced == false){
			Transform t = transform.root.FindChild("lupa_placeball");
			
			t.guiTexture.texture = myBallPosText;
	  		t.gameObject.active = true;
			GameObject ball = GameObject.FindWithTag("tBall");
			if(ball){
				BallBehaviour ballBh = ball.GetComponent("BallBehaviour") as BallBehaviour;
				
				if(ballBh.bactive == false){
					// With several children the ball ends at the last one; level 11 keeps the
					// child's height, and other levels use 0.06.
					foreach(Transform m in transform){
						float yAxe;
						
						if(GameControl.onLevel == 11){
							yAxe = m.position.y;
						}
						else{
							yAxe =0.06f;
						}
							
						ball.rigidbody.MovePosition(new Vector3(m.position.x, yAxe, m.position.z));
						GameControl.initialBallPlaced = true;
					}
				}	
			}
		}
	}
	
	void moveBallAndChangeLupaTexture(Vector2 userPos){
		Ray ray = Camera.main.ScreenPointToRay(userPos);
		RaycastHit hit;
		// The ray only checks that the touch is still over this collider; the ball goes to the
		// child positions, not to the hit point.
		if(collider.Raycast(ray, out hit, 100.0f)){
			GameObject ball = GameObject.FindWithTag("tBall");
			if(ball){
				BallBehaviour ballBh = ball.GetComponent("BallBehaviour") as BallBehaviour;
				
				if(ballBh.bactive == false){
					foreach(Transform m in transform){
						float yAxe;
						
						if(GameControl.onLevel == 11){
							yAxe = m.position.y;
						}
						else{
							yAxe =0.06f;
						}
						
						ball.rigidbody.MovePosition(new Vector3(m.position.x, yAxe, m.position.z));
						
						transform.root.FindChild("lupa_placeball").guiTexture.texture = myBallPosText;
					}
				
					
					GameControl.collidersReady = true;
				}
			}	
			
		}
	}
	
	void placeBall(){
		if(GameControl.collidersReady){
			GameObject mcGO = GameObject.FindWithTag("MainCamera");
		
			GameControl srcControl = mcGO.GetComponent("GameControl") as GameControl;
			
			srcControl.PlaceBallFunctionality();
			
			Transform golfBall = transform.parent;
				
			// Hides every child of the parent, this object included, so inactive placement objects
			// get no further Update or mouse calls.
			foreach(Transform t in golfBall){
				t.gameObject.active = false;
			}
			
			GameControl.collidersReady = false;
		}
	}
	
}
