using UnityEngine;

/// <summary>
/// Door opened with E by the object tagged Pointer, which must carry detectarItem. Opening uses up
/// the held key, and the door opens only once.
/// </summary>
public class abrirPuerta : MonoBehaviour {
	
	private bool hasBeenOpened;
	public AudioSource abrir;
	public AudioSource noabre;
	
	void Start () {
	
	}
	void Update () {
	
	}
	
	void OnTriggerStay (Collider puntero) {

	    if(puntero.gameObject.GetComponent<detectarItem>().hasKey && !hasBeenOpened && (Input.GetKeyDown(KeyCode.E) && puntero.gameObject.CompareTag("Pointer"))){
			animation.Play();
			abrir.Play();
			puntero.gameObject.GetComponent<detectarItem>().hasKey=false;
	        hasBeenOpened=true;
			
        }//puerta cerrada con LLAVE
		else{
			if(!puntero.gameObject.GetComponent<detectarItem>().hasKey && !hasBeenOpened && (Input.GetKeyDown(KeyCode.E) && puntero.gameObject.CompareTag("Pointer"))){
				
				// Pressing E without a key only plays the locked sound. The door stays openable
				// later.
				noabre.Play();
				
			}//puerta cerrada sin LLAVE
		}
	}
}
