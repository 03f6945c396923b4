using UnityEngine;
using UnityEngine.SceneManagement;

public class UIScript : MonoBehaviour {

	public GameObject failed;
	public GameObject success;

	public void Dia_Failed()
	{
		failed.SetActive (true);
	}

	public void Dia_Success()
	{
		success.SetActive (true);
		// Levels start at build index 2 and the button of index b - 1 plays the next level.
		int level = SceneManager.GetActiveScene ().buildIndex - 1;
		if (PlayerPrefs.GetInt ("LockLevels") < level) {
			PlayerPrefs.SetInt ("LockLevels", level);
		}
	}
}
