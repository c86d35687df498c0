/*
 * Plays background music through the AudioSource of one shared instance, choosing among five clips
 * by a MusicasGame value and following the "Musica" player preference. Start stores the instance
 * found in the scene in the static field. Other scripts, such as the pause controller, call
 * through ControladorMusica.instance, and every method here works on that object's audio rather
 * than on its own. Playback is started only when the preference reads "SIM" and the source is
 * idle. The phase two clip is the exception: it stops the source first.
 */
using UnityEngine;


[System.Serializable]
public class ControladorMusica : MonoBehaviour
{
    public AudioClip musicaJogo;
    public AudioClip musicaAbertura;
    public AudioClip musicaMercado;
    public AudioClip musicaConfirmacaoSaida;
    public AudioClip musicaJogo_Fase_2;

    [System.NonSerialized]
    public static ControladorMusica instance;

    void  Start (){

        // FindObjectOfType returns one matching object, so with several ControladorMusica in the
        // scene, every copy points at the same one.
        instance = FindObjectOfType(typeof(ControladorMusica)) as ControladorMusica;
    }
    

    /// <summary>
    /// Assigns the clip for currentMusica even when music is off, then starts it only if music is
    /// on and the source is idle; a value matched by no branch changes nothing.
    /// </summary>
    public void PlayMusica( MusicasGame currentMusica  )
    {
        var musicaSelecionada = currentMusica;
        
        
        
        
        if (musicaSelecionada==MusicasGame.MUSICA_JOGO) 
        {
            
            instance.audio.clip = instance.musicaJogo;
            if (VerificaSeEsta_ON_OFF()==true)
            {
                
                if (instance.audio.isPlaying==false) 
                {
                    // Game music is started at 0.8 volume; the volume is left as it is when the
                    // source was already playing.
                    instance.audio.volume = 0.8f;
                    instance.audio.Play();
                }
            }
            
            
            

        } 
        else if (musicaSelecionada==MusicasGame.MUSICA_ABERTURA)
        {
            
            instance.audio.clip = instance.musicaAbertura;
            
            if (VerificaSeEsta_ON_OFF()==true)
            {
                
                
                if (instance.audio.isPlaying==false) 
                {
                    // The opening clip, like the exit-confirmation clip, starts at whatever volume
                    // was last set, e.g. 0.3 after the phase two music.
                    instance.audio.Play();
                }
            }
            

        }
        else if (musicaSelecionada==MusicasGame.MUSICA_MERCADO)
        {
            
            instance.audio.clip = instance.musicaMercado;
            if (VerificaSeEsta_ON_OFF()==true)
            {
                if (instance.audio.isPlaying==false) 
                {

                    // Market music always starts at full volume.
                    instance.audio.volume = 1;
                    instance.audio.Play();
                }
            }
            
            
            

        } 
        else if (musicaSelecionada==MusicasGame.MUSICA_CONFIRMACAO_SAIDA)
        {
            
            instance.audio.clip = instance.musicaConfirmacaoSaida;

            if (VerificaSeEsta_ON_OFF()==true)
            {
                if (instance.audio.isPlaying==false) 
                {
                    instance.audio.Play();
                }
            }
            
            
            

        }
        else if (musicaSelecionada==MusicasGame.MUSICA_JOGO_FASE_2)
        {
            
            instance.audio.clip = instance.musicaJogo_Fase_2;
            
            // PARANDO A MUSICA ANTERIOR | REFERENTE A FASE_1
            instance.audio.Stop();
            
            // INICIANDO A MUSICA REFERENTE A FASE_2
            if (VerificaSeEsta_ON_OFF()==true)
            {
                // Played at 0.3 with no isPlaying check, because the Stop above leaves the source
                // idle.
                instance.audio.volume = 0.3f;
                instance.audio.Play();
            }
            


        }
    }

    /// <summary>
    /// With status true, a playing source is paused; with false, an idle source is started again.
    /// Both do nothing while music is off.
    /// </summary>
    public void PausaMusica( bool status  )
    {
        if (status==true) 
        {
            
            if (VerificaSeEsta_ON_OFF()==true)
            {
                if (instance.audio.isPlaying==true) 
                {
                    instance.audio.Pause();
                }
            }
            
            
        } 
        else
        {
            
            if (VerificaSeEsta_ON_OFF()==true)
            {
                // TOCAR A MÚSICA
                if (instance.audio.isPlaying==false) 
                {
                    instance.audio.Play();
                }
            }
            

        }
    }

    public void PararMusica(  )
    {
        // PARAR A MÚSICA
        instance.audio.Stop();    

    }

    public bool IsPlay(  )
    {
        // A paused source reports isPlaying as false, so this returns false after
        // PausaMusica(true).
        if (instance.audio.isPlaying==true) 
        {
            return true;
        } 
        else
        {
            return false;
        }
        
    }

    public bool VerificaSeEsta_ON_OFF(  )
    {
        // Music counts as on only when "Musica" holds exactly "SIM"; any other text, including a
        // missing key, turns it off.
        if (PlayerPrefs.GetString("Musica")==("SIM")) 
        {
            return true;
        } 
        else
        {
            return false;
        }
    }
}
