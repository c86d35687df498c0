/*
 * Plays sound effects through the AudioSource of one shared instance, chosen by a SonsGame value,
 * and only when the "Som" preference reads "SIM". Start stores the instance found in the scene in
 * the static field, and other scripts call ControladorSom.instance.PlaySound. Most effects use
 * PlayOneShot, so they can overlap. The enemy-hit, weapon and purchase sounds instead replace the
 * source's clip and restart it, so each one cuts off the previous clip-based sound.
 */
using UnityEngine;

[System.Serializable]
public class ControladorSom : MonoBehaviour
{
    
    // SONS
   public AudioClip somMortePersonagem;
   public AudioClip somMorteInimigos;
   public AudioClip somAtingidoPersonagem;
   public AudioClip somAtingidoInimigo;
   public AudioClip somChamadaMenu;
   public AudioClip somChamadaGameOver;
   public AudioClip somDeslocamentoVerticalPersonagem;
   public AudioClip somChamadaPausa;
   public AudioClip somDisparoArma_1;
   public AudioClip somDisparoArma_2;
   public AudioClip somDisparoArma_3;
   public AudioClip somDisparoArma_4;
   public AudioClip somMunicaoContraMunicao;
   public AudioClip somCompraMercado;
    //---------------------------------------------------------------
    
    [System.NonSerialized]
    public static ControladorSom instance;

    void  Start (){
        
        // FindObjectOfType returns one matching object, so every copy of this component shares the
        // same instance.
        instance = FindObjectOfType(typeof(ControladorSom)) as ControladorSom;
        
    }
    public void PlaySound(SonsGame currentSound)
    {

        // Checked before the lookup, so no branch runs while sound is off.
        if (!VerificarON_OFF_Som()) return;

        var somSelecionado = currentSound;
        
        if (somSelecionado==SonsGame.DIE_PLAYER) 
        {
            // PlayOneShot leaves the source's clip untouched and lets this play over any other
            // sound.
            instance.audio.PlayOneShot(instance.somMortePersonagem);
        } 
        else if (somSelecionado==SonsGame.DIE_INIMIGOS) 
        {
            instance.audio.PlayOneShot(instance.somMorteInimigos);
        } 
        else if (somSelecionado==SonsGame.ATINGIDO_PLAYER) 
        {
            instance.audio.PlayOneShot(instance.somAtingidoPersonagem);
        } 
        else if (somSelecionado==SonsGame.ATINGIDO_INIMIGO) 
        {
            instance.audio.clip = instance.somAtingidoInimigo;
            audio.volume = 0.2f;
            instance.audio.Play();
        } 
        else if (somSelecionado==SonsGame.MENU) 
        {
            instance.audio.PlayOneShot(instance.somChamadaMenu);
        } 
        else if (somSelecionado==SonsGame.GAMEOVER) 
        {
            instance.audio.PlayOneShot(instance.somChamadaGameOver);
        } 
        else if (somSelecionado==SonsGame.VERTICAL_PLAYER) 
        {
            instance.audio.PlayOneShot(instance.somDeslocamentoVerticalPersonagem);
        } 
        else if (somSelecionado==SonsGame.PAUSA) 
        {
            instance.audio.PlayOneShot(instance.somChamadaPausa);
        }
        else if (somSelecionado==SonsGame.ARMA_1)
        {
            // Weapon volumes rise from 0.2 for weapons 1 and 2 to 0.6 for weapon 3 and 0.8 for
            // weapon 4.
            instance.audio.clip = instance.somDisparoArma_1;
            audio.volume = 0.2f;
            instance.audio.Play();
        }
        else if (somSelecionado==SonsGame.ARMA_2)
        {
            instance.audio.clip = instance.somDisparoArma_2;
            audio.volume = 0.2f;
            instance.audio.Play();
        }
        else if (somSelecionado==SonsGame.ARMA_3)
        {
            instance.audio.clip = instance.somDisparoArma_3;
            audio.volume = 0.6f;
            instance.audio.Play();
        }
        else if (somSelecionado==SonsGame.ARMA_4)
        {
            instance.audio.clip = instance.somDisparoArma_4;
            audio.volume = 0.8f;
            instance.audio.Play();
        }
        else if (somSelecionado==SonsGame.MUNICAOXMUNICAO)
        {
            instance.audio.PlayOneShot(instance.somMunicaoContraMunicao);
        }
        else if (somSelecionado==SonsGame.COMPRA_MERCADO)
        {
            // The purchase sound plays at full volume through the same clip slot, so it interrupts
            // a weapon or hit sound.
            instance.audio.clip = instance.somCompraMercado;
            audio.volume = 1;
            instance.audio.Play();
        }
    }

    /// <summary>
    /// Shortcut for the player death sound, subject to the same on/off check.
    /// </summary>
    public void PlaySoundDie(  )
    {
        PlaySound(SonsGame.DIE_PLAYER);
    }
    
    public bool VerificarON_OFF_Som () {
        // Sound counts as on only when "Som" holds exactly "SIM"; any other value, including a
        // missing key, turns it off.
        if (PlayerPrefs.GetString("Som").Equals("SIM")) {
            return true;
        }

        return false;
    }
}
