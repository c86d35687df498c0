/*
 * Spawns enemies at random intervals and heights, taking prefabs from one of four phase arrays
 * chosen by the current score. The score is compared with arrIntervaloChamaOutro[0], [1] and [2]
 * in that order, so that array needs at least three entries; a score above the third uses phase
 * four. Once the elapsed time passes a randomly drawn threshold, VerificaQualListaPrefabsChamar
 * rebuilds listaTubes and Spawn activates one instance. AddListaTubesInativos and the two Destruir
 * methods let other code hand back or clear instances.
 */
using UnityEngine;
using System.Collections.Generic;


[System.Serializable]
public class ControladorSpawnsInimigos : MonoBehaviour
{

    public float maxHeight;
    public float minHeight;

    public float rateSpawnMin1;
    public float rateSpawnMax1;

    public float rateSpawnMin2;
    public float rateSpawnMax2;

    public float rateSpawnMin3;
    public float rateSpawnMax3;

    public float rateSpawnMin4;
    public float rateSpawnMax4;

    /// <summary>
    /// Seconds since the last spawn. Start seeds it with a phase one draw, e.g. range 2 to 4 and a
    /// seed of 3: a frame drawing 3.5 waits, but one drawing 2.5 spawns, so the first enemy can
    /// come almost at once.
    /// </summary>
    private float currentRateSpawn;
    /// <summary>
    /// Number of instances created on each spawn, of which Spawn activates only the first inactive
    /// one.
    /// </summary>
    public int maxSpawnTubes;
    
    
    // para inimigos
    public List<GameObject> listaTubes;
    /// <summary>
    /// Instances handed back through AddListaTubesInativos, held until they are destroyed in pairs
    /// or by DestruirListaTubesInativos.
    /// </summary>
    public List<GameObject> listaTubesInativos;
    
    // VETORES DE RANDOMICO DE PREFABS CADA FASE
    public GameObject[] inimigosPrefabs_fase_1;
    public GameObject[] inimigosPrefabs_fase_2;
    public GameObject[] inimigosPrefabs_fase_3;
    public GameObject[] inimigosPrefabs_fase_4;

    // VETORES DE INTERVALO DE CHAMADA DE CADA PRFEAB RANDOMICO DE FASE
    public int[] arrIntervaloChamaOutro;
    
    
    private ControladorGame controladorGame;

    void  Start (){
        
        controladorGame = FindObjectOfType(typeof(ControladorGame)) as ControladorGame;

        float aux;
        
        
        aux = Random.Range(rateSpawnMin1,rateSpawnMax1);
        
        currentRateSpawn = aux;
        
    }

    void  Update (){

        if (controladorGame.GetCurrentState () != GameStates.INGAME) 
        {
            return;
        }

        currentRateSpawn = currentRateSpawn + Time.deltaTime;

        float random;
        random = 0;

        // Phase ranges by score: up to [0] uses range 1, up to [1] range 2, up to [2] range 3,
        // above that range 4. For example, thresholds 100, 300 and 600 with a score of 450 give
        // range 3.
        if (controladorGame.GetScore () <= arrIntervaloChamaOutro [0])     
            random = Random.Range(rateSpawnMin1,rateSpawnMax1);
        else if (controladorGame.GetScore () <= arrIntervaloChamaOutro [1]) {
            random = Random.Range(rateSpawnMin2,rateSpawnMax2);
        } else if (controladorGame.GetScore () <= arrIntervaloChamaOutro [2]) {
            random = Random.Range(rateSpawnMin3,rateSpawnMax3);
        } else {
            random = Random.Range(rateSpawnMin4,rateSpawnMax4);
        }
        
        // The threshold is redrawn every frame, so the wait is not one fixed draw: with range 2 to
        // 4 and the counter at 2.5, any frame drawing below 2.5 spawns, which pulls waits toward
        // the low end.
        if (currentRateSpawn <= random) 
        {
            return;
        }
        // Reset before spawning so the next interval counts from this frame.
        currentRateSpawn = 0;
        
        // VerificaQualListaPrefabsChamar always returns true, so Spawn runs on every trigger.
        if (VerificaQualListaPrefabsChamar()==true) 
        {
            Spawn ();
        }
    }
    
    
    // METODO PARA PEGAR OS TUBOS INATIVOS
    public void AddListaTubesInativos( GameObject obj  )
    {
        // Between calls the list holds at most one entry, since every second addition destroys
        // both.
        listaTubesInativos.Add(obj);
        
        // DESTRUINDO OS TUBOS INATIVOS
        if (listaTubesInativos.Count % 2 == 0) 
        {

            // On every even count both entries are destroyed, the second first.
            for (int i = 1; i >= 0; i--)
            {
                Destroy(listaTubesInativos[i]);
                listaTubesInativos.RemoveAt(i);
            }
        }
    }

    /// <summary>
    /// Destroys every handed-back instance, then every active object tagged INIMIGOS_TAG.
    /// </summary>
    public void DestruirListaTubesInativos(  )
    {
        for (int i = 0; i < listaTubesInativos.Count; i++) 
        {
            Destroy(listaTubesInativos[i]);
            
        }
        
        listaTubesInativos.Clear();

        DestruirListaTubesAtivos();
        
    }
    

    // DESTRUIR OS TUBOS ATIVOS
    public void  DestruirListaTubesAtivos (){
        
        GameObject[] tubos = null;


        // FindGameObjectsWithTag returns only active objects, so inactive instances still in
        // listaTubes are not reached here.
        tubos = GameObject.FindGameObjectsWithTag("INIMIGOS_TAG");


        for (int i = 0; i  < tubos.Length; i++) 
        {

                Destroy(tubos[i]);
        }

    }

    /// <summary>
    /// Creates maxSpawnTubes inactive instances from the current phase's array, each picked at
    /// random. With a three-prefab array, Random.Range(0,3) yields 0, 1 or 2, because the integer
    /// upper bound is exclusive.
    /// </summary>
    public bool VerificaQualListaPrefabsChamar(){
        int i = 0;
        GameObject tubo = null;
        int valRand;
        valRand = 0;
        bool flag = true;

        // The instances of the last spawn that were never shown are destroyed before the pool is
        // rebuilt; one destroyed through the inactive list is null here.
        for (; i < listaTubes.Count; i++)
            if (listaTubes[i] != null && !listaTubes[i].activeSelf)
                Destroy(listaTubes[i]);
        
        // VERIFICAMOS NA FASE 1
        if (controladorGame.GetScore () <= arrIntervaloChamaOutro [0]) 
        {

            // The pool is rebuilt on every spawn.
            listaTubes.Clear();
            i = 0;
            for(; i < maxSpawnTubes ;i++)
            {
                // ESCOLHEMOS ALEATORIAMENTE
                valRand = Random.Range(0,inimigosPrefabs_fase_1.Length);

                tubo = Instantiate(inimigosPrefabs_fase_1[valRand]) as GameObject;
                listaTubes.Add(tubo);
                // Deactivated at once so it stays hidden and Spawn can find it as inactive.
                tubo.SetActive(false);

            }
        } 
        // VERIFICAMOS NA FASE 2
        else if (controladorGame.GetScore () <= arrIntervaloChamaOutro [1]) 
        {
            
            listaTubes.Clear();
            i = 0;         
            for(; i < maxSpawnTubes ;i++)
            {
                // ESCOLHEMOS ALEATORIAMENTE
                valRand = Random.Range(0,inimigosPrefabs_fase_2.Length);
                
                tubo = Instantiate(inimigosPrefabs_fase_2[valRand]) as GameObject;
                
                listaTubes.Add(tubo);
                tubo.SetActive(false);

            }


        } // VERIFICAMOS FASE 3
        else if (controladorGame.GetScore () <= arrIntervaloChamaOutro [2]) 
        {
            
            listaTubes.Clear();
            i = 0;         
            for(; i < maxSpawnTubes ;i++)
            {
                // ESCOLHEMOS ALEATORIAMENTE
                valRand = Random.Range(0,inimigosPrefabs_fase_3.Length);
                
                tubo = Instantiate(inimigosPrefabs_fase_3[valRand]) as GameObject;
                
                listaTubes.Add(tubo);
                tubo.SetActive(false);


            }

        }
        else
        {
            
            listaTubes.Clear();
            i = 0;         
            for(; i < maxSpawnTubes ;i++)
            {
                // ESCOLHEMOS ALEATORIAMENTE
                valRand = Random.Range(0,inimigosPrefabs_fase_4.Length);
                
                tubo = Instantiate(inimigosPrefabs_fase_4[valRand]) as GameObject;
                
                listaTubes.Add(tubo);
                tubo.SetActive(false);


            }
            
        }

        return flag;
    }
    
    
    /// <summary>
    /// Takes the first inactive instance, places it at a random height at this object's x and z,
    /// activates it, and calls ResetarSangueInimigo on its Obstaculos component.
    /// </summary>
    public void  Spawn (){
        float valRandom;
        
        valRandom = 0.0f;
        // entre a altura minima e a altura maxima
        valRandom = Random.Range(minHeight,maxHeight);
        
        GameObject obj = null;
        obj = null;

        // If reading listaTubes throws, for example when it has fewer than maxSpawnTubes entries,
        // the catch leaves obj null and nothing spawns.
        try {


            for (int i = 0; i  < maxSpawnTubes; i++) 
            {
                if (!listaTubes[i].activeSelf) 
                {
                    obj = listaTubes[i];

                    break;
                }
            }
        } catch (System.Exception) {
            // TRATANDO EXCEÇÃO NÃO TRATADA
        }
        if(obj != null)
        {
            obj.transform.position = new Vector3(transform.position.x, valRandom, transform.position.z);
            // The Obstaculos cast below expects every phase prefab to carry that component.
            obj.SetActive(true);
            
            ((Obstaculos)obj.GetComponent(typeof(Obstaculos))).ResetarSangueInimigo();
            
            
        }
    }

    public void LimparListaTubesInativos(  )
    {
    }
}
