using UnityEngine;

/// <summary>
/// Door opened with E by the object tagged Pointer, which must carry detectarItem. Opening uses up
/// the held key, and the door opens only once.
/// </summary>
public class abrirPuerta : MonoBehaviour {
	
	private bool hasBeenOpened;
	private bool pulsada, pulsadaEnPaso;
	public AudioSource abrir;
	public AudioSource noabre;
	
	void Start () {
	
	}
	void Update () {
		// A press of E counts in the next physics step alone, as in detectarItem.
		if(Input.GetKeyDown(KeyCode.E) && Time.timeScale > 0) pulsada = true;
	}
	void FixedUpdate () {
		pulsadaEnPaso = pulsada;
		pulsada = false;
	}
	
	void OnTriggerStay (Collider puntero) {

	    if(puntero.gameObject.CompareTag("Pointer") && puntero.gameObject.GetComponent<detectarItem>().hasKey && !hasBeenOpened && pulsadaEnPaso){
			animation.Play();
			abrir.Play();
			puntero.gameObject.GetComponent<detectarItem>().hasKey=false;
	        hasBeenOpened=true;
			
        }//puerta cerrada con LLAVE
		else{
			if(puntero.gameObject.CompareTag("Pointer") && !puntero.gameObject.GetComponent<detectarItem>().hasKey && !hasBeenOpened && pulsadaEnPaso){
				
				// Pressing E without a key only plays the locked sound. The door stays openable
				// later.
				noabre.Play();
				
			}//puerta cerrada sin LLAVE
		}
	}
}
