/*
 * Handles clicks on the pause menu: on each left-button release it casts a ray of length 100 from
 * the camera through the pointer and acts on the name of the object hit. Exit, Restart and Menu
 * each unpause through ControladorPause and pass a matching string to
 * ControladorGame.CallExitMenuPause. Door and Music only change what the shared ControladorMusica
 * instance plays.
 */
using UnityEngine;
[System.Serializable]
public class ControladorMenuPause : MonoBehaviour
{
	public Camera cam;
	
	private ControladorPause controladorPause;
	private ControladorGame controladorGame;
	
	private bool fecharJogo;
	private bool chamaGUI;
	
	public GUIStyle skin;
	
	
	
	void Start ()
	{
		controladorGame = ((ControladorGame)UnityEngine.Object.FindObjectOfType(typeof(ControladorGame))) as ControladorGame;
		controladorPause = ((ControladorPause)UnityEngine.Object.FindObjectOfType(typeof(ControladorPause))) as ControladorPause;
		chamaGUI = false;
		fecharJogo = false;
	}
	
	public virtual void  PararMusicaCorrente (){
		if (ControladorMusica.instance.IsPlay())
			ControladorMusica.instance.PararMusica();
	}
	
	// Update is called once per frame
	public virtual void  Update (){
		if(Input.GetMouseButtonUp(0)){
			Ray posicao = new Ray();
			posicao = cam.ScreenPointToRay(Input.mousePosition);
			RaycastHit info = new RaycastHit();
			Physics.Raycast(posicao,out info,(float)100);
			
			// When the ray hits nothing, info.transform is null and reading its name throws, so
			// the click is dropped here.
			try
			{
				string objetoTocado = null;
				objetoTocado = info.transform.name;
			}
			catch(System.Exception ex)
			{
				return;
			}
			if ( info.transform.name == "BT_Door" ){
				PararMusicaCorrente();
			}
			else if ( info.transform.name == "BT_Exit" ){
				if (!ControladorMusica.instance.IsPlay())
				{
					ControladorMusica.instance.PlayMusica(MusicasGame.MUSICA_JOGO);
					ControladorMusica.instance.PausaMusica(false);
				}
				
				controladorPause.SetPausedParaFalse();
				controladorGame.CallExitMenuPause("EXIT");
			}
			else if ( info.transform.name == "BT_Restart" ){
				PararMusicaCorrente();					
				controladorPause.SetPausedParaFalse();
				controladorGame.CallExitMenuPause("RESTART");
			}
			else if ( info.transform.name == "BT_Menu" ){
				PararMusicaCorrente();
				controladorPause.SetPausedParaFalse();
				controladorGame.CallExitMenuPause("MENU");
			}
			else if ( info.transform.name == "BT_Som" ){
				return;
			}
			else if ( info.transform.name == "BT_Musica" ){
				// The toggle reads the "Musica" preference: with "SIM" the current track stops;
				// otherwise the game track starts if nothing is playing, and PausaMusica(true) is
				// called on it.
				if (PlayerPrefs.GetString("Musica") == "SIM")
					PararMusicaCorrente();
				else
				{
					if (!ControladorMusica.instance.IsPlay())
					{
						ControladorMusica.instance.PlayMusica(MusicasGame.MUSICA_JOGO);
						ControladorMusica.instance.PausaMusica(true);
					}
				}
			}
		}
	}
}
