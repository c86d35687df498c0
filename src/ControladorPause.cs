/*
 * Draws a pause/play toggle in the top-left corner while the game is INGAME. Pausing sets
 * Time.timeScale to 0, pauses the shared music and calls CallPause. isPaused picks the image the
 * button shows, and SetPausedParaFalse clears it and restores time without touching the music.
 */
using UnityEngine;


[System.Serializable]
public class ControladorPause : MonoBehaviour
{
    public Texture2D imagemPause;
    public Texture2D imagemPlay;
    public float sizeButton;
    
    private bool isPaused;
    
    private ControladorGame controladorGame;

    void  Start (){

        controladorGame = FindObjectOfType(typeof(ControladorGame)) as ControladorGame;
    }
    void  Update (){


    }

    void  OnGUI (){

        if (controladorGame.GetCurrentState () == GameStates.INGAME) 
        {
            if (isPaused==false) 
            {
                // A square button sizeButton pixels on each side; GUIStyle.none draws only the
                // texture.
                if (GUI.Button( new Rect(0.0f, 0.0f, sizeButton, sizeButton), imagemPause, GUIStyle.none))
                {
                    isPaused = true;
                    Time.timeScale = 0.0f;
                    ControladorMusica.instance.PausaMusica(true);
                    // Only the pausing side calls into ControladorGame; resuming makes no matching
                    // call.
                    controladorGame.CallPause();
                }
            } 
            else
            {
                if (GUI.Button( new Rect(0.0f, 0.0f, sizeButton, sizeButton), imagemPlay, GUIStyle.none)) 
                {
                    
                    isPaused = false;
                    // Resuming restores time and the music paused above.
                    Time.timeScale = 1.0f;
                    ControladorMusica.instance.PausaMusica(false);
                }

            }
        }
    }

    public bool IsPaused(  )
    {
        return isPaused;
    }

public void SetPausedParaFalse(  )
{
    isPaused = false;
    Time.timeScale = 1.0f;
}

}
