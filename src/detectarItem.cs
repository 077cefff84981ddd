using UnityEngine;

public class detectarItem : MonoBehaviour
{
	public bool hasKey;
	public int notasConseguidas;
	public AudioSource bling;
	public AudioSource paper;
	public GameObject[] arrayLlaves;
	public GameObject pers;
	private bool pulsada, pulsadaEnPaso;
	void Start ()
    {
		notasConseguidas=0;
    }

    void Update ()
    {
		// Physics runs in fixed steps, none or several a frame: a press of E waits for the next step
		// and counts in that one alone. While paused there is no step, and E does nothing.
		if(Input.GetKeyDown(KeyCode.E) && Time.timeScale > 0) pulsada = true;
    }

	void FixedUpdate ()
	{
		pulsadaEnPaso = pulsada;
		pulsada = false;
	}

    /// <summary>
    /// E picks up whatever trigger the pointer is inside. A key sets a single flag, so holding two
    /// keys still counts as one.
    /// </summary>
    void OnTriggerStay (Collider item)
    {
		if(pulsadaEnPaso){

			if(item.gameObject.CompareTag("Key"))
			{
				Destroy(item.gameObject);
				hasKey=true;
				bling.Play();
					
			}
			
			else
			{
				if(item.gameObject.CompareTag("Note"))
				{
					Destroy(item.gameObject);
					notasConseguidas++;
					paper.Play();
					// This runs after the increment, so ponerEnShow opens the note just taken.
					pers.GetComponent<GUImenu>().ponerEnShow();
					// The first note enables arrayLlaves[0]. The array needs one entry per
					// collectable note.
					arrayLlaves[notasConseguidas-1].SetActive(true);
							
				}		
			}
		}
    }
}
