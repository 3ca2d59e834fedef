using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The first scene's script: loads the config, then the save (whose new-save path needs the
/// config), then the mail, and opens the home scene. The loads run in Awake, so the scene's other
/// objects (AudioController reads the sound switches in its own Awake) find them done.
/// </summary>
public class LandScene : MonoBehaviour {

	void Awake () {
		ConfigData.GetInstance().Init();
		SaveData.GetInstance().Init();

		TextAsset email = Resources.Load(FilePathName.Config_Path + FilePathName.Email_Config_File_Name) as TextAsset;
		if (email != null)
			ConfigData.GetInstance().DeserializeEmailJson(email.text);
	}

	void Start () {
		SceneManager.LoadScene("HomeScene");
	}
}
