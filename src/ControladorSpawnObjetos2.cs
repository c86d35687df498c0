using UnityEngine;
using System.Collections.Generic;


[System.Serializable]
public class ControladorSpawnObjetos2 : MonoBehaviour
{
      // ALTURA PARA SPAWN
    public float heightArvore;
    public float heightPneuSimples;
    public float heightPneuDuplo;



    public float rateSpawnMin1;
    public float rateSpawnMax1;

    public float rateSpawnMin2;
    public float rateSpawnMax2;

    public float rateSpawnMin3;
    public float rateSpawnMax3;

    public float rateSpawnMin4;
    public float rateSpawnMax4;

    private float currentRateSpawn;
    public int maxSpawnTubes;
    
    public List<GameObject> listaTubes;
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
        
        
        // The first spawn waits less than a full interval, because the counter starts partway up
        // at a random value in the phase-one range.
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

        // A new threshold is drawn every frame, so the real wait is random and the first draw to
        // fall below the counter wins; each phase of the prefab lists uses its own range.
        if (controladorGame.GetScore () <= arrIntervaloChamaOutro [0])     
            random = Random.Range(rateSpawnMin1,rateSpawnMax1);
        else if (controladorGame.GetScore () <= arrIntervaloChamaOutro [1])
            random = Random.Range(rateSpawnMin2,rateSpawnMax2);            
        else
            random = Random.Range(rateSpawnMin3,rateSpawnMax3);
        
        if (currentRateSpawn <= random) 
        {
            return;
        }
        currentRateSpawn = 0;
        
        // Each spawn rebuilds the pool with maxSpawnTubes new inactive objects, then activates
        // only one of them.
        if (VerificaQualListaPrefabsChamar()==true)
        {
            Spawn ();
        }
    }
    
    
    // METODO PARA PEGAR OS TUBOS INATIVOS
    public void AddListaTubesInativos( GameObject obj  )
    {
        listaTubesInativos.Add(obj);

        // DESTRUINDO OS TUBOS INATIVOS
        if (listaTubesInativos.Count % 2 == 0) 
        {

            for (int i = 1; i >= 0; i--)
            {
                Destroy(listaTubesInativos[i]);
                listaTubesInativos.RemoveAt(i);
            }
        }
    }

    /// <summary>
    /// Clears the inactive list and then destroys every object tagged INIMIGOS_TAG.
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
        
        
        tubos = GameObject.FindGameObjectsWithTag("INIMIGOS_TAG");
        
        
        for (int i = 0; i  < tubos.Length; i++) 
        {

            Destroy(tubos[i]);
        }

    }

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

            listaTubes.Clear();
            i = 0;         
            for(; i < maxSpawnTubes ;i++)
            {
                // ESCOLHEMOS ALEATORIAMENTE
                valRand = Random.Range(0,inimigosPrefabs_fase_1.Length);
                
                tubo = Instantiate(inimigosPrefabs_fase_1[valRand]) as GameObject;
                
                listaTubes.Add(tubo);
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

        } // VERIFICAMOS NA FASE 3
        else 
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

        return flag;
    }
    
    public void  Spawn (){
        
        GameObject obj = null;
        
        obj = null;
        // Errors raised while searching the pool, for example when maxSpawnTubes is larger than
        // the list, are swallowed, and obj stays null.
        try 
        {
            for (int i = 0; i  < maxSpawnTubes; i++) 
            {
                if (!listaTubes[i].activeSelf) 
                {
                    obj = listaTubes[i];

                    break;
                }
            }

        } catch (System.Exception) {
            // TRATANDO EXECEÇÃO NAO TRATADA
        }

        if(obj != null)
        {
            // VALORES DE ALTURA PARA TUBOS DE FASE 2
            if(obj.name.Equals("Fase-02-Arvore_Comp_0(Clone)"))
            {
                obj.transform.position = new Vector3(transform.position.x, heightArvore, transform.position.z);
            } 
            // ALTURA PARA PNEUS SIMPLES	
            else if(obj.name.Equals("Fase-02-1-Pneu_0(Clone)"))
            {
                obj.transform.position = new Vector3(transform.position.x, 4, transform.position.z);
            } 
            // ALTURAS PARA OS  OBJETOS DE FUNDO : PNEUS DUPLOS, ARVORES, GARRAFA, CRANIO
            else if(obj.name.Equals("Fase-02-2-Pneus_Comp_1(Clone)"))
            {
                
                obj.transform.position = new Vector3(transform.position.x, heightPneuDuplo, transform.position.z);
            }
            else if(obj.name.Equals("Arvore 2(Clone)"))
            {
                
                obj.transform.position = new Vector3(transform.position.x, heightPneuDuplo, transform.position.z);
            }
            else if(obj.name.Equals("Cranio(Clone)"))
            {
                
                obj.transform.position = new Vector3(transform.position.x, heightPneuDuplo, transform.position.z);
            }
            else if(obj.name.Equals("Garrafa(Clone)"))
            {
                
                obj.transform.position = new Vector3(transform.position.x, heightPneuDuplo, transform.position.z);
            }

            obj.SetActive(true);
            
        }

        
        
        
    }

    public void LimparListaTubesInativos(  )
    {
    }
}
