using UnityEngine;

public class Life_Lost : MonoBehaviour {

	bool won;

	void Update () {
        // Success is shown two seconds after no Enemy tag remains.
        if (!won && GameObject.FindGameObjectsWithTag("Enemy").Length < 1)
        {
            won = true;
            Invoke("Method", 2);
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
            // The root still counts as an Enemy for one more second.
            Destroy(other.transform.root.gameObject, 1);
        }
      
	}

    void Method()
    {
        GameObject.FindGameObjectWithTag("Canvas").GetComponent<UIScript>().Dia_Success();
    }
}
