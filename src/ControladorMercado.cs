/*
 * Runs a shop screen where saved money buys weapons and strength levels; a third tab has no items.
 * Update reads clicks through a ray from this object's camera and switches tabs. It records a
 * selected item with its price and index, and on a buy click subtracts the price from "Money" and
 * writes the index to "Arma" or "Forca" in PlayerPrefs. FixedUpdate calls VerificaArmas and
 * VerificaForca, which repaint the open tab's four items from Money and the saved index and set
 * the flags that let a click select an item. It shows each buy button while its selection index is
 * above zero.
 */
using UnityEngine;
[System.Serializable]
public class ControladorMercado : MonoBehaviour
{
	/// <summary>
	/// Prices of the four weapons, indices 0 to 3 matching the objects Arma_1 to Arma_4;
	/// VerificaArmas reads all four, so the array needs at least four entries.
	/// </summary>
	public int[] valorArmas;
	
	/// <summary>
	/// One texture per item for each display state, indexed like valorArmas: affordable, too
	/// expensive, below the saved weapon (bought), and the saved weapon itself (in use).
	/// </summary>
	public Texture2D[] texturasArmasHabilitadas;
	public Texture2D[] texturasArmasDesabilitadas;
	public Texture2D[] texturasArmasJaCompradas;
	public Texture2D[] texturasArmaSendoUtilizada;
	
	/// <summary>
	/// Loaded from the saved "Arma" value in Start and set on purchase; the repainting reads
	/// PlayerPrefs directly, not this field.
	/// </summary>
	public int currentArma;
	
	public GameObject botaoComprarArma;
	
	public int[] valorForca;
	
	
	public Texture2D[] texturasForcaHabilitadas;
	public Texture2D[] texturasForcaDesabilitadas;
	public Texture2D[] texturasForcaJaCompradas;
	public Texture2D[] texturasForcaSendoUtilizada;
	
	public int currentForca;
	
	public GameObject botaoComprarForca;
	
	/// <summary>
	/// Tab button textures: one tab shows its Selecionada image, set in Start and on each tab
	/// change.
	/// </summary>
	public Texture2D imagemAbaArmasSelecionada;
	public Texture2D imagemAbaForcaSelecionada;
	public Texture2D imagemAbaBonusSelecionada;
	
	public Texture2D imagemAbaArmasNaoSelecionada;
	public Texture2D imagemAbaForcaNaoSelecionada;
	public Texture2D imagemAbaBonusNaoSelecionada;
	
	public GameObject botaoAbaArma;
	public GameObject botaoAbaForca;
	public GameObject botaoAbaBonus;
	
	/// <summary>
	/// Rewritten every FixedUpdate by VerificaArmas and VerificaForca; a click on an item whose
	/// flag is false returns without selecting it.
	/// </summary>
	public bool[] armasLiberadas;
	public bool[] forcaLiberadas;
	
	public GameObject[] listaArmas;
	
	private ControladorGame controladorGame;
	private ControladorPause controladorPause;
	
	/// <summary>
	/// Open tab; the Verifica methods repaint only the tab it names.
	/// </summary>
	private GameStatesAba currentStateAba = GameStatesAba.ARMAS;
	
	public GameObject abaArmas;
	public GameObject abaForca;
	public GameObject abaBonus;	
	
	/// <summary>
	/// Raised when a tab click changes currentStateAba, so the end of Update swaps the visible
	/// panel once and clears it.
	/// </summary>
	private bool mudouAba;
	
	
	/// <summary>
	/// Pending weapon selection; a purchase sets the index to -1.
	/// </summary>
	private GameObject selecionouArma;
	private int selecionouArmaNoValor;
	private int selecionouIndiceArma;
	
	/// <summary>
	/// Pending strength selection, kept apart from the weapon one, so switching tabs keeps both;
	/// Start sets the index to -1.
	/// </summary>
	private GameObject selecionouForca;
	private int selecionouForcaNoValor;
	private int selecionouIndiceForca;
	
	/// <summary>
	/// Rewritten every Update from PlayerPrefs as "$ " followed by Money.
	/// </summary>
	public TextMesh dinheiroAtual;
		
	void Start ()
	{
		// Update asks controladorGame for the game state on every click, so the scene must contain
		// one.
		controladorGame = ((ControladorGame)UnityEngine.Object.FindObjectOfType(typeof(ControladorGame))) as ControladorGame;
		controladorPause = ((ControladorPause)UnityEngine.Object.FindObjectOfType(typeof(ControladorPause))) as ControladorPause;
		
		abaArmas.SetActive(true);
		abaForca.SetActive(false);
		abaBonus.SetActive(false);
		
		// PlayerPrefs.GetInt returns 0 for a missing key, so a fresh save starts at weapon 0 and
		// strength 0.
		currentArma = PlayerPrefs.GetInt("Arma");
		currentForca = PlayerPrefs.GetInt("Forca");
		
		selecionouForca = null;
		selecionouForcaNoValor = 0;
		selecionouIndiceForca = -1;
		
		if (selecionouIndiceArma > 0)
			botaoComprarArma.SetActive(true);
		else
			botaoComprarArma.SetActive(false);
		
		if (selecionouIndiceForca > 0)
			botaoComprarForca.SetActive(true);
		else
			botaoComprarForca.SetActive(false);
			
		// iniciando a aba de ARMAS por padrão
		currentStateAba = GameStatesAba.ARMAS;
		// The highlighted weapons tab texture matches abaArmas being the only active panel.
		botaoAbaArma.renderer.material.mainTexture = imagemAbaArmasSelecionada;
		botaoAbaForca.renderer.material.mainTexture = imagemAbaForcaNaoSelecionada;
		botaoAbaBonus.renderer.material.mainTexture = imagemAbaBonusNaoSelecionada;
		
	}
	
	/// <summary>
	/// Runs the repaint before the button update, so the flags that Update checks on item clicks
	/// reflect the current Money and saved indices.
	/// </summary>
	public virtual void  FixedUpdate (){
		VerificaArmas();
		VerificaForca();
		
		if (selecionouIndiceArma > 0)
			botaoComprarArma.SetActive(true);
		else
			botaoComprarArma.SetActive(false);
		
		if (selecionouIndiceForca > 0)
			botaoComprarForca.SetActive(true);
		else
			botaoComprarForca.SetActive(false);
	}
	
	// Update is called once per frame
	public virtual void  Update (){
		// The ray is cast every frame but used only on a left-button release, reaching 100 units
		// from this object's camera.
		Ray posicao = new Ray();
		posicao = this.camera.ScreenPointToRay(Input.mousePosition);
		RaycastHit info = new RaycastHit();
		Physics.Raycast(posicao,out info,(float)100);
		dinheiroAtual.text = "$ " + PlayerPrefs.GetInt("Money").ToString();
		if( Input.GetMouseButtonUp(0) ){
			// With no hit, info.transform is null and reading its name throws, so the click is
			// ignored.
			try
			{
				string objetoTocado = null;
				objetoTocado = info.transform.name;
			}
			catch(System.Exception ex)
			{
				return;
			}
			
			// Clicks on the shop background end here, before any tab or purchase handling.
			if (info.transform.tag == "FUNDOMERCADO_TAG")
				return;
				
			// All shop input is ignored unless ControladorGame reports the MERCADO state.
			if (controladorGame.GetCurrentState() == GameStates.MERCADO)
			{
				// A tab click acts only when it changes the tab: it swaps the three button
				// textures and raises mudouAba; clicking the open tab does nothing.
				if ( info.transform.name == "BT_Armas" ){
					if (currentStateAba != GameStatesAba.ARMAS)
					{
						currentStateAba = GameStatesAba.ARMAS;
						botaoAbaArma.renderer.material.mainTexture = imagemAbaArmasSelecionada;
						botaoAbaForca.renderer.material.mainTexture = imagemAbaForcaNaoSelecionada;
						botaoAbaBonus.renderer.material.mainTexture = imagemAbaBonusNaoSelecionada;
						mudouAba = true;
					}
				}
				else if ( info.transform.name == "BT_Forca" ){
					if (currentStateAba != GameStatesAba.FORCA)
					{
						currentStateAba = GameStatesAba.FORCA;
						botaoAbaArma.renderer.material.mainTexture = imagemAbaArmasNaoSelecionada;
						botaoAbaForca.renderer.material.mainTexture = imagemAbaForcaSelecionada;
						botaoAbaBonus.renderer.material.mainTexture = imagemAbaBonusNaoSelecionada;
						mudouAba = true;
					}
				}
				else if ( info.transform.name == "BT_Bonus" ){
					if (currentStateAba != GameStatesAba.BONUS)
					{
						currentStateAba = GameStatesAba.BONUS;
						botaoAbaArma.renderer.material.mainTexture = imagemAbaArmasNaoSelecionada;
						botaoAbaForca.renderer.material.mainTexture = imagemAbaForcaNaoSelecionada;
						botaoAbaBonus.renderer.material.mainTexture = imagemAbaBonusSelecionada;
						mudouAba = true;
					}
				}
				
				// Only objects tagged ITENS_VENDA in the open tab match: an Arma_ click while the
				// strength tab is open selects nothing.
				if (info.transform.tag == "ITENS_VENDA")
				{
					if (currentStateAba == GameStatesAba.ARMAS)
					{
						// Each item name maps to a fixed index from 0 to 3; when the item's flag
						// is false the method returns and the earlier selection stays.
						if ( info.transform.name == "Arma_1" ){
							if (armasLiberadas[0])
							{
								// Price and index are captured at selection time. The buy button
								// uses these values and checks only Money again.
								selecionouArma = GameObject.Find(info.transform.name);
								selecionouArmaNoValor = valorArmas[0];
								selecionouIndiceArma = 0;
							}
							else
								return;
						}
						else if ( info.transform.name == "Arma_2" ){
							if (armasLiberadas[1])
							{
								selecionouArma = GameObject.Find(info.transform.name);
								selecionouArmaNoValor = valorArmas[1];
								selecionouIndiceArma = 1;
							}
							else
								return;
						}
						else if ( info.transform.name == "Arma_3" ){
							if (armasLiberadas[2])
							{
								selecionouArma = GameObject.Find(info.transform.name);
								selecionouArmaNoValor = valorArmas[2];
								selecionouIndiceArma = 2;
							}
							else
								return;
						}
						else if ( info.transform.name == "Arma_4" ){
							if (armasLiberadas[3])
							{
								selecionouArma = GameObject.Find(info.transform.name);
								selecionouArmaNoValor = valorArmas[3];
								selecionouIndiceArma = 3;
							}
							else
								return;
						}
					}
					else if (currentStateAba == GameStatesAba.FORCA)
					{
						// Same mapping for strength, writing only the strength selection fields.
						if ( info.transform.name == "Forca_1" ){
							if (forcaLiberadas[0])
							{
								selecionouForca = GameObject.Find(info.transform.name);
								selecionouForcaNoValor = valorForca[0];
								selecionouIndiceForca = 0;
							}
							else
								return;
						}
						else if ( info.transform.name == "Forca_2" ){
							if (forcaLiberadas[1])
							{
								selecionouForca = GameObject.Find(info.transform.name);
								selecionouForcaNoValor = valorForca[1];
								selecionouIndiceForca = 1;
							}
							else
								return;
						}
						else if ( info.transform.name == "Forca_3" ){
							if (forcaLiberadas[2])
							{
								selecionouForca = GameObject.Find(info.transform.name);
								selecionouForcaNoValor = valorForca[2];
								selecionouIndiceForca = 2;
							}
							else
								return;
						}
						else if ( info.transform.name == "Forca_4" ){
							if (forcaLiberadas[3])
							{
								selecionouForca = GameObject.Find(info.transform.name);
								selecionouForcaNoValor = valorForca[3];
								selecionouIndiceForca = 3;
							}
							else
								return;
						}
					}
					else if (currentStateAba == GameStatesAba.BONUS)
					{
					}
				}
				
				// Money drops by the price stored at selection, and only while Money still covers
				// it: a purchase in the other tab may have spent it since. Example: Money 500 and
				// price 300 leave 200.
				if ( info.transform.name == "Buy_Armas" ){
					// The -1 left by a purchase fails the index test, so clicking the button again
					// buys nothing until a new item is chosen.
					if (selecionouIndiceArma > 0 && PlayerPrefs.GetInt("Money") >= selecionouArmaNoValor)
					{
						int newMoney = 0;
						newMoney = (int)(((int)PlayerPrefs.GetInt("Money")) - selecionouArmaNoValor);
						PlayerPrefs.SetInt("Money",newMoney);
						// Saved "Arma" and currentArma hold the bought index, as Start loads it.
						// Example: Arma_3 is index 2, so it saves 2.
						PlayerPrefs.SetInt("Arma",selecionouIndiceArma);
						currentArma = selecionouIndiceArma;
						selecionouIndiceArma = -1;
						// Buying a weapon also resets the saved strength to 0, so the strength tab
						// then shows Forca_1 in use and the higher levels as not bought.
						PlayerPrefs.SetInt("Forca",0);
						currentForca = 0;
						ControladorSom.instance.PlaySound(SonsGame.COMPRA_MERCADO);
						// PlayerPrefs.Save writes Money and the indices to disk now instead of at
						// application quit.
						PlayerPrefs.Save();

					}
				}
				else if (info.transform.name == "Buy_Forca"){
					// Same checks as the weapon purchase, but only Money and the saved strength
					// index change.
					if (selecionouIndiceForca > 0 && PlayerPrefs.GetInt("Money") >= selecionouForcaNoValor)
					{
						int newMoney = 0;
						newMoney = (int)(((int)PlayerPrefs.GetInt("Money")) - selecionouForcaNoValor);
						PlayerPrefs.SetInt("Money",newMoney);
						PlayerPrefs.SetInt("Forca",selecionouIndiceForca);
						currentForca = selecionouIndiceForca;
						selecionouIndiceForca = -1;
						ControladorSom.instance.PlaySound(SonsGame.COMPRA_MERCADO);
						PlayerPrefs.Save();
					}
				}
			}			
		}
		
		// Runs after the click handling in the same Update, so a tab click shows its panel that
		// frame; ResetarAbas hides all three first.
		if (mudouAba)
		{
			if (currentStateAba == GameStatesAba.ARMAS)
			{
				ResetarAbas();
				
				abaArmas.SetActive(true);
				
				mudouAba = false;
			}
			else if (currentStateAba == GameStatesAba.FORCA)
			{
				ResetarAbas();
				
				abaForca.SetActive(true);
				
				mudouAba = false;
			}
			else if (currentStateAba == GameStatesAba.BONUS)
			{
				ResetarAbas();
				
				abaBonus.SetActive(true);
				
				mudouAba = false;
			}
		}
	}
	
	/// <summary>
	/// Hides all three panels; each caller activates one right after.
	/// </summary>
	public virtual void  ResetarAbas (){
		abaArmas.SetActive(false);
		abaForca.SetActive(false);
		abaBonus.SetActive(false);
	}
	
	/// <summary>
	/// Repaints Arma_1 to Arma_4 only while the weapons tab is open, finding each object by name on
	/// every call. An item below the saved weapon shows as bought, the saved one as in use, and a
	/// higher one as enabled and selectable when Money covers its price, else disabled.
	/// </summary>
	public virtual void  VerificaArmas (){
		if (currentStateAba == GameStatesAba.ARMAS)
		{
			int proximaArmaAtivar = 0;
			// Item number n (1 to 4) compares against the saved index plus one: greater means
			// bought, equal means in use. Example: saved Arma 2 gives 3, so Arma_1 and Arma_2 show
			// bought, Arma_3 in use, and Arma_4 depends on Money.
			proximaArmaAtivar = (int)PlayerPrefs.GetInt("Arma") + 1;
			
			// For Arma_1 both Money branches give the same textures, bought when the saved index
			// is above 0 and in use otherwise, and no branch sets armasLiberadas[0] to true.
			if ( PlayerPrefs.GetInt("Money") >=	valorArmas[0] ){
				if(proximaArmaAtivar > 1)
				{
					GameObject.Find("Arma_1").renderer.material.mainTexture = texturasArmasJaCompradas[0];
					armasLiberadas[0] =false;
				}
				else if (proximaArmaAtivar == 1)
				{
					GameObject.Find("Arma_1").renderer.material.mainTexture = texturasArmaSendoUtilizada[0];
					armasLiberadas[0] =false;
				}
				else if (proximaArmaAtivar < 1)
				{
					GameObject.Find("Arma_1").renderer.material.mainTexture = texturasArmaSendoUtilizada[0];
					armasLiberadas[0] =false;
				}
				
				
			}
			else if ( PlayerPrefs.GetInt("Money") <	valorArmas[0] )
			{
				if(proximaArmaAtivar > 1)
				{
					GameObject.Find("Arma_1").renderer.material.mainTexture = texturasArmasJaCompradas[0];
					armasLiberadas[0] =false;
				}
				else if (proximaArmaAtivar == 1)
				{
					GameObject.Find("Arma_1").renderer.material.mainTexture = texturasArmaSendoUtilizada[0];
					armasLiberadas[0] =false;
				}
				else if (proximaArmaAtivar < 1)
				{
					GameObject.Find("Arma_1").renderer.material.mainTexture = texturasArmaSendoUtilizada[0];
					forcaLiberadas[0] =false;
				}				
			}
			// From Arma_2 on, Money matters only above the saved index: enough gives the enabled
			// texture and a true flag, less gives the disabled texture and false. Example: Money
			// 150 and price 200 leave Arma_2 disabled.
			if ( PlayerPrefs.GetInt("Money") >=	valorArmas[1] ){
				if(proximaArmaAtivar > 2)
				{
					GameObject.Find("Arma_2").renderer.material.mainTexture = texturasArmasJaCompradas[1];
					armasLiberadas[1] =false;
				}
				else if (proximaArmaAtivar == 2)
				{
					GameObject.Find("Arma_2").renderer.material.mainTexture = texturasArmaSendoUtilizada[1];
					armasLiberadas[1] =false;
				}
				else if (proximaArmaAtivar < 2)
				{
					GameObject.Find("Arma_2").renderer.material.mainTexture = texturasArmasHabilitadas[1];
					armasLiberadas[1] =true;
				}
			}
			else if ( PlayerPrefs.GetInt("Money") <	valorArmas[1] )
			{
				if(proximaArmaAtivar > 2)
				{
					GameObject.Find("Arma_2").renderer.material.mainTexture = texturasArmasJaCompradas[1];
					armasLiberadas[1] =false;
				}
				else if (proximaArmaAtivar == 2)
				{
					GameObject.Find("Arma_2").renderer.material.mainTexture = texturasArmaSendoUtilizada[1];
					armasLiberadas[1] =false;
				}
				else if (proximaArmaAtivar < 2)
				{
					GameObject.Find("Arma_2").renderer.material.mainTexture = texturasArmasDesabilitadas[1];
					armasLiberadas[1] =false;
				}					
			}
			
			if ( PlayerPrefs.GetInt("Money") >=	valorArmas[2] ){
				if(proximaArmaAtivar > 3)
				{
					GameObject.Find("Arma_3").renderer.material.mainTexture = texturasArmasJaCompradas[2];
					armasLiberadas[2] =false;
				}
				else if (proximaArmaAtivar == 3)
				{
					GameObject.Find("Arma_3").renderer.material.mainTexture = texturasArmaSendoUtilizada[2];
					armasLiberadas[2] =false;
				}
				else if (proximaArmaAtivar < 3)
				{
					GameObject.Find("Arma_3").renderer.material.mainTexture = texturasArmasHabilitadas[2];
					armasLiberadas[2] =true;
				}
			}
			else if ( PlayerPrefs.GetInt("Money") <	valorArmas[2] )
			{
				if(proximaArmaAtivar > 3)
				{
					GameObject.Find("Arma_3").renderer.material.mainTexture = texturasArmasJaCompradas[2];
					armasLiberadas[2] =false;
				}
				else if (proximaArmaAtivar == 3)
				{
					GameObject.Find("Arma_3").renderer.material.mainTexture = texturasArmaSendoUtilizada[2];
					armasLiberadas[2] =false;
				}
				else if (proximaArmaAtivar < 3)
				{
					GameObject.Find("Arma_3").renderer.material.mainTexture = texturasArmasDesabilitadas[2];
					armasLiberadas[2] =false;
				}					
			}
			
			if ( PlayerPrefs.GetInt("Money") >= valorArmas[3] ){
				if(proximaArmaAtivar > 4)
				{
					GameObject.Find("Arma_4").renderer.material.mainTexture = texturasArmasJaCompradas[3];
					armasLiberadas[3] =false;
				}
				else if (proximaArmaAtivar == 4)
				{
					GameObject.Find("Arma_4").renderer.material.mainTexture = texturasArmaSendoUtilizada[3];
					armasLiberadas[3] =false;
				}
				else if (proximaArmaAtivar < 4)
				{
					GameObject.Find("Arma_4").renderer.material.mainTexture = texturasArmasHabilitadas[3];
					armasLiberadas[3] =true;
				}
			}
			else if ( PlayerPrefs.GetInt("Money") <	valorArmas[3] )
			{
				if(proximaArmaAtivar > 4)
				{
					GameObject.Find("Arma_4").renderer.material.mainTexture = texturasArmasJaCompradas[3];
					armasLiberadas[3] =false;
				}
				else if (proximaArmaAtivar == 4)
				{
					GameObject.Find("Arma_4").renderer.material.mainTexture = texturasArmaSendoUtilizada[3];
					armasLiberadas[3] =false;
				}
				else if (proximaArmaAtivar < 4)
				{
					GameObject.Find("Arma_4").renderer.material.mainTexture = texturasArmasDesabilitadas[3];
					armasLiberadas[3] =false;
				}					
			}
		}
	}
	
	/// <summary>
	/// Mirrors VerificaArmas for Forca_1 to Forca_4, using the saved "Forca" index, valorForca and
	/// forcaLiberadas, and runs only while the strength tab is open.
	/// </summary>
	public virtual void  VerificaForca (){
		if (currentStateAba == GameStatesAba.FORCA)
		{
			int proximaForcaAtivar = 0;
			// Example: saved Forca 0 gives 1, so Forca_1 shows in use and Forca_2 to Forca_4 are
			// enabled or disabled by Money alone, as after any weapon purchase.
			proximaForcaAtivar = (int)PlayerPrefs.GetInt("Forca") + 1;
			
			// Forca_1 gets the bought or in-use texture whatever Money is, and every branch sets
			// its flag false, so it cannot be selected.
			if ( PlayerPrefs.GetInt("Money") >=	valorForca[0] ){
				if(proximaForcaAtivar > 1)
				{
					GameObject.Find("Forca_1").renderer.material.mainTexture = texturasForcaJaCompradas[0];
					forcaLiberadas[0] =false;
				}
				else if (proximaForcaAtivar == 1)
				{
					GameObject.Find("Forca_1").renderer.material.mainTexture = texturasForcaSendoUtilizada[0];
					forcaLiberadas[0] =false;
				}
				else if (proximaForcaAtivar < 1)
				{
					GameObject.Find("Forca_1").renderer.material.mainTexture = texturasForcaSendoUtilizada[0];
					forcaLiberadas[0] =false;
				}
				
				
			}
			else if ( PlayerPrefs.GetInt("Money") <	valorForca[0] )
			{
				if(proximaForcaAtivar > 1)
				{
					GameObject.Find("Forca_1").renderer.material.mainTexture = texturasForcaJaCompradas[0];
					forcaLiberadas[0] =false;
				}
				else if (proximaForcaAtivar == 1)
				{
					GameObject.Find("Forca_1").renderer.material.mainTexture = texturasForcaSendoUtilizada[0];
					forcaLiberadas[0] =false;
				}
				else if (proximaForcaAtivar < 1)
				{
					GameObject.Find("Forca_1").renderer.material.mainTexture = texturasForcaSendoUtilizada[0];
					forcaLiberadas[0] =false;
				}				
			}
			// Example: Money 300, Forca_2 priced 250, saved Forca 0: 1 is below 2, so Forca_2
			// turns enabled with a true flag, and clicking it stores index 1.
			if ( PlayerPrefs.GetInt("Money") >=	valorForca[1] ){
				if(proximaForcaAtivar > 2)
				{
					GameObject.Find("Forca_2").renderer.material.mainTexture = texturasForcaJaCompradas[1];
					forcaLiberadas[1] =false;
				}
				else if (proximaForcaAtivar == 2)
				{
					GameObject.Find("Forca_2").renderer.material.mainTexture = texturasForcaSendoUtilizada[1];
					forcaLiberadas[1] =false;
				}
				else if (proximaForcaAtivar < 2)
				{
					GameObject.Find("Forca_2").renderer.material.mainTexture = texturasForcaHabilitadas[1];
					forcaLiberadas[1] =true;
				}
			}
			else if ( PlayerPrefs.GetInt("Money") <	valorForca[1] )
			{
				if(proximaForcaAtivar > 2)
				{
					GameObject.Find("Forca_2").renderer.material.mainTexture = texturasForcaJaCompradas[1];
					forcaLiberadas[1] =false;
				}
				else if (proximaForcaAtivar == 2)
				{
					GameObject.Find("Forca_2").renderer.material.mainTexture = texturasForcaSendoUtilizada[1];
					forcaLiberadas[1] =false;
				}
				else if (proximaForcaAtivar < 2)
				{
					GameObject.Find("Forca_2").renderer.material.mainTexture = texturasForcaDesabilitadas[1];
					forcaLiberadas[1] =false;
				}					
			}
			
			if ( PlayerPrefs.GetInt("Money") >=	valorForca[2] ){
				if(proximaForcaAtivar > 3)
				{
					GameObject.Find("Forca_3").renderer.material.mainTexture = texturasForcaJaCompradas[2];
					forcaLiberadas[2] =false;
				}
				else if (proximaForcaAtivar == 3)
				{
					GameObject.Find("Forca_3").renderer.material.mainTexture = texturasForcaSendoUtilizada[2];
					forcaLiberadas[2] =false;
				}
				else if (proximaForcaAtivar < 3)
				{
					GameObject.Find("Forca_3").renderer.material.mainTexture = texturasForcaHabilitadas[2];
					forcaLiberadas[2] =true;
				}
			}
			else if ( PlayerPrefs.GetInt("Money") <	valorForca[2] )
			{
				if(proximaForcaAtivar > 3)
				{
					GameObject.Find("Forca_3").renderer.material.mainTexture = texturasForcaJaCompradas[2];
					forcaLiberadas[2] =false;
				}
				else if (proximaForcaAtivar == 3)
				{
					GameObject.Find("Forca_3").renderer.material.mainTexture = texturasForcaSendoUtilizada[2];
					forcaLiberadas[2] =false;
				}
				else if (proximaForcaAtivar < 3)
				{
					GameObject.Find("Forca_3").renderer.material.mainTexture = texturasForcaDesabilitadas[2];
					forcaLiberadas[2] =false;
				}					
			}
			
			if ( PlayerPrefs.GetInt("Money") >= valorForca[3] ){
				if(proximaForcaAtivar > 4)
				{
					GameObject.Find("Forca_4").renderer.material.mainTexture = texturasForcaJaCompradas[3];
					forcaLiberadas[3] =false;
				}
				else if (proximaForcaAtivar == 4)
				{
					GameObject.Find("Forca_4").renderer.material.mainTexture = texturasForcaSendoUtilizada[3];
					forcaLiberadas[3] =false;
				}
				else if (proximaForcaAtivar < 4)
				{
					GameObject.Find("Forca_4").renderer.material.mainTexture = texturasForcaHabilitadas[3];
					forcaLiberadas[3] =true;
				}
			}
			else if ( PlayerPrefs.GetInt("Money") <	valorForca[3] )
			{
				if(proximaForcaAtivar > 4)
				{
					GameObject.Find("Forca_4").renderer.material.mainTexture = texturasForcaJaCompradas[3];
					forcaLiberadas[3] =false;
				}
				else if (proximaForcaAtivar == 4)
				{
					GameObject.Find("Forca_4").renderer.material.mainTexture = texturasForcaSendoUtilizada[3];
					forcaLiberadas[3] =false;
				}
				else if (proximaForcaAtivar < 4)
				{
					GameObject.Find("Forca_4").renderer.material.mainTexture = texturasForcaDesabilitadas[3];
					forcaLiberadas[3] =false;
				}					
			}
		}
	}
}
