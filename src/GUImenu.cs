/*
 * Draws a pause menu with Unity's immediate-mode GUI: OnGUI calls whichever screen method
 * currentGUIMethod points to, and buttons change screens by reassigning that delegate. Update
 * toggles Pause when Escape is pressed or externalSwitch is set. While paused, time is frozen, the
 * cursor is unlocked and both MouseLook components are off. Other scripts and buttons request a
 * toggle by setting externalSwitch, which Update consumes on its next frame. The note pages are
 * chosen by how many notes the detectarItem child has collected, and showNote draws the texture
 * notes[chosenNote-1].
 */
using UnityEngine;

public class GUImenu : MonoBehaviour
{
    public GUISkin ourSkin;

	/// <summary>
	/// True while paused; every menu screen draws nothing unless it is set.
	/// </summary>
	public bool Pause = false;
	/// <summary>
	/// Copy of the collected-note count, refreshed by calculateToggle just before the Notas button
	/// chooses a note page.
	/// </summary>
	public int toggle = 0;
	public Texture2D buttonBackground;
	public AudioSource fail;

	public Texture[] notes;
	public int chosenNote = 0;
	/// <summary>
	/// Set by buttons and by ponerEnShow to ask Update to flip Pause on its next frame; Update
	/// clears it after acting on it.
	/// </summary>
	public bool externalSwitch;
	public GameObject camera;
	/// <summary>
	/// Sensitivities as they were at Start. The slider multiplies these baselines, not the current
	/// values, so pressing Continuar repeatedly does not compound the change.
	/// </summary>
	private float initSensX;
	private float initSensY;

	/// <summary>
	/// Slider value from 0 to 2. It starts at 1 so the Start sensitivities are kept, and 0.5 would
	/// halve both.
	/// </summary>
	private float numeroLeido = 1;

    public delegate void GUIMethod();
    /// <summary>
    /// Screen method run by OnGUI; reassigning it changes the page drawn on the next GUI pass.
    /// </summary>
    public GUIMethod currentGUIMethod;

    
    void Start()
    {
		
		// Starts unpaused with the main menu selected, so the first Escape opens it. Both this
		// object and camera must carry MouseLook.
		currentGUIMethod = MainMenuGUI;
		Screen.lockCursor = true;
		Time.timeScale = 1;
		GetComponent<MouseLook>().enabled = true;
		camera.GetComponent<MouseLook>().enabled = true;


		// Read after enabling, as the baselines that numeroLeido scales in MainMenuGUI.
		initSensX = GetComponent<MouseLook>().sensitivityX;
		initSensY = camera.GetComponent<MouseLook>().sensitivityY;
     }

    void Update()
    {
		// Escape and an external request share this one toggle, so a request made while paused
		// unpauses and one made while playing pauses.
		if (Input.GetKeyDown(KeyCode.Escape) || externalSwitch)
        {
			Pause =! Pause;
			if(Pause == true){
				Screen.lockCursor = false;
				Time.timeScale = 0;
				GetComponent<MouseLook>().enabled = false;
				camera.GetComponent<MouseLook>().enabled = false;

			}else{
				Screen.lockCursor = true;
				Time.timeScale = 1;
				GetComponent<MouseLook>().enabled = true;
				camera.GetComponent<MouseLook>().enabled = true;
			}
			// An external request keeps the screen already chosen, such as showNote from
			// ponerEnShow; a plain Escape press resets to the main menu.
			if(!externalSwitch){
				currentGUIMethod = MainMenuGUI;
			}
			// Cleared here so that one request gives exactly one toggle.
			externalSwitch = false;
        }
    }
    

	/// <summary>
	/// Pauses through Update on the next frame and shows the note just collected, whose number
	/// equals the new count; with 3 notes collected it shows notes[2].
	/// </summary>
	public void ponerEnShow(){
		externalSwitch = true;
		chosenNote = GetComponentInChildren<detectarItem>().notasConseguidas;
		currentGUIMethod=showNote;

	}
	
	public void calculateToggle(){
		toggle = GetComponentInChildren<detectarItem>().notasConseguidas;
	}
	
	public void showNote(){
		
		// Centres the note horizontally from its texture width and stretches it to the full screen
		// height: on a 1920-wide screen an 800-wide texture starts at 960-400=560.
		int x = notes[chosenNote-1].width;
		GUI.BeginGroup(new Rect(Screen.width/2-x/2, 0, x, Screen.height), notes[chosenNote-1]);
		// Returns to the main menu but stays paused; Continuar then unpauses.
		if(GUI.Button(new Rect(0,0,200,50),"Volver al menu")){
			currentGUIMethod = MainMenuGUI;
		}
		GUI.EndGroup();
	}
	
	void verifyExit(){
		// Confirmation page reached from the main menu's Salir button; Volver goes back without
		// quitting.
		if(Pause == true){
			GUI.BeginGroup(new Rect(Screen.width/2-200, Screen.height/2-60, 600, 700));
			GUI.Label(new Rect(150, 0, 200, 20), "¿Abandonar el juego?");
			if(GUI.Button(new Rect(0, 20, 200, 50), "Salir")){
				Application.Quit();
			}
			if (GUI.Button(new Rect(250,20,200,50), "Volver")){
				currentGUIMethod = MainMenuGUI;
			}
			GUI.EndGroup();
		}
	}
	
	public void MainMenuGUI()
    {
		if (Pause == true)
        {
			// Set again on every GUI pass while the menu is shown.
			Time.timeScale = 0;
			GUI.BeginGroup(new Rect(Screen.width/2-100, Screen.height/2-100, 600, 700));
			if (GUI.Button (new Rect(0,0,200,50), "Continuar"))
	        {
				// Continuar applies the slider, then requests an unpause through externalSwitch so
				// that Update restores time, cursor and mouse look in one place.
				GetComponent<MouseLook>().sensitivityX = initSensX*numeroLeido;
				camera.GetComponent<MouseLook>().sensitivityY = initSensY*numeroLeido;
				externalSwitch = true;
	        }	
			if (GUI.Button(new Rect(0,120,200,50), "Salir"))
	        {
				currentGUIMethod = verifyExit;
	        }
			GUI.Label(new Rect(0, 180, 200,25), "Sensibilidad del raton:");
			// The slider takes effect only on Continuar; unpausing with Escape leaves the
			// sensitivities unchanged.
			numeroLeido  = GUI.HorizontalSlider(new Rect(0, 220, 200,30), numeroLeido, 0f, 2f);

			if (GUI.Button(new Rect(0,60,200,50), "Notas"))
	        {
				
				// Picks the page with as many note buttons as there are notes collected. With
				// none, a fail sound plays and the game unpauses. A count above 9 matches no case,
				// and the main menu stays.
				calculateToggle();
				switch(toggle){
				case 0:
					fail.Play();
					externalSwitch = true;
					break;
				case 1:
					currentGUIMethod = NoteMenuGUI;
					break;
				case 2:
					currentGUIMethod = Note2MenuGUI;
					break;
				case 3:
					currentGUIMethod = Note3MenuGUI;
					break;
				case 4:
					currentGUIMethod = Note4MenuGUI;
					break;
				case 5:
					currentGUIMethod = Note5MenuGUI;
					break;
				case 6:
					currentGUIMethod = Note6MenuGUI;
					break;
				case 7:
					currentGUIMethod = Note7MenuGUI;
					break;
				case 8:
					currentGUIMethod = Note8MenuGUI;
					break;
				case 9:
					currentGUIMethod = Note9MenuGUI;
					break;
				}
	        }	
			GUI.EndGroup();
        }
	}
	
	/// <summary>
	/// Single button, at the same offset as the main menu's Notas button.
	/// </summary>
	public void NoteMenuGUI(){
		
		if (Pause == true)
		{
			GUI.BeginGroup(new Rect(Screen.width/2-100, Screen.height/2-100, 600, 700));
			if (GUI.Button(new Rect(0,60,200,50), "NOTA 1"))
			{
				chosenNote = 1;
				currentGUIMethod=showNote;
			}
			GUI.EndGroup();
		}
	}
	
	/// <summary>
	/// Each note page follows this pattern: a button sets its 1-based chosenNote and switches to
	/// showNote. Only the group position and the grid differ, with columns 250 apart and rows 150
	/// apart.
	/// </summary>
	public void Note2MenuGUI(){
		
		if (Pause == true)
		{
			GUI.BeginGroup(new Rect(Screen.width/2-200, Screen.height/2-40, 600, 700));
			if (GUI.Button(new Rect(0,0,200,50), "NOTA 1"))
			{
				chosenNote = 1;
				currentGUIMethod=showNote;
			}
			if (GUI.Button(new Rect(250,0,200,50), "NOTA 2"))
			{
				chosenNote = 2;
				currentGUIMethod=showNote;
			}
			GUI.EndGroup();
		}
	}
	
	public void Note3MenuGUI(){
		
		if (Pause == true)
		{
			GUI.BeginGroup(new Rect(Screen.width/2-350, Screen.height/2-40, 800, 700));
			if (GUI.Button(new Rect(0,0,200,50), "NOTA 1"))
			{
				chosenNote = 1;
				currentGUIMethod=showNote;
			}
			if (GUI.Button(new Rect(250,0,200,50), "NOTA 2"))
			{
				chosenNote = 2;
				currentGUIMethod=showNote;
			}
			if (GUI.Button(new Rect(500,0,200,50), "NOTA 3"))
			{
				chosenNote = 3;
				currentGUIMethod=showNote;
			}
			GUI.EndGroup();
		}
	}
	
	public void Note4MenuGUI(){
		
		if (Pause == true)
		{
			GUI.BeginGroup(new Rect(Screen.width/2-200, Screen.height/2-100, 600, 700));
			if (GUI.Button(new Rect(0,0,200,50), "NOTA 1"))
			{
				chosenNote = 1;
				currentGUIMethod=showNote;
			}
			if (GUI.Button(new Rect(250,0,200,50), "NOTA 2"))
			{
				chosenNote = 2;
				currentGUIMethod=showNote;
			}
			if (GUI.Button(new Rect(0,150,200,50), "NOTA 3"))
			{
				chosenNote = 3;
				currentGUIMethod=showNote;
			}
			if (GUI.Button(new Rect(250,150,200,50), "NOTA 4"))
			{
				chosenNote = 4;
				currentGUIMethod=showNote;
			}
			GUI.EndGroup();
		}
	}
	
	/// <summary>
	/// Two rows of two, plus a fifth button centred at x 125 below them.
	/// </summary>
	public void Note5MenuGUI(){
		
		if (Pause == true)
		{
			GUI.BeginGroup(new Rect(Screen.width/2-200, Screen.height/2-200, 600, 700));
			if (GUI.Button(new Rect(0,0,200,50), "NOTA 1"))
			{
				chosenNote = 1;
				currentGUIMethod=showNote;
			}
			if (GUI.Button(new Rect(250,0,200,50), "NOTA 2"))
			{
				chosenNote = 2;
				currentGUIMethod=showNote;
			}
			if (GUI.Button(new Rect(0,150,200,50), "NOTA 3"))
			{
				chosenNote = 3;
				currentGUIMethod=showNote;
			}
			if (GUI.Button(new Rect(250,150,200,50), "NOTA 4"))
			{
				chosenNote = 4;
				currentGUIMethod=showNote;
			}
			if (GUI.Button(new Rect(125,300,200,50), "NOTA 5"))
			{
				chosenNote = 5;
				currentGUIMethod=showNote;
			}
			GUI.EndGroup();
		}
	}
	
	public void Note6MenuGUI(){
		
		if (Pause == true)
		{
			GUI.BeginGroup(new Rect(Screen.width/2-200, Screen.height/2-200, 600, 700));
			if (GUI.Button(new Rect(0,0,200,50), "NOTA 1"))
			{
				chosenNote = 1;
				currentGUIMethod=showNote;
			}
			if (GUI.Button(new Rect(250,0,200,50), "NOTA 2"))
			{
				chosenNote = 2;
				currentGUIMethod=showNote;
			}
			if (GUI.Button(new Rect(0,150,200,50), "NOTA 3"))
			{
				chosenNote = 3;
				currentGUIMethod=showNote;
			}
			if (GUI.Button(new Rect(250,150,200,50), "NOTA 4"))
			{
				chosenNote = 4;
				currentGUIMethod=showNote;
			}
			if (GUI.Button(new Rect(0,300,200,50), "NOTA 5"))
			{
				chosenNote = 5;
				currentGUIMethod=showNote;
			}
			if (GUI.Button(new Rect(250,300,200,50), "NOTA 6"))
			{
				chosenNote = 6;
				currentGUIMethod=showNote;
			}
			GUI.EndGroup();
		}
	}
	
	public void Note7MenuGUI(){
		
		if (Pause == true)
		{
			GUI.BeginGroup(new Rect(Screen.width/2-350, Screen.height/2-200, 800, 700));
			if (GUI.Button(new Rect(0,0,200,50), "NOTA 1"))
			{
				chosenNote = 1;
				currentGUIMethod=showNote;
			}
			if (GUI.Button(new Rect(250,0,200,50), "NOTA 2"))
			{
				chosenNote = 2;
				currentGUIMethod=showNote;
			}
			if (GUI.Button(new Rect(500,0,200,50), "NOTA 3"))
			{
				chosenNote = 3;
				currentGUIMethod=showNote;
			}
			if (GUI.Button(new Rect(0,150,200,50), "NOTA 4"))
			{
				chosenNote = 4;
				currentGUIMethod=showNote;
			}
			if (GUI.Button(new Rect(250,150,200,50), "NOTA 5"))
			{
				chosenNote = 5;
				currentGUIMethod=showNote;
			}
			if (GUI.Button(new Rect(500,150,200,50), "NOTA 6"))
			{
				chosenNote = 6;
				currentGUIMethod=showNote;
			}
			if (GUI.Button(new Rect(250,300,200,50), "NOTA 7"))
			{
				chosenNote = 7;
				currentGUIMethod=showNote;
			}
			GUI.EndGroup();
		}
	}
	
	public void Note8MenuGUI(){
		
		if (Pause == true)
		{
			GUI.BeginGroup(new Rect(Screen.width/2-350, Screen.height/2-200, 800, 700));
			if (GUI.Button(new Rect(0,0,200,50), "NOTA 1"))
			{
				chosenNote = 1;
				currentGUIMethod=showNote;
			}
			if (GUI.Button(new Rect(250,0,200,50), "NOTA 2"))
			{
				chosenNote = 2;
				currentGUIMethod=showNote;
			}
			if (GUI.Button(new Rect(500,0,200,50), "NOTA 3"))
			{
				chosenNote = 3;
				currentGUIMethod=showNote;
			}
			if (GUI.Button(new Rect(0,150,200,50), "NOTA 4"))
			{
				chosenNote = 4;
				currentGUIMethod=showNote;
			}
			if (GUI.Button(new Rect(250,150,200,50), "NOTA 5"))
			{
				chosenNote = 5;
				currentGUIMethod=showNote;
			}
			if (GUI.Button(new Rect(500,150,200,50), "NOTA 6"))
			{
				chosenNote = 6;
				currentGUIMethod=showNote;
			}
			if (GUI.Button(new Rect(125,300,200,50), "NOTA 7"))
			{
				chosenNote = 7;
				currentGUIMethod=showNote;
			}
			if (GUI.Button(new Rect(375,300,200,50), "NOTA 8"))
			{
				chosenNote = 8;
				currentGUIMethod=showNote;
			}
			GUI.EndGroup();
		}
	}
	
	/// <summary>
	/// A 3 by 3 grid; the wider group is shifted 350 left to fit its three columns.
	/// </summary>
	public void Note9MenuGUI(){
		
		if (Pause == true)
		{
			GUI.BeginGroup(new Rect(Screen.width/2-350, Screen.height/2-200, 800, 700));
			if (GUI.Button(new Rect(0,0,200,50), "NOTA 1"))
			{
				chosenNote = 1;
				currentGUIMethod=showNote;
			}
			if (GUI.Button(new Rect(250,0,200,50), "NOTA 2"))
			{
				chosenNote = 2;
				currentGUIMethod=showNote;
			}
			if (GUI.Button(new Rect(500,0,200,50), "NOTA 3"))
			{
				chosenNote = 3;
				currentGUIMethod=showNote;
			}
			if (GUI.Button(new Rect(0,150,200,50), "NOTA 4"))
			{
				chosenNote = 4;
				currentGUIMethod=showNote;
			}
			if (GUI.Button(new Rect(250,150,200,50), "NOTA 5"))
			{
				chosenNote = 5;
				currentGUIMethod=showNote;
			}
			if (GUI.Button(new Rect(500,150,200,50), "NOTA 6"))
			{
				chosenNote = 6;
				currentGUIMethod=showNote;
			}
			if (GUI.Button(new Rect(0,300,200,50), "NOTA 7"))
			{
				chosenNote = 7;
				currentGUIMethod=showNote;
			}
			if (GUI.Button(new Rect(250,300,200,50), "NOTA 8"))
			{
				chosenNote = 8;
				currentGUIMethod=showNote;
			}
			if (GUI.Button(new Rect(500,300,200,50), "NOTA 9"))
			{
				chosenNote = 9;
				currentGUIMethod=showNote;
			}
			GUI.EndGroup();
		}
	}
	
	
    public void OnGUI()
    {
        // The skin is set before each draw so that the current screen uses ourSkin.
        GUI.skin = ourSkin;
		// Runs the selected screen. OnGUI can run several times per frame, so screens only draw
		// and react to clicks.
		currentGUIMethod();

    }
	

	
	
    
}
