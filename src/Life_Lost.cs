/*
 * Shows the success dialog two seconds after no Enemy-tagged objects remain, and the failure
 * dialog when a Player enters this trigger; Enemies that enter are destroyed after one second.
 */
using UnityEngine;

public class Life_Lost : MonoBehaviour {

	bool won;

	void Update () {
        if (!won && GameObject.FindGameObjectsWithTag("Enemy").Length < 1)
        {
            // Latch so the success dialog is scheduled once rather than every frame.
            won = true;
            Invoke("ShowSuccess", 2);
        }
    }


	void OnTriggerEnter(Collider other)
	{
        if (other.transform.root.tag == "Player")
        {
            GameObject.FindGameObjectWithTag("Canvas").GetComponent<UIScript>().Dia_Failed();
        }
        if (other.transform.root.tag == "Enemy")
        {
            Destroy(other.transform.root.gameObject, 1);
        }
      
	}

    /// <summary>
    /// Invoked by its name as a string, so renaming it means updating that string.
    /// </summary>
    void ShowSuccess()
    {
        GameObject.FindGameObjectWithTag("Canvas").GetComponent<UIScript>().Dia_Success();
    }
}
