/*
 * Credits a round's score to the saved "Money" total, keeps "Score" as the best round, and shows
 * the content and title objects; SetScoreSaidaGameParaMercado credits Money alone. ShowFade turns
 * on both fade objects and sets the Animator's "CallFade" flag, which HideGameOver clears before
 * hiding everything.
 */
using UnityEngine;
[System.Serializable]
public class ControladorGameOverNew : MonoBehaviour
{
	public GameObject content;
	public GameObject titulo;
	public GameObject fadeObject;
	public GameObject fadeEmaciado;
	
	private float currentTimeGameOver;
	
	
	void Start ()
	{
		HideGameOver();
	}
	
	// Update is called once per frame
	void  Update (){}
	
	public virtual void  SetGameOver ( int scoreInGame  ){
		int newScore = 0;
		newScore = (int)(((int)PlayerPrefs.GetInt("Money")) + scoreInGame);
		PlayerPrefs.SetInt("Money",newScore);
		// Score only rises: a round equal to the stored best leaves it alone. Example: best 120
		// and round 90 keep 120.
		if(scoreInGame > ((int)PlayerPrefs.GetInt("Score")))
			PlayerPrefs.SetInt("Score",scoreInGame);
		content.SetActive(true);
		titulo.SetActive(true);
	}
	
	public virtual void  SetScoreSaidaGameParaMercado ( int score  ){
		int newScore = 0;
		newScore = (int)(((int)PlayerPrefs.GetInt("Money")) + score);
		PlayerPrefs.SetInt("Money",newScore);
	}
	
	public virtual void  HideGameOver (){
		content.SetActive(false);
		titulo.SetActive(false);
		
		if (fadeObject.activeSelf)
			((Animator)fadeObject.GetComponent(typeof(Animator))).SetBool("CallFade",false);
			
		fadeObject.SetActive(false);
		fadeEmaciado.SetActive(false);
	}
	
	public virtual void  ShowFade (){
		fadeObject.SetActive(true);
		fadeEmaciado.SetActive(true);
		((Animator)fadeObject.GetComponent(typeof(Animator))).SetBool("CallFade",true);
	}
}
