/*
 * Base class giving subclasses edge-triggered events from the first touch. tState goes from up to
 * down on a Began touch over a GUITexture or collider, from down to moved on a Moved phase, and
 * back to up on Ended or Canceled. Each query refreshes currTouch, so subclasses read the latest
 * position from it, and OnEnable resets the state to up.
 */
using UnityEngine;

public class touchControl : MonoBehaviour {
	
	protected enum touchStates{down,moved,up};
	
	protected Touch currTouch;
	protected touchStates tState = touchStates.up;
	
    void OnEnable() {

        tState = touchStates.up;

    }

	
	/// <summary>
	/// Only the first touch is tracked; with no touches, currTouch keeps its last value and false
	/// is returned.
	/// </summary>
	protected bool updateTouch(){
		if(Input.touchCount > 0){
			currTouch = Input.touches[0];
			return true;
		}
		return false;
	}
	
	protected bool OnTouchDown(GUITexture gt){
		if(!updateTouch())	return false;
		
		if(tState == touchStates.up){
			if((currTouch.phase == TouchPhase.Began) && gt.HitTest(currTouch.position)){ 
				tState = touchStates.down;
				return true;
			}
		return false;
		}
		return false;
	}
	
	protected bool OnTouchDown(Collider c){
		if(!updateTouch())	return false;
		
		if(tState == touchStates.up){
			Ray ray = Camera.main.ScreenPointToRay(currTouch.position);
	        RaycastHit hit;
			// The ray reaches 100 units, so a Began touch that misses the collider within that
			// range is not a press.
			if((currTouch.phase == TouchPhase.Began) && c.Raycast(ray, out hit, 100.0f)){ 
				tState = touchStates.down;
				return true;
			}
		return false;
		}
		return false;
	}
	
	protected bool OnTouchUp(){
		if(!updateTouch())	return false;
		
		if((tState == touchStates.down)||(tState == touchStates.moved)){
			if(currTouch.phase == TouchPhase.Ended ){ 
				tState = touchStates.up;
				return true;
			}
			// A touch that the system cancels ends the gesture without a release.
			if(currTouch.phase == TouchPhase.Canceled)	tState = touchStates.up;
			return false;
		}
		return false;
	}
	
	protected bool OnTouchDrag(){
		if(!updateTouch())	return false;
		
		if(tState == touchStates.down){
			if(currTouch.phase == TouchPhase.Moved ){ 
				tState = touchStates.moved;
				return true;
			}
			return false;
		}
		return false;
	}
	
	
}
