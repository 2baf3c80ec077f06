/*
 * Loading overlay reached through the static instance set in Awake; show and hide toggle
 * loadingGo.
 */
using UnityEngine;

public class UIParentLoading : MonoBehaviour
{
	public GameObject loadingGo;
	
	public static UIParentLoading instance;
	
	void Awake(){
		instance = this;
		
	}
	void Start ()
	{
	
	}

	void Update ()
	{
	}

	public void show ()
	{
		if (loadingGo != null) {
			loadingGo.SetActive (true);
		}
	}

	public void hide ()
	{
		loadingGo.SetActive (false);
	}
}
