using UnityEngine;
using System.Collections;

/// <summary>
/// Plays its sound, then after 3 seconds keeps drifting upward.
/// </summary>
public class playsound : MonoBehaviour {
    bool rising;
	// Use this for initialization
	void Start () 
    {
        StartCoroutine(fly());
	}
    IEnumerator fly()
    {
        GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(3);
        rising=true;
    }
    // Update is called once per frame
    void Update()
    {
        // Rises one world unit per second whatever the frame rate.
        if (rising)
            transform.position = new Vector3(transform.position.x, transform.position.y + Time.deltaTime, transform.position.z);
    }
}
