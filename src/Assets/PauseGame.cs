using UnityEngine;

/// <summary>
/// Toggles pause during play. Which button toggles it depends on the ControllerEnabled setting.
/// </summary>
public class PauseGame : MonoBehaviour {
    bool IsGamePaused;
    AudioSource MusicPlayer;

    public GameObject PausePanel;
    public GameObject MusicSlider;
    public GameObject SFXSlider;
    public GameObject ScoreText;
    public GameObject HighscoreText;
    bool JoystickConnected;
    bool MusicValLoaded;
    bool SFXValLoaded;
	// Use this for initialization
	void Start () {


        IsGamePaused = false;
        MusicPlayer = GameObject.Find("Music").GetComponent<AudioSource>();
        string SetJoyValue = PlayerPrefs.GetString("ControllerEnabled");
        // Read once at Start. A missing key leaves false, so the keyboard pause button is used.
        if (SetJoyValue == "True")
        {
            JoystickConnected = true;
        }
        else if (SetJoyValue == "False")
        {
            JoystickConnected = false;
        }
	
	}


    public void SFXValueChanged()
    {
        UISlider Slide = GameObject.Find("SFXBar").GetComponent<UISlider>(); // Declare the slider.
        if (SFXValLoaded)// If the sliders for SFX value have been loaded.
        {
            PlayerPrefs.SetFloat("SFXVolume", Slide.value); // change the player pref value to be that of the slider value.
            PlayerPrefs.SetInt("SFXSet", 1); // Set the condition for what the SFX are set at (1 means its been set by the player (volume against 0).
        }
    }

    public  void PauseExitGame()
    {
        // The time scale is restored before leaving, so the menu does not start frozen.
        Time.timeScale = 1;
        Application.LoadLevel(1);

        if(!MusicPlayer.isPlaying)       
            MusicPlayer.Play();
        
        
        
    }

    public void MusicValueChanged()
    {

        UISlider Slide = GameObject.Find("MusicBar").GetComponent<UISlider>(); // Declare Music Slider
        if (MusicValLoaded) // If the sliders for Music value have been loaded.
        {
            PlayerPrefs.SetFloat("MusicVolume", Slide.value);// change the player pref value to be that of the slider value.
            PlayerPrefs.SetInt("MusicSet", 1); // Set the condition for what the Music is set at (1 means its been set by the player (volume against 0).
            MusicPlayer.volume = Slide.value;
        }

    }
	
	// Update is called once per frame
	void Update () {

        if (JoystickConnected)
        {
            if (Input.GetButtonDown("Start"))
            {
                // The button only flips the flag; the blocks below apply it every frame.
                IsGamePaused = !IsGamePaused; // This means, if Pause is pressed and natural bool is true: flip it, if it natural false: flip it to true.
            }
        }
        else
        {
            if (Input.GetButtonDown("PauseGame"))
            {
                IsGamePaused = !IsGamePaused; // This means, if Pause is pressed and natural bool is true: flip it, if it natural false: flip it to true.
            }
        }

        if (IsGamePaused) // If Paused is true in this instance.
        {
            // At time scale 0, FixedUpdate stops running, so player movement and firing halt too.
            Time.timeScale = 0; // Pause
            MusicPlayer.Pause();
            if (PlayerPrefs.GetInt("MusicSet") == 1)
            {
                MusicSlider.GetComponent<UISlider>().value = PlayerPrefs.GetFloat("MusicVolume");
            }
            // Runs every paused frame, so the sliders and labels keep tracking PlayerPrefs. The
            // flags are raised after the sliders are filled, so the change handlers save nothing
            // before the first pause.
            MusicValLoaded = true;
            if (PlayerPrefs.GetInt("SFXSet") == 1)
            {
                SFXSlider.GetComponent<UISlider>().value = PlayerPrefs.GetFloat("SFXVolume");
            }
            SFXValLoaded = true;

            // Prefixing with string.Empty turns the int into the label text.
            ScoreText.GetComponent<UILabel>().text = string.Empty + ScoreUpdate.GlobalScore;
            HighscoreText.GetComponent<UILabel>().text = string.Empty + PlayerPrefs.GetInt("Highscore");

            PausePanel.SetActive(true);
            MusicSlider.GetComponent<UIKeyNavigation>().enabled = true;
        }

        if(IsGamePaused == false)
        {
            // Runs every unpaused frame: the time scale is forced back to 1 and the music resumes
            // if it stopped.
            Time.timeScale = 1;
            if (MusicPlayer.isPlaying == false)
                MusicPlayer.Play(); 
            PausePanel.SetActive(false);
        }

	}


}
