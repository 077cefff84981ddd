/*
 * Lets the pointer pass through paredNinja while it is inside this trigger, but only when exactly
 * five notes are collected. The wall's collider comes back on exit.
 */
using UnityEngine;

public class detectarPuntero : MonoBehaviour {
	
	public GameObject paredNinja ;
	
	
	void OnTriggerEnter (Collider puntero){
		
		if(puntero.gameObject.CompareTag("Pointer") && puntero.GetComponent<detectarItem>().notasConseguidas ==5 ){
			
		paredNinja.GetComponent<MeshCollider>().enabled = false;	
			
		}
		
	}
	
	void OnTriggerExit(Collider puntero){
		
		if(puntero.gameObject.CompareTag("Pointer") && puntero.GetComponent<detectarItem>().notasConseguidas ==5 ){
			
			paredNinja.GetComponent<MeshCollider>().enabled = true;
			
		}
		
		
	}
}
