/*
 * OK on the network error popup destroys it in LandScene and loads LandScene from HomeScene or
 * GameScene; in any other scene it does nothing.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class UINetTips : MonoBehaviour {

	public void ClickedOkBtn(){
		var sceneName = SceneManager.GetActiveScene().name;
		if(sceneName == "LandScene"){
			Destroy(this.gameObject);
		}else if(sceneName == "HomeScene" || sceneName == "GameScene"){
			SceneManager.LoadScene("LandScene");
		}
	}
}
