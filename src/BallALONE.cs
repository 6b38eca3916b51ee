/*
 * Mouse-driven shot: a first click arms the ball, and a later click on the sleeping ball spawns
 * club and arrow clones. Dragging sets direction and power, and release plays the club back-swing.
 * Flags hand control from the mouse callbacks to the animation in Update and then to the impulse
 * in FixedUpdate.
 */
using UnityEngine;

public class BallALONE : MonoBehaviour {

	/// <summary>
	/// Indexed 0 to 9 by power band, so both arrays need at least ten materials.
	/// </summary>
	public Material[] palo;
	public Material[] flecha;
	public GameObject paloObject;
	public GameObject flechaObject;
	public bool bactive;

	private GameObject paloObjectClone;
	private GameObject flechaObjectClone;
	
	/// <summary>
	/// Power band of the current aim, 0 to 9; after release it also counts the back-swing steps
	/// left.
	/// </summary>
	private int posEstate;
	private float maxPotencia = 10;
	
	private Vector3 dirDisparo;
	/// <summary>
	/// Mouse position when aiming began, with screen y stored in z so it can be compared in the x/z
	/// plane.
	/// </summary>
	private Vector3 posIni;
	private float potencia;
	
	private bool ajDisparo;
	private bool disparar;
	private bool animPalo;
	private float timer;
	
	// Use this for initialization
	void Start () {
		dirDisparo = new Vector3(0,0,0);
		posIni = new Vector3(0,0,0);
		
		posEstate = 0;
	}
	
	// Update is called once per frame
	void Update () {
		if(bactive){
			animPaloDisparo();
		}
	}
	
	void FixedUpdate(){
		if(bactive){
			Disparar();
		}
		// Below speed 0.03 the ball counts as stopped, and sleeping the body lets iniciarDisparo,
		// which requires a sleeping body, accept the next shot.
		if(rigidbody.IsSleeping() == false){
			Vector3 moveSpeed = rigidbody.velocity;
			if(moveSpeed.magnitude < 0.03f){
				rigidbody.Sleep();
			
				foreach(Transform t in transform){
					t.gameObject.active = true;
					t.rotation = Quaternion.Euler(0,0,0);
					
				}
			}
		}
		
	}
	
	void OnMouseDown(){
		if(bactive){
			iniciarDisparo();
		}
		else{
			
			rigidbody.isKinematic = false;
			bactive = true;
		}
	}
	
	void OnMouseDrag(){
		if(ajDisparo && bactive){
			ajustarDisparo();
		
			updatePaloAndFlechaObjects();
		}
	}
	
	void OnMouseUp(){
		if(ajDisparo && bactive){
			finalizarDisparo();
		}
	}
	
	void iniciarDisparo(){
		if(rigidbody.IsSleeping()){
		paloObjectClone = Instantiate (paloObject,transform.position,Quaternion.Euler (180, 180, 0)) as GameObject;
		paloObjectClone.transform.renderer.material = palo[0];
		
		flechaObjectClone = Instantiate (flechaObject,transform.position,Quaternion.Euler (0, 0, 0)) as GameObject;
		flechaObjectClone.transform.renderer.material = flecha[0];
		
		posIni.x = Input.mousePosition.x;
		posIni.z = Input.mousePosition.y;
		
		ajDisparo = true;
		}
	}
	
	void ajustarDisparo(){
		// Start minus current, so the shot goes opposite the drag: dragging 100 pixels down gives
		// (0,0,100), a shot toward +z.
		dirDisparo = posIni - new Vector3(Input.mousePosition.x,0,Input.mousePosition.y);
	
		// Power is drag length over 20, so 60 pixels gives 3, and 200 pixels or more reaches the
		// cap of 10.
		potencia = dirDisparo.magnitude/(maxPotencia*2);
		
		if(potencia >= maxPotencia){
			potencia = maxPotencia;
		}
	}
	
	void finalizarDisparo(){
		ajDisparo = false;
		animPalo = true;
		
		Destroy(flechaObjectClone);
		
		foreach(Transform t in transform){
			if(t.name != "ballTexture"){
				t.gameObject.active = false;
			}
		}
	}
	
	void animPaloDisparo(){
		// Counts the band down one step per 0.01 s, showing each club material, then sets disparar
		// for FixedUpdate; band 3 gives three steps.
		if(animPalo && Time.time > timer){
			if(posEstate == 0){
				disparar = true;
				animPalo = false;
			}
			else{
				posEstate--;
				paloObjectClone.transform.renderer.material = palo[posEstate];
				timer = Time.time + 0.01f;
			}
		}
	}
	
	void Disparar(){
		if(disparar){
			rigidbody.AddForce(potencia*dirDisparo.normalized,ForceMode.Impulse);
			disparar = false;
			Destroy(paloObjectClone);
		}
		
	}
	
	void updatePaloAndFlechaObjects(){
	
		// Angle of the aim in the x/z plane, in degrees; the club faces -angle and the arrow the
		// opposite way, -angle+180.
		float angle = Mathf.Atan2(dirDisparo.normalized.z,dirDisparo.normalized.x) * 180 / Mathf.PI;
		// Lerp clamps t to 0..1, so with Time.time as t the angles snap to the target after the
		// first second.
		paloObjectClone.transform.eulerAngles = Vector3.Lerp(paloObjectClone.transform.eulerAngles,
																new Vector3(paloObjectClone.transform.eulerAngles.x,-angle,paloObjectClone.transform.eulerAngles.z),
																Time.time);
		
		flechaObjectClone.transform.eulerAngles = Vector3.Lerp(flechaObjectClone.transform.eulerAngles,
																new Vector3(flechaObjectClone.transform.eulerAngles.x,-angle+180,flechaObjectClone.transform.eulerAngles.z),
																Time.time);
		
		// Picks band n so that potencia lies in (n, n+1]; 1 or less gives 0 and above 9 gives 9,
		// so 3.4 gives band 3.
		float delta = 1;
		
		if(potencia <= delta){
			paloObjectClone.transform.renderer.material = palo[0];
			flechaObjectClone.transform.renderer.material = flecha[0];
			posEstate = 0;
		}
		else if(potencia > delta*1 && potencia <= delta*2){
			paloObjectClone.transform.renderer.material = palo[1];
			flechaObjectClone.transform.renderer.material = flecha[1];
			posEstate = 1;
		}
		else if(potencia > delta*2 && potencia <= delta*3){
			paloObjectClone.transform.renderer.material = palo[2];
			flechaObjectClone.transform.renderer.material = flecha[2];
			posEstate = 2;
		}
		else if(potencia > delta*3 && potencia <= delta*4){
			paloObjectClone.transform.renderer.material = palo[3];
			flechaObjectClone.transform.renderer.material = flecha[3];
			posEstate = 3;
		}
		else if(potencia > delta*4 && potencia <= delta*5){
			paloObjectClone.transform.renderer.material = palo[4];
			flechaObjectClone.transform.renderer.material = flecha[4];
			posEstate = 4;
		}
		else if(potencia > delta*5 && potencia <= delta*6){
			paloObjectClone.transform.renderer.material = palo[5];
			flechaObjectClone.transform.renderer.material = flecha[5];
			posEstate = 5;
		}
		else if(potencia > delta*6 && potencia <= delta*7){
			paloObjectClone.transform.renderer.material = palo[6];
			flechaObjectClone.transform.renderer.material = flecha[6];
			posEstate = 6;
		}
		else if(potencia > delta*7 && potencia <= delta*8){
			paloObjectClone.transform.renderer.material = palo[7];
			flechaObjectClone.transform.renderer.material = flecha[7];
			posEstate = 7;
		}
		else if(potencia > delta*8 && potencia <= delta*9){
			paloObjectClone.transform.renderer.material = palo[8];
			flechaObjectClone.transform.renderer.material = flecha[8];
			posEstate = 8;
		}
		else{
			paloObjectClone.transform.renderer.material = palo[9];
			flechaObjectClone.transform.renderer.material = flecha[9];
			posEstate = 9;
		}
	}
	
}
