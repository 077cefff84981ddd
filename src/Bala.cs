using UnityEngine;

public class Bala : MonoBehaviour {
	public float tiempo = 3f;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// The bullet moves 5 units per second along its local up axis.
		transform.Translate(Vector3.up * Time.deltaTime * 5);
		tiempo -= Time.deltaTime;
		if (tiempo <= 0) {
			// The bullet is destroyed after about 3 seconds of flight.
			Destroy (this.gameObject);		
		}
	}
	
	void OnCollisionEnter(Collision colision){
		Destroy (this.gameObject); 
	
	}
}
