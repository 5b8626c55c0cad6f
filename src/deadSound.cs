using UnityEngine;

public class deadSound : MonoBehaviour {

	// Use this for initialization
	void Start () 
    {
        // The key defaults to 0, so the sound plays when "Sound" was never saved.
        if (PlayerPrefs.GetInt("Sound", 0) == 0)
        {
            GetComponent<AudioSource>().Play();
        }
	}

    // Update is called once per frame
    void Update() 
    {
		
	}
}
