/*
 * Spawns one recycled obstacle at a time, at a random height between minHeight and maxHeight and
 * at this object's x and z. Inicializacao fills listaTubes with maxSpawnTubes inactive copies of
 * tubosPrefab. Update counts time while the game is INGAME, and Spawn activates the first inactive
 * copy. A new obstacle appears only when no copy in the list is active.
 */
using UnityEngine;
using System.Collections.Generic;


[System.Serializable]
public class ControladorSpawns : MonoBehaviour
{

    public float maxHeight;
    public float minHeight;
    public float rateSpawn;
    private float currentRateSpawn;
    public GameObject tubosPrefab;
    public int maxSpawnTubes;
    public List<GameObject> listaTubes;
    private ControladorGame controladorGame;
    private bool status;

    void  Start (){
        controladorGame = FindObjectOfType(typeof(ControladorGame)) as ControladorGame;
        Inicializacao ();


    }

    public void  Inicializacao (  ){
        int i = 0;         
        for(; i < maxSpawnTubes ;i++)
        {
            GameObject tubo = null;        
            tubo = GameObject.Instantiate(tubosPrefab) as GameObject;
            
            listaTubes.Add(tubo);
            tubo.SetActive(false);
        }

        // Starting at rateSpawn means the first INGAME frame already passes the check, so the
        // first obstacle appears almost at once.
        currentRateSpawn = rateSpawn;
    }

    void  Update (){

        if (controladorGame.GetCurrentState () != GameStates.INGAME) 
        {
            return;
        }

        
        currentRateSpawn = currentRateSpawn + Time.deltaTime;
        if (currentRateSpawn <= rateSpawn) 
        {
            return;
        }
        currentRateSpawn = 0;
        
        int indice;
        
        indice = 0;
        indice = listaTubes.Count;
        
        for (int i = 0; i  < indice; i++) 
        {
            
            if (listaTubes[i].activeSelf) 
            {
                // While an obstacle is still active, the counter is held at rateSpawn, so the
                // first frame with none active spawns right away instead of waiting a full
                // interval.
                currentRateSpawn = rateSpawn;
                return;
            }
        }

        Spawn ();
    }

    public void  Spawn (){
        float valRandom;
        
        valRandom = 0.0f;
        // entre a altura minima e a altura maxima
        valRandom = Random.Range(minHeight,maxHeight);
        
        GameObject obj = null;
        
        obj = null;
        
        // If no copy is inactive, obj stays null and nothing spawns.
        for (int i = 0; i  < maxSpawnTubes; i++) 
        {
            if (!listaTubes[i].activeSelf) 
            {
                obj = listaTubes[i];
                break;
            }
        }

        if(obj != null)
        {
            // Random.Range with floats can return any value from minHeight to maxHeight.
            obj.transform.position = new Vector3(transform.position.x, valRandom, transform.position.z);
            obj.SetActive(true);
            
            
        }
    }
}
