using UnityEngine;

/// <summary>
/// Main menu controller. Options are kept in PlayerPrefs, and until the "FirstRun" key exists every
/// Load method shows default values instead of the stored ones.
/// </summary>
public class MenuScript : MonoBehaviour
{
    bool MusicValLoaded;
    bool SFXValLoaded;

    AudioSource MusicMenuPlayer;

    bool JoystickConnected;

    bool FPSDropValLoaded;
    bool DifficultyLoaded;

    void Start()
    {
        MusicMenuPlayer = GameObject.FindWithTag("Music").GetComponent<AudioSource>();
        QualitySettings.vSyncCount = 0; // Set vsync count to 0 so that using .targetFrameRate is enabled.

        if (Time.timeScale == 0) //If It is 0 (paused, return it to 1! (this is because when the player presses play AFTER pausing, the game stops functioning because its timescale is 0!).
        {
            Time.timeScale = 1;
        }

        // FPSSET is written as 1 by FPSDropChanged, so a player who never touched the dropdown
        // gets an uncapped rate.
        if (PlayerPrefs.GetInt("FPSSET") == 1) // If player decided to change the fps, build this code below.
        {
            
            int fps = 0;
            // "60" gives 60 and "30" gives 30. "Uncapped" gives -1, meaning no cap. Any other
            // string leaves fps at 0.
            if (PlayerPrefs.GetString("FPS") == "60") { fps = 60; } else if (PlayerPrefs.GetString("FPS") == "30") { fps = 30; } else if (PlayerPrefs.GetString("FPS") == "Uncapped") { fps = -1; }

            Application.targetFrameRate = fps;

        }
        else // otherwise set it to -1 (uncapped).
        {
            int fpsDefault = -1;
            Application.targetFrameRate = fpsDefault;
        }

        // MusicSet is written as 1 by MusicValueChanged. Until then the menu music plays at full
        // volume.
        if (PlayerPrefs.GetInt("MusicSet") == 1)
        {
            MusicMenuPlayer.volume = PlayerPrefs.GetFloat("MusicVolume");
            MusicMenuPlayer.Play();
        }
        else
        {
           
            print("Using volume of 1 , No Player pref set.");
            MusicMenuPlayer.volume = 1;
            MusicMenuPlayer.Play();
        }
    }

    void Update()
    {
        // Runs every frame. Before the first run is marked, the cursor is always unlocked. After
        // that, the lock follows JoystickConnected, which LoadCheckboxValue sets.
        if (PlayerPrefs.HasKey("FirstRun") == false)
        {
            Screen.lockCursor = false;
        }
        else
        {

             if (JoystickConnected == true)
             {
                 print(JoystickConnected);
                 Screen.lockCursor = true;
             }

            if (JoystickConnected == false && Screen.lockCursor == true)
            {
                Screen.lockCursor = false;
            }
           
        }

    }

    // END OF UPDATE METHOD!!!!!!!!!!!!!!!!!!!



    public void OnClickExit()
    {
        Application.Quit();
        
    }


    public void OnClickPlay()
    {
        // Loads scene index 2. PauseGame.PauseExitGame returns to index 1.
        Application.LoadLevel(2);

    }

    public void OnEnableDifficultyWindow()
    {

        // Gives navigation focus to the dropdown so keyboard or controller input reaches it when
        // the window opens.
        UICamera.selectedObject = GameObject.Find("DifficultyDropdown");

    }


    public void LoadCheckboxValue()
    {
        UIToggle toggle = GameObject.Find("EnableController").GetComponent<UIToggle>();
        bool JoystickChecked = false; // Declare variable outside the if statement so that the return value is not determined by the if statements below!
        string JoyChecked = PlayerPrefs.GetString("ControllerEnabled");
        // Matches the exact strings written by CheckboxValueChanged. A missing key or any other
        // string leaves false.
        if (JoyChecked == "True")
        {
            JoystickChecked = true;
        }
        else if (JoyChecked == "False")
        {
            JoystickChecked = false;
        }


        if (PlayerPrefs.HasKey("FirstRun") == false)
        {
            toggle.value = false; // Set it to false just so that if player hasn't pressed play then first run won't be set, and the slider will default to false!
            JoystickConnected = false;


        }
        else
        {
            toggle.value = JoystickChecked; // and if first run has already happened, load the value in options that the player applied!
            JoystickConnected = JoystickChecked;
        }
    }


    /// <summary>
    /// Difficulty is not loaded here; LoadDifficultyValue is called on its own.
    /// </summary>
    public void LoadOptions()
    {
        LoadMusicValue();
        LoadSFXValue();
        LoadFPSValue();
        LoadCheckboxValue();
        

    }

    public void LoadMusicValue()
    {
        UISlider value = GameObject.Find("MusicBar").GetComponent<UISlider>(); 
        if (PlayerPrefs.HasKey("FirstRun") == false)
        {
           value.value =  1; // Set it to 1 just so that if player hasn't pressed play then first run won't be set, and the value will default to 1!


        }
        else
        {
            value.value = PlayerPrefs.GetFloat("MusicVolume"); // and if first run has already happened, load the value in options that the player applied!
        }
             // Raised only after the slider holds its loaded value, so on the first load
             // MusicValueChanged writes nothing to PlayerPrefs before then.
             MusicValLoaded = true;

    }

    

    public void LoadSFXValue()
    {
        UISlider SlideSFX = GameObject.Find("SFXBar").GetComponent<UISlider>();
        if (PlayerPrefs.HasKey("FirstRun") == false)
        {
            SlideSFX.value = 1; // Set it to 1 just so that if player hasn't pressed play then first run won't be set, and the value will default to 1!
        }
        else
        {
            SlideSFX.value = PlayerPrefs.GetFloat("SFXVolume"); // and if first run has already happened, load the value in options that the player applied!
        }
        // Same ordering as the music slider: SFXValueChanged saves nothing until the slider is
        // loaded.
        SFXValLoaded = true;
    }

    public void LoadDifficultyValue() // Load the difficulty slider only on the runtime of the game so that it doesn't cause problems with keyboard navigation. Since only one thing can be selected at the time on the runtime of the game.
    {
        UIPopupList SlideDifficulty = GameObject.Find("DifficultyDropdown").GetComponent<UIPopupList>();
        if (PlayerPrefs.HasKey("FirstRun") == false)
        {
            SlideDifficulty.value = "Medium"; // Set the Slider to medium just so that it doesn't cause problems.
        }
        else
        {

            // An empty stored string falls back to "Medium" as well, so the dropdown never shows a
            // blank entry.
            if (PlayerPrefs.GetString("Difficulty") == string.Empty)
            {
                SlideDifficulty.value = "Medium";
            }
            else
            {
                SlideDifficulty.value = PlayerPrefs.GetString("Difficulty"); // and if first run has already happened, load the value in options that the player applied!
            }
        }
        DifficultyLoaded = true;
    }

    public void LoadFPSValue()
    {
        UIPopupList FPSDrop = GameObject.Find("FPSDropdown").GetComponent<UIPopupList>();
        if (PlayerPrefs.HasKey("FirstRun") == false)
        {
            FPSDrop.value = "30"; // Set the dropdown to 30 just so that it doesn't cause problems.
        }
        else
        {
            FPSDrop.value = PlayerPrefs.GetString("FPS"); // and if first run has already happened, load the value in options that the player applied!
        }
        // Raised after the dropdown is set, so FPSDropChanged saves nothing until this has run.
        FPSDropValLoaded = true;
    }

    public void OnClickBackButton()
    {
        // Leaving options through Back is what ends the first-run defaults for every Load method
        // on later visits.
        if (PlayerPrefs.HasKey("FirstRun") == false)
        {
            PlayerPrefs.SetString("FirstRun", "Run"); // Set a playerpref so that the first run will no longer default for the options. This will mark the first run as passed in all instances of the game.
        }        
    }

    public void FPSDropChanged()
    {

        UIPopupList FPSDrop = GameObject.Find("FPSDropdown").GetComponent<UIPopupList>(); // Declare the UIPopup list.
        // Skips saving until LoadFPSValue has run.
        if (FPSDropValLoaded)
        {
            print(FPSDrop.value);
            PlayerPrefs.SetString("FPS", FPSDrop.value); // Save the fps value that the player selected.
            // With FPSSET at 1, Start applies the stored FPS string the next time the menu loads.
            PlayerPrefs.SetInt("FPSSET", 1);

            int fps = 0;
            if (PlayerPrefs.GetString("FPS") == "60") { fps = 60; } else if (PlayerPrefs.GetString("FPS") == "30") { fps = 30; } else if (PlayerPrefs.GetString("FPS") == "Uncapped") { fps = -1; } // Declare some integers, store in integer based on the FPS playerpref string that the user selected.

            Application.targetFrameRate = fps; // Then apply the rate to the fps setting.
        }
                

    }


    public void OnDifficultyChange() // This will only work on the runtime of the game and not in the very first sequence, because the tweens will rewind to position if default value is not set in certain conditions. So it only loads on the runtime!
    {

        UIPopupList DifDrop = GameObject.Find("DifficultyDropdown").GetComponent<UIPopupList>(); // Declare the UIPopup list.
        // Skips saving until LoadDifficultyValue has run.
        if (DifficultyLoaded)
        {
            PlayerPrefs.SetString("Difficulty", DifDrop.value); // Save the difficulty that the player selected.
            PlayerPrefs.SetInt("DifficultySet", 1);

        }
    


    }




    public void CheckboxValueChanged()
    {
        string ToggleValue = string.Empty;
        UIToggle Toggle = GameObject.Find("EnableController").GetComponent<UIToggle>();
        // Stored as the strings "True" and "False". MenuScript, PauseGame, PlayerHealth,
        // PlayerMovementScript and RaycastShooting compare against these exact strings.
        if (Toggle.value == true)
        {
            ToggleValue = "True";
        }
        
        else if (Toggle.value == false)
        {

            ToggleValue = "False";
        }
        PlayerPrefs.SetString("ControllerEnabled", ToggleValue);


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

    public void MusicValueChanged()
    {
        UISlider Slide = GameObject.Find("MusicBar").GetComponent<UISlider>(); // Declare Music Slider
        if (MusicValLoaded) // If the sliders for Music value have been loaded.
        {
            PlayerPrefs.SetFloat("MusicVolume", Slide.value);// change the player pref value to be that of the slider value.
            PlayerPrefs.SetInt("MusicSet", 1); // Set the condition for what the Music is set at (1 means its been set by the player (volume against 0).
            // Applies the new volume to the playing menu music straight away, not only on the next
            // load.
            GameObject.FindWithTag("Music").GetComponent<AudioSource>().volume = Slide.value;
        }
    }




}
