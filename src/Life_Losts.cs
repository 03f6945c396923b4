/*
 * Colliding with a Ground-tagged object shows the failure dialog and stops game time.
 */
using UnityEngine;

public class Life_Losts : MonoBehaviour {

	void OnCollisionEnter(Collision other)
	{
        if (other.transform.tag == "Ground")
        {
            GameObject.FindGameObjectWithTag("Canvas").GetComponent<UIScript>().Dia_Failed();
            Debug.Log("last");
            Time.timeScale = 0;
        }
	}
}
