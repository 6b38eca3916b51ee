/*
 * Golf shot by touch or mouse, reported to the main camera's GameControl. The first press arms the
 * ball; later presses start aiming with the Palo and Flecha children, and dragging sets direction
 * and power. Release runs the club back-swing in Update, and then FixedUpdate applies the impulse,
 * plays the hit sound and adds a stroke. When the ball stops, GameControl decides whether it
 * readies for another shot or is destroyed with the max-strokes window shown.
 */
using UnityEngine;

public class BallBehaviour : touchControl {

	public Material[] palo;
	public Material[] flecha;
	public bool bactive;
	
	/// <summary>
	/// Club and arrow child transforms, found once in Start and hidden until aiming begins.
	/// </summary>
	private Transform paloChild;
	private Transform flechaChild;
	
	private int posEstate;
	private float maxPotencia = 10;
	
	
	private Vector3 dirDisparo;
	private Vector3 posIni;
	
	private float potencia;
	
	private bool ajDisparo;
	private bool disparar;
	private bool animPalo;
	
	
	
	private float timer;
	private float CollisionTimer;

	private float playTimer;
	
	/// <summary>
	/// Index 0 is the hit sound and 1 to 4 are wall sounds, so at least five clips are needed.
	/// </summary>
	public AudioClip[] sounds;
	
	private GameControl srcControl;
	
	
	// Use this for initialization
	void Start () {
		dirDisparo = new Vector3(0,0,0);
		posIni = new Vector3(0,0,0);
		
		posEstate = 0;
		
		paloChild = transform.FindChild("Palo");
		flechaChild = transform.FindChild("Flecha");
		
		paloChild.gameObject.active = false;
		flechaChild.gameObject.active = false;
		
		GameObject mcGO = GameObject.FindWithTag("MainCamera");
		srcControl = mcGO.GetComponent("GameControl") as GameControl;
	}
	
	// Update is called once per frame
	void Update () {
		if(bactive){
			animPaloDisparo();
		}
		
		// The touch path mirrors the mouse callbacks below: a press on the ballZone child starts
		// or arms, a release shoots or cancels, and otherwise an ongoing aim follows the touch.
		if(OnTouchDown(transform.FindChild("ballZone").collider)){
			if(bactive){
				iniciarDisparo(currTouch.position);
			}
			else{
				rigidbody.isKinematic = false;
				bactive = true;
			}
		}
		else if (OnTouchUp()){
			// A release with no drag cancels the aim by hiding the club and arrow.
			if(dirDisparo.magnitude < 0.001f){
				paloChild.gameObject.active = false;
				flechaChild.gameObject.active = false;
			}
			else if (ajDisparo && bactive){
				finalizarDisparo();
			}
		}
		else if (ajDisparo && bactive){
			ajustarDisparo(currTouch.position);
			updatePaloAndFlechaObjects();
		}
		
		
	}
	
	void FixedUpdate(){
		if(bactive){
			Disparar();
		}
		if(rigidbody.IsSleeping() == false){
			Vector3 moveSpeed = rigidbody.velocity;
			// Only an armed ball is judged here; below speed 0.03 it counts as stopped, and
			// sleeping it lets iniciarDisparo, which requires a sleeping body, take the next shot.
			if(moveSpeed.magnitude < 0.03f && bactive == true){
				
				// GameControl decides whether another stroke is allowed; if not, the ball is
				// removed and the max-strokes window shown.
				if(srcControl.checkMaxStrokesReached() == false){
					rigidbody.Sleep();
			
					foreach(Transform t in transform){
						if(t.name!="Palo" && t.name!="Flecha"){
							t.gameObject.active = true;
							t.rotation = Quaternion.Euler(0,0,0);
						}
					}
				}
				else{
					Destroy(gameObject);
					
					srcControl.showMaxStrokesWindow();
				}
			}
		}
		
	}
	
	
	
	void OnMouseDown(){
		if(bactive){
			iniciarDisparo(Input.mousePosition);
		}
		else{
			rigidbody.isKinematic = false;
			bactive = true;
		}
	}
	
	void OnMouseDrag(){
		if(ajDisparo && bactive){
			ajustarDisparo(Input.mousePosition);
		
			updatePaloAndFlechaObjects();
		}
	}
	
	void OnMouseUp(){
		if(dirDisparo.magnitude < 0.001f){
				paloChild.gameObject.active = false;
				flechaChild.gameObject.active = false;
		}
		else if(ajDisparo && bactive){
			finalizarDisparo();
		}
	}
	
	void iniciarDisparo(Vector2 userPos){
		// Needs a resting ball and at least 0.4 s since the last start; another press before then
		// is ignored.
		if(rigidbody.IsSleeping() && Time.time > playTimer){
			paloChild.eulerAngles = new Vector3(180, 180, 0);
		
			flechaChild.eulerAngles = new Vector3(0, 0, 0);
			
			paloChild.gameObject.active = true;
			flechaChild.gameObject.active = true;

			
			posIni.x = userPos.x;
			posIni.z = userPos.y;
			// Zeroing the aim makes a press released without dragging count as a cancel, not a
			// shot.
			dirDisparo = Vector3.zero;
			
			ajDisparo = true;
			
			playTimer = Time.time + 0.4f;
		}
	}
	
	void ajustarDisparo(Vector2 userPos){
		dirDisparo = posIni - new Vector3(userPos.x, 0, userPos.y);
	
		float magnitud = dirDisparo.magnitude;
		
		// Drag length is capped at 70 pixels and divided by 7, giving power 0 to 10, so a 35-pixel
		// drag gives 5.
		if(magnitud > 70){
			magnitud = 70;
		}
		
		potencia = magnitud/7.0f;
		
		if(potencia >= maxPotencia){
			potencia = maxPotencia;
		}
	}
	
	void finalizarDisparo(){
		ajDisparo = false;
		animPalo = true;
		
		flechaChild.gameObject.active = false;
		
		foreach(Transform t in transform){
			if(t.name != "ballTexture"){
				t.gameObject.active = false;
			}
		}
	}
	
	void animPaloDisparo(){
		if(animPalo && Time.time > timer){
			if(posEstate == 0){
				disparar = true;
				animPalo = false;
			}
			else{
				posEstate--;
				paloChild.renderer.material = palo[posEstate];
				timer = Time.time + 0.01f;
			}
		}
	}
	
	void Disparar(){
		if(disparar){
			// The impulse is three quarters of potencia along the aim, so at most 7.5.
			rigidbody.AddForce(0.75f*potencia*dirDisparo.normalized,ForceMode.Impulse);
			disparar = false; paloChild.gameObject.active = false;
			
			AudioSource.PlayClipAtPoint(sounds[0], Camera.main.transform.position);
			
			srcControl.addStroke();
		}
		
	}
	
	void updatePaloAndFlechaObjects(){
	
		float angle = Mathf.Atan2(dirDisparo.normalized.z,dirDisparo.normalized.x) * 180 / Mathf.PI;
		
		// Lerp clamps t to 0..1, so with Time.time as t the angles snap to the target once play
		// passes one second; the club faces -angle and the arrow -angle+180.
		paloChild.eulerAngles = Vector3.Lerp(paloChild.eulerAngles,
																new Vector3(paloChild.eulerAngles.x,-angle,paloChild.eulerAngles.z),
																Time.time);
			
		flechaChild.eulerAngles = Vector3.Lerp(flechaChild.eulerAngles,
																new Vector3(flechaChild.eulerAngles.x,-angle+180,flechaChild.eulerAngles.z),
																Time.time);
		
		// Band n holds potencia in (n, n+1]; 1 or less is 0 and above 9 is 9, so 6.2 gives 6, and
		// the back-swing then takes that many steps.
		float delta = 1.0f;
		
		if(potencia <= delta){
			paloChild.renderer.material = palo[0];
			flechaChild.renderer.material = flecha[0];
			posEstate = 0;
		}
		else if(potencia > delta*1 && potencia <= delta*2){
			paloChild.renderer.material = palo[1];
			flechaChild.renderer.material = flecha[1];
			posEstate = 1;
		}
		else if(potencia > delta*2 && potencia <= delta*3){
			paloChild.renderer.material = palo[2];
			flechaChild.renderer.material = flecha[2];
			posEstate = 2;
		}
		else if(potencia > delta*3 && potencia <= delta*4){
			paloChild.renderer.material = palo[3];
			flechaChild.renderer.material = flecha[3];
			posEstate = 3;
		}
		else if(potencia > delta*4 && potencia <= delta*5){
			paloChild.renderer.material = palo[4];
			flechaChild.renderer.material = flecha[4];
			posEstate = 4;
		}
		else if(potencia > delta*5 && potencia <= delta*6){
			paloChild.renderer.material = palo[5];
			flechaChild.renderer.material = flecha[5];
			posEstate = 5;
		}
		else if(potencia > delta*6 && potencia <= delta*7){
			paloChild.renderer.material = palo[6];
			flechaChild.renderer.material = flecha[6];
			posEstate = 6;
		}
		else if(potencia > delta*7 && potencia <= delta*8){
			paloChild.renderer.material = palo[7];
			flechaChild.renderer.material = flecha[7];
			posEstate = 7;
		}
		else if(potencia > delta*8 && potencia <= delta*9){
			paloChild.renderer.material = palo[8];
			flechaChild.renderer.material = flecha[8];
			posEstate = 8;
		}
		else{
			paloChild.renderer.material = palo[9];
			flechaChild.renderer.material = flecha[9];
			posEstate = 9;
		}
	}
	
	void OnCollisionEnter(Collision collision){
		if(collision.collider.gameObject.tag == "tWall" && Time.time > CollisionTimer){
			// Random.Range on ints gives 1 to 4, the indices of the wall sounds.
			int soundToPlayIdx = Random.Range(1, 5);
			
			AudioSource.PlayClipAtPoint(sounds[soundToPlayIdx], Camera.main.transform.position);
			// Only the first contact is used, and only below speed 2: the velocity is mirrored
			// about its normal, so (1,0,-1) against normal (0,0,1) becomes (1,0,1).
			foreach(ContactPoint contact in collision.contacts){
				if(rigidbody.velocity.magnitude < 2.0){
					Vector3 reflectedV = Vector3.Reflect(rigidbody.velocity, contact.normal);
			
					rigidbody.velocity = reflectedV;
					CollisionTimer = Time.time + 0.01f;
					break;
				}
			}
		}
	}
}
