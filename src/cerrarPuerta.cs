/*
 * Keeps a substitute door hidden until another script sets deboCerrarme, then shows it once.
 */
using UnityEngine;

public class cerrarPuerta : MonoBehaviour {



	public bool deboCerrarme = false;
	private bool hasBeenClosed;
	
	
	public GameObject puertaprostidigosustituta;
	
	

	void Start () {

puertaprostidigosustituta.SetActive(false);

	}
	
	
	void Update () {
	

	    if(deboCerrarme && !hasBeenClosed)
		{	
			puertaprostidigosustituta.SetActive(true);
			hasBeenClosed = true;
		}
	}
}
