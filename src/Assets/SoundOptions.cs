using UnityEngine;

public class SoundOptions : MonoBehaviour {

    public float MusicVolume;
    public float SFXVolume;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        // Without the flag, the field keeps the value set on the component.
        if (PlayerPrefs.GetInt("MusicSet") == 1) // If the value for music is set (indicated by the 1 flag)
       {
           MusicVolume = PlayerPrefs.GetFloat("MusicVolume"); // Put the value that is selected in the playerpref into this script (which will volume the music of the game)
       }

        if (PlayerPrefs.GetInt("SFXSet") == 1) // If the value for the SFX is set (indicated by the 1 flag)
        {
            SFXVolume = PlayerPrefs.GetFloat("SFXVolume"); // Put the value that is selected in the playerpref into this script (which will volume the SFX of the game)
        }

        // Applied every frame, so volume changes made from the pause sliders take effect
        // immediately.
        GameObject.Find("Music").GetComponent<AudioSource>().volume = MusicVolume; // Volume the music by the float value given via Playerpref
        GameObject.Find("Player").transform.FindChild("Sound").GetComponent<AudioSource>().volume = SFXVolume; // volume the SFX by the value given via Playerpref.
	}
}
