/*
 * Each frame, while other is within 18 units of object1, moves this object toward object1 at speed
 * and starts a briefly delayed hit message.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Distance : MonoBehaviour
{
    public Transform other;
    public Transform object1;
    public float speed;

    public void Update()
    {
        var distance = Vector3.Distance(other.position, object1.position);
        if (distance < 18) 
        {
            float step = speed * Time.deltaTime;
            transform.position = Vector3.MoveTowards(transform.position, object1.position, step);
            print("going to move");
            // Runs on every frame in range, so several attack coroutines can be pending at once.
            StartCoroutine("attack");
        }
            

    }
    IEnumerator attack()
   {
        yield return new WaitForSeconds(0.01f);
        print("hit");
        
   }
}
