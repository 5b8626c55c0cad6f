using UnityEngine;
using System.Collections;

/// <summary>
/// Plays its sound, then after 3 seconds keeps drifting upward.
/// </summary>
public class playsound : MonoBehaviour {
    bool bool_;
	// Use this for initialization
	void Start () 
    {
        StartCoroutine(fly());
	}
    IEnumerator fly()
    {
        GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(3);
        bool_=true;
    }
    // Update is called once per frame
    void Update()
    {
        // Rises one world unit per second whatever the frame rate.
        if (bool_)
            transform.position = new Vector3(transform.position.x, transform.position.y + Time.deltaTime, transform.position.z);
    }
}
