/*
 * When E is pressed inside this trigger, the room light goes off, the walls in paredes become
 * invisible and llave appears. Twenty-five seconds later encender reverses all three and allows
 * another use.
 */
using UnityEngine;

public class apagarLuces : MonoBehaviour {
	
	public GameObject luzGeneralSala;
	
	public GameObject[] paredes;

	public GameObject llave;
	
	private bool beenInvoked;
	private bool pulsada, pulsadaEnPaso;
	
	void Update(){
		// A press of E counts in the next physics step alone, as in detectarItem.
		if(Input.GetKeyDown (KeyCode.E) && Time.timeScale > 0) pulsada = true;
	}
	void FixedUpdate(){
		pulsadaEnPaso = pulsada;
		pulsada = false;
	}
	
	void OnTriggerStay(Collider item){
		if(pulsadaEnPaso &&  !beenInvoked ){
			apagar();
			// Invoke counts scaled time, so the 25 seconds do not run down while paused.
			Invoke("encender", 25);
			beenInvoked = true;
		}
		
	}
	
	private void apagar(){
		
		luzGeneralSala.SetActive(false);
		
		
		foreach(GameObject pared in paredes){
				pared.GetComponent<MeshRenderer>().enabled = false;
			}
		llave.SetActive(true);
		
		
		
	}
	private void encender(){
		
		luzGeneralSala.SetActive(true);
		
		foreach(GameObject pared in paredes){
				pared.GetComponent<MeshRenderer>().enabled = true;
			}
		
		llave.SetActive(false);
		beenInvoked=false;
		
	}
	
	
}
