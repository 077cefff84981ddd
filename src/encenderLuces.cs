/*
 * On each Player entry, switches on LuzSola and then the four light groups half a second apart,
 * reaching Luces4 after two seconds. Lights that are already active stay on.
 */
using UnityEngine;

public class encenderLuces : MonoBehaviour {
	
	
	
	public GameObject Luces1;
	
	public GameObject Luces2;
	
	public GameObject Luces3;
	
	public GameObject Luces4;
	
	public GameObject LuzSola;
	
	void OnTriggerEnter (Collider playerHitbox){
		
		if(playerHitbox.gameObject.CompareTag("Player")){
			
	
			// The delays use scaled time.
			Invoke("Ls",0);
			
			Invoke("L1",.5f);
			
			Invoke("L2",1);
			
			Invoke("L3",1.5f);
			
			Invoke("L4",2);
			
		}
		
	}
	
	
	void Ls()
    {
        LuzSola.SetActive(true);
    }
	void L1()
    {
        Luces1.SetActive(true);
    }
    void L2()
    {
         Luces2.SetActive(true);
    }
    void L3()
    {
         Luces3.SetActive(true);
    }
    void L4()
    {
        Luces4.SetActive(true);
    }


}
