/*
 * Runs the main menu scene. On Awake it seeds stored progress, coins, health and the sound setting
 * in PlayerPrefs, and button handlers then switch between the main, level-select and more-games
 * panels. The stored "Level_Locked" count is the shared state: Update shows or hides each lock
 * icon from it every frame, and each Goto_LevelN handler acts only when that count exceeds N - 1.
 * A level handler shows an interstitial ad and the loading panel, then starts a coroutine that
 * waits four seconds and loads the scene whose build index is in levelNumber. The sound toggle
 * pauses or resumes the global AudioListener and saves the choice.
 */
using System.Collections;
using UnityEngine;


public class MyMenu : MonoBehaviour
{
    public GameObject Main_Menu, Levels_Menu, More_Games_Menu, ShowLoading;
    /// <summary>
    /// Entry v is the lock icon for level v + 1, and Update sets its visibility every frame.
    /// </summary>
    public GameObject[] Level_Locks;
    public GameObject SoundIn;
    public GameObject SoundOut;
    public AudioClip Soundclip;
    public AudioClip VoiceClip;
    /// <summary>
    /// Build index that Level_Load opens, set by the Goto_LevelN handlers.
    /// </summary>
    private int levelNumber = 1;
    private int index;
    private bool isQuit;
    public bool isShow;
    private AudioSource source;
    // True while the stored sound setting is on; the level's creatures read it for their attack sound.
    public static bool soundbool { get { return PlayerPrefs.GetInt("sound") == 1; } }

    void Awake()
    {
        // A missing key reads as 0 and becomes 1, so level 1 is open on the first run.
        if (PlayerPrefs.GetInt("Level_Locked") == 0)
            PlayerPrefs.SetInt("Level_Locked", 1);
        else
            PlayerPrefs.SetInt("Level_Locked", PlayerPrefs.GetInt("Level_Locked"));

        // Writing back the value just read stores 0 when the key is missing, so both keys exist
        // from here on.
        PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins"));
        PlayerPrefs.SetInt("TotalHealth", PlayerPrefs.GetInt("TotalHealth"));

        // GetInt returns 0 for a missing key, so a fresh install starts with 1000 health.
        if (PlayerPrefs.GetInt("TotalHealth") == 0)
            PlayerPrefs.SetInt("TotalHealth", 1000);

        print(PlayerPrefs.GetInt("Level_Locked"));


        // A fresh install starts with sound on; a stored setting is kept.
        PlayerPrefs.SetInt("sound", PlayerPrefs.GetInt("sound", 1));
        ShowLoading.SetActive(false);

        // Must be fetched before the branches below play the menu clip; Sound() also plays through
        // it later.
        source = transform.GetComponent<AudioSource>();

        if (PlayerPrefs.GetInt("sound", -1) == -1)
        {
            AudioListener.pause = false;
            SoundIn.SetActive(true);
            SoundOut.SetActive(false);
            source.clip = Soundclip;
            source.Play();
            PlayerPrefs.SetInt("sound", 1);
            PlayerPrefs.Save();
        }
        else if (PlayerPrefs.GetInt("sound") == 1)
        {
            AudioListener.pause = false;
            SoundOut.SetActive(false);
            SoundIn.SetActive(true);
            source.clip = Soundclip;
            source.Play();
        }
        else
        {
            // Pausing the AudioListener silences all audio in the scene, not only this source, and
            // the menu clip is not started in this branch.
            AudioListener.pause = true;
            SoundOut.SetActive(true);
            SoundIn.SetActive(false);
        }
    }


    void Start()
    {
        print("print showing admob interstitial and banner at Main Menu...........");
        AdsManager.ShowBanner();
        Main_Menu.SetActive(true);
        Levels_Menu.SetActive(false);
        More_Games_Menu.SetActive(false);
    }


    void Update()
    {
        // Because this runs every frame, any change to Level_Locked shows on the lock icons at
        // once.
        for (int v = 0; v < Level_Locks.Length; v++)
        {
            // Lock v belongs to level v + 1 and is hidden while v < Level_Locked, as its level
            // opens. With Level_Locked = 3, locks 0 to 2 hide, and locks from index 3 on stay visible.
            if (v < PlayerPrefs.GetInt("Level_Locked"))
                Level_Locks[v].SetActive(false);
            else
                Level_Locks[v].SetActive(true);
        }


        if (Input.GetKeyUp(KeyCode.Escape))
        {
        }
    }

    /// <summary>
    /// Play and Map give the same panel state: only the level-select panel is visible.
    /// </summary>
    public void Play()
    {
        Main_Menu.SetActive(false);
        Levels_Menu.SetActive(true);
        More_Games_Menu.SetActive(false);
    }


    public void Map()
    {
        Main_Menu.SetActive(false);
        Levels_Menu.SetActive(true);
        More_Games_Menu.SetActive(false);
    }


    public void Store()
    {
        Main_Menu.SetActive(false);
        Levels_Menu.SetActive(false);
        More_Games_Menu.SetActive(false);
    }


    public void Sound()
    {
        // Any stored value other than 1 counts as off, so the else branch turns sound on. For
        // example, a stored 0 becomes 1 and the menu clip plays from its start.
        if (PlayerPrefs.GetInt("sound") == 1)
        {
            AudioListener.pause = true;
            SoundOut.SetActive(true);
            SoundIn.SetActive(false);
            PlayerPrefs.SetInt("sound", 0);
            // Saving here writes the choice to disk at once rather than when the application
            // quits.
            PlayerPrefs.Save();
        }
        else
        {
            AudioListener.pause = false;
            SoundOut.SetActive(false);
            SoundIn.SetActive(true);
            source.clip = Soundclip;
            source.Play();
            PlayerPrefs.SetInt("sound", 1);
            PlayerPrefs.Save();
        }
    }


    public void NewGames()
    {
        Main_Menu.SetActive(false);
        Levels_Menu.SetActive(false);
        More_Games_Menu.SetActive(true);
    }


    public void Settings()
    {
        Main_Menu.SetActive(false);
        Levels_Menu.SetActive(false);
        More_Games_Menu.SetActive(false);
    }


    public void Exit()
    {
        Main_Menu.SetActive(false);
        Levels_Menu.SetActive(false);
        More_Games_Menu.SetActive(false);
    }


    public void Rate()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game");
    }


    public void More()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Developer");
    }

    public void Share()
    {
        SocialNetworks.ShareURL("Wild Wolf Adventure Shooting", "https://play.google.com/store/apps/details?id=com.example.game");
    }


    public void Menu()
    {
        Main_Menu.SetActive(true);
        Levels_Menu.SetActive(false);
        More_Games_Menu.SetActive(false);
        print("print showing admob interstitial and banner at Main Menu...........");

    }


    /// <summary>
    /// Opens whatever link the caller passes, with no check on it.
    /// </summary>
    public void Advertisment_Game(string link)
    {
        Application.OpenURL(link);
    }

    public void Item()
    {
    }

    public void TryMe()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.othergame");
    }


    /// <summary>
    /// Application.Quit ends the player and has no effect in the editor.
    /// </summary>
    public void ExitYes()
    {
        Application.Quit();
    }


    public void Goto_Level1()
    {
        // Level N starts only when Level_Locked > N - 1. With Level_Locked = 3, levels 1 to 3
        // start and taps on levels 4 to 6 do nothing.
        if (PlayerPrefs.GetInt("Level_Locked") > 0)
        {
            print("print showing admob interstitial and banner at Main Menu...........");
            AdsManager.ShowAdmobInterstitial();
            // The coroutine is found by its string name, so renaming showLoadingLevels breaks this
            // call with no compile error. levelNumber is set after this call but is still read in
            // time, because the coroutine first yields for four seconds.
            StartCoroutine("showLoadingLevels");
            ShowLoading.SetActive(true);
            levelNumber = 1;
        }
    }


    public void Goto_Level2()
    {
        if (PlayerPrefs.GetInt("Level_Locked") > 1)
        {
            print("print showing admob interstitial and banner at Main Menu...........");
            AdsManager.ShowAdmobInterstitial();
            StartCoroutine("showLoadingLevels");
            ShowLoading.SetActive(true);
            levelNumber = 2;
        }
    }


    public void Goto_Level3()
    {
        if (PlayerPrefs.GetInt("Level_Locked") > 2)
        {
            print("print showing admob interstitial and banner at Main Menu...........");
            AdsManager.ShowAdmobInterstitial();
            StartCoroutine("showLoadingLevels");
            ShowLoading.SetActive(true);
            levelNumber = 3;
        }
    }


    public void Goto_Level4()
    {
        if (PlayerPrefs.GetInt("Level_Locked") > 3)
        {
            print("print showing admob interstitial and banner at Main Menu...........");
            AdsManager.ShowAdmobInterstitial();
            StartCoroutine("showLoadingLevels");
            ShowLoading.SetActive(true);
            levelNumber = 4;
        }
    }


    public void Goto_Level5()
    {
        if (PlayerPrefs.GetInt("Level_Locked") > 4)
        {
            print("print showing admob interstitial and banner at Main Menu...........");
            AdsManager.ShowAdmobInterstitial();
            StartCoroutine("showLoadingLevels");
            ShowLoading.SetActive(true);
            levelNumber = 5;
        }
    }


    public void Goto_Level6()
    {
        if (PlayerPrefs.GetInt("Level_Locked") > 5)
        {
            print("print showing admob interstitial and banner at Main Menu...........");
            AdsManager.ShowAdmobInterstitial();
            StartCoroutine("showLoadingLevels");
            ShowLoading.SetActive(true);
            levelNumber = 6;
        }
    }


    public void Level_Load()
    {
        // levelNumber is used directly as the build index, so the scene for level N must sit at
        // index N in the build settings.
        Application.LoadLevel(levelNumber);
    }


    /// <summary>
    /// Shows the large native activity indicator, waits, then loads the chosen level. A second tap
    /// during the wait starts another copy, and the last levelNumber assigned is the one loaded.
    /// </summary>
    IEnumerator showLoadingLevels()
    {
        Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
        Handheld.StartActivityIndicator();
        // WaitForSeconds counts scaled time, so a Time.timeScale of 0 would hold the load back
        // indefinitely.
        yield return new WaitForSeconds(4);
        print("Now runing...");
        Level_Load();
    }
}
