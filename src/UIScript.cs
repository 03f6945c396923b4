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
		// Button i loads build index i + 2, so the next level's button is buildIndex - 1.
		int level = SceneManager.GetActiveScene ().buildIndex - 1;
		if (PlayerPrefs.GetInt ("LockLevels") < level) {
			PlayerPrefs.SetInt ("LockLevels", level);
		}
	}
}
