using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using UnityEngine;

public class Agent : MonoBehaviour
{
	public int destin;
	public GameObject[] points;
	bool tick;
	bool checking;
	public Transform object1; //связываем с бьетой машиной
	public Transform object2; //машина на которую налетели
	public Transform target1; //в эту ГО попадает бьетая машина при первом сценарии
	public Transform target2; //а в эту - нападавшая при первом сценарии.
	NavMeshAgent agent;
 	void Start()
    {
		checking = false;
        tick = false;
        destin = 0;
		agent = GetComponent<NavMeshAgent>();
		Debug.Log(destin);
		// Distance checks begin only once StartChecks sets checking, six seconds after Start.
		Invoke("StartChecks", 6);

	}
    void StartChecks()
    {
		checking = true;

	}
    void Update () {
		if (checking == true)
		{
			float distance = Vector3.Distance(object1.position,object2.position);
			// Between 20 and 30 units neither branch runs; below 20, one FirstScenario call is queued
			// each frame.
			if(distance < 20)
			{
				Invoke("FirstScenario", 3);
			}	else if (distance > 30){
				GoToNextPoint();
			}	
		}
	}

	void FirstScenario()
	{
		object1.position = target1.position;
		object2.position = target2.position;
	}
	void GoToNextPoint()
    {
		agent.destination = points[destin].transform.position;
		if (Vector3.Distance(transform.position, agent.destination) < 1)
		{
			destin = (destin + 1) % points.Length;
		}
	}
    private void OnCollisionEnter()
    {
		//нужно остановиться
		agent.Stop();
		Debug.Log("stopped");

	}
    private void OnCollisionExit()
    {
		//нужно двинуться дальше
		Invoke("Resume", 3);
	}
	void Resume()
    {
		agent.Resume();
		Debug.Log("started again");
	}
}
