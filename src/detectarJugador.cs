/*
 * When a Player enters, closes the door once. It flags cerrarPuerta, plays a sound, destroys the
 * previous room and one other object, and shows the next room, which is hidden at Start.
 */
using UnityEngine;

public class detectarJugador : MonoBehaviour {
	
	public GameObject puerta;
	
	public AudioSource cerrar;
	
	public bool hasbeenclosed=false;
	
	public GameObject habanterior;
	
	
	public GameObject habsigui;
	
	public GameObject apetepuertadestruyetesesamo;
	
	
	void Start () {
	
		habsigui.SetActive(false);
	}

	void OnTriggerEnter (Collider playerHitbox){
		
		if(playerHitbox.gameObject.CompareTag("Player") && !hasbeenclosed){
			
			//WA CIERRA LA PUERTA
			
			
			
			
			puerta.GetComponent<cerrarPuerta>().deboCerrarme = true;
			cerrar.Play();
			hasbeenclosed = true;
		
			Destroy (habanterior);
			
			Destroy (apetepuertadestruyetesesamo);
			
			habsigui.SetActive(true);
			
			
			
			
		}
		
	}
}
