/*
 * Moves a projectile along x at a speed tied to the game's speed percentage, removes it about a
 * second later, and applies damage on trigger contact. Damage depends on tipoDisparo and on the
 * "Forca" preference level, looked up through VerificaValorDanoDisparo and the four ValorDanoArma
 * methods. Hitting an enemy subtracts that damage through SubSangueInimigo. Touching the ground
 * removes the projectile. Hitting enemy ammunition plays the ammo-versus-ammo sound and takes both
 * out.
 */
using UnityEngine;


[System.Serializable]
public class Disparo : MonoBehaviour
{
    public TiposDisparo tipoDisparo;
    public float velocidadeDisparo;
    public float tempoAltoDestruicaoDisparo;


    /// <summary>
    /// Speed in units per second along x, kept from the highest percentage seen so far.
    /// </summary>
    private float speedAux;
    
    private float percentualAtual;

    private float percentualAnterior;

    private ControladorGame controladorGame;
    
    void  Start (){

        controladorGame = FindObjectOfType(typeof(ControladorGame)) as ControladorGame;
    }

    void  Update (){
        
        percentualAtual = controladorGame.GetPercentualVelocidade();
        
        // The speed follows the percentage only when it holds or rises. With velocidadeDisparo 5
        // and 40%, speed is 0.4 + 5 = 5.4; if the percentage then falls to 30, the shot keeps 5.4.
        if (percentualAtual < percentualAnterior) 
        {   
        } 
        else
        {
            speedAux = (percentualAtual / 100.0f) + velocidadeDisparo;
            percentualAnterior = percentualAtual;

        }
        
        
        // Scaling by Time.deltaTime makes speedAux a per-second rate; with timeScale 0 the shot
        // stands still.
        transform.position = transform.position + new Vector3(speedAux,0.0f,0.0f)*Time.deltaTime;
        
        // Schedules removal one second after the call, so an unhit shot lives about a second.
        Destroy(gameObject, 1);
    }
    
    /// <summary>
    /// A type matched by no branch gives 0 damage.
    /// </summary>
    public int VerificaValorDanoDisparo( TiposDisparo  valor  )
    {
        int danoDoDisparo = 0;
        
        var tipoSelecionado = valor;
        
        if (tipoSelecionado==TiposDisparo.ESTRELINHA) 
        {
            danoDoDisparo = ValorDanoArma_1();
        } 
            else  if (tipoSelecionado==TiposDisparo.MISSIL) 
        {
            danoDoDisparo = ValorDanoArma_2();

        } 
        else  if (tipoSelecionado==TiposDisparo.TORPEDO) 
        {
            danoDoDisparo = ValorDanoArma_3();
        } 
        else  if (tipoSelecionado==TiposDisparo.ESTRELAO) 
        {

            danoDoDisparo = ValorDanoArma_4();
        } 
        return danoDoDisparo;
    }

    /// <summary>
    /// Forca levels 0 to 3 give 3, 4, 8 and 10; any other level gives 0. A missing key reads as 0,
    /// so the base value applies.
    /// </summary>
    public int ValorDanoArma_1(){
        
        int valor;
        
        valor = 0;
        if (PlayerPrefs.GetInt("Forca") == 0) 
        {
            valor = 3;
        } 
        else if (PlayerPrefs.GetInt("Forca") == 1)
        {
            valor = 4;
        }
        else if (PlayerPrefs.GetInt("Forca") == 2) 
        {
            valor = 8;
        } 
        else if (PlayerPrefs.GetInt("Forca") == 3)
        {
            valor = 10;
        }

        return valor;
    }
    
    /// <summary>
    /// Same lookup as weapon 1, with 12, 15, 20 and 25.
    /// </summary>
    public int ValorDanoArma_2(){
        int valor;
        valor = 0;
        if (PlayerPrefs.GetInt("Forca") == 0) 
        {
            valor = 12;
        } 
        else if (PlayerPrefs.GetInt("Forca") == 1)
        {
            valor = 15;
        }
        else if (PlayerPrefs.GetInt("Forca") == 2) 
        {
            valor = 20;
        } 
        else if (PlayerPrefs.GetInt("Forca") == 3)
        {
            valor = 25;
        } 

        return valor;
    }
    
    /// <summary>
    /// Same lookup, with 30, 35, 40 and 50.
    /// </summary>
    public int ValorDanoArma_3(){
        int valor;
        valor = 0;
        if (PlayerPrefs.GetInt("Forca") == 0) 
        {
            valor = 30;
        } 
            else if (PlayerPrefs.GetInt("Forca") == 1)
        {
            valor = 35;
        }
        else if (PlayerPrefs.GetInt("Forca") == 2) 
        {
            valor = 40;
        } 
            else if (PlayerPrefs.GetInt("Forca") == 3)
        {
            valor = 50;
        } 


        return valor;
    }
    
    
    /// <summary>
    /// Same lookup, with 65, 75, 85 and 100.
    /// </summary>
    public int ValorDanoArma_4(){
        int valor;
        valor = 0;
        if (PlayerPrefs.GetInt("Forca") == 0) 
        {
            valor = 65;
        } 
        else if (PlayerPrefs.GetInt("Forca") == 1)
        {
            valor = 75;
        }
        else if (PlayerPrefs.GetInt("Forca") == 2) 
        {
            valor = 85;
        } 
            else if (PlayerPrefs.GetInt("Forca") == 3)
        {
            valor = 100;
        } 
        
        return valor;
    }
    
    public void  OnTriggerEnter2D ( Collider2D coll  ){
        
        if (coll == null) 
            return;

        // If reading activeSelf throws, the projectile removes itself and handles the contact no
        // further.
        try 
        {
            if (coll.gameObject.activeSelf) 
            {

            }
        }catch (System.Exception)
        {
            Destroy (gameObject);
            
            return;
        }
        
        
        if (coll.CompareTag("INIMIGOS_TAG")) 
        {

            int danoDoDisparo;
        
            danoDoDisparo = 0;

            // Damage is computed at impact, so a Forca change also applies to shots already in
            // flight.
            danoDoDisparo = VerificaValorDanoDisparo (tipoDisparo);

            ((Obstaculos)coll.gameObject.GetComponent(typeof(Obstaculos))).SubSangueInimigo(danoDoDisparo);
            
            Destroy (gameObject);
            
            
        } 
        else if (coll.CompareTag("CHAO_TAG"))
        {
            Destroy (gameObject);
            
        }
            else if (coll.CompareTag("MUNICAOINIMIGO_TAG"))
        {
            
            ControladorSom.instance.PlaySound (SonsGame.MUNICAOXMUNICAO);
            Destroy (gameObject);
        
            // The enemy ammunition is only deactivated, not destroyed, while this projectile is
            // destroyed.
            coll.gameObject.SetActive(false);
            
        
        }

    }

}
