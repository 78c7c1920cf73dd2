/*
 * Runs one level's driving scene: Awake places the Truck-tagged object and turns on one route from
 * the level chosen in LevelManager, and Start loads that level's time limit into a countdown.
 * Update lowers the countdown each frame and redraws it as "MM : SS", opening the lose dialog once
 * it reaches zero. The button handlers for pause, resume, restart, menu, next level and camera
 * toggle all work through Time.timeScale, which is 0 while a dialog freezes play and must be set
 * back to 1 before any scene load.
 */
using CnControls;
using UnityEngine;
using UnityEngine.UI;

public class CustomController : MonoBehaviour
{
    public AudioClip OnButtonClick;
    public AudioSource audio;
    /// <summary>
    /// Indexed by level position, so Position1 uses element 0 and Position20 uses element 19; Awake
    /// needs at least 20 entries here.
    /// </summary>
    public GameObject[] Paths;
    public GameObject MainCamera;
    public GameObject TopCamera;
    
    public GameObject loading;

    bool stopTimer = false;
    public bool isFinishedLevel = false;

    /// <summary>
    /// Seconds left as a float; the 900 default is replaced in Start, first by TotalSeconds and
    /// then by the level's own Time.
    /// </summary>
    float timer = 900;
    /// <summary>
    /// Inspector default that Start copies into the timer before the level's time replaces it;
    /// after that, Update rewrites it each frame as the truncated remaining seconds.
    /// </summary>
    public int TotalSeconds = 70;
    public Text timeText;
    public int min;
    public int sec;
    /// <summary>
    /// Copied in Start so that Next can compute the following level's number from it.
    /// </summary>
    public int levelNum;
    string minsString;
    string secString;

    [Space(20)]
    public GameObject loseDialog;

    [Space(20)]
    public GameObject pauseDialog;

    int ScoreCounter;
    int RemainingTime;
    int timeforStars;
    bool isTotalScore = true;
	
	void Awake ()
    {
		// Each branch finds the first object tagged "Truck", moves and turns it to a fixed start
		// point and enables the matching route, so only one route is active per run.
		if(LevelManager.Instance.currentLevel.position == PlayerPosition.Position1)
        {
            GameObject.FindGameObjectWithTag("Truck").transform.position = new Vector3(506,3.54f,84);
            Paths[0].SetActive(true);
            GameObject.FindGameObjectWithTag("Truck").transform.rotation = Quaternion.Euler(new Vector3(0, -0.08f, 0));
            
        }
        else if (LevelManager.Instance.currentLevel.position == PlayerPosition.Position2)
        {
            GameObject.FindGameObjectWithTag("Truck").transform.position = new Vector3(512, 3.50f, 146);
            Paths[1].SetActive(true);
            GameObject.FindGameObjectWithTag("Truck").transform.rotation = Quaternion.Euler(new Vector3(0, -19.21f, 0));

        }
        else if (LevelManager.Instance.currentLevel.position == PlayerPosition.Position3)
        {
            GameObject.FindGameObjectWithTag("Truck").transform.position = new Vector3(463, 3f, 182);
            Paths[2].SetActive(true);
            GameObject.FindGameObjectWithTag("Truck").transform.rotation = Quaternion.Euler(new Vector3(0, -23, 0));

        }
        else if (LevelManager.Instance.currentLevel.position == PlayerPosition.Position4)
        {
            GameObject.FindGameObjectWithTag("Truck").transform.position = new Vector3(683, 3.54f, 38);
            Paths[3].SetActive(true);
            GameObject.FindGameObjectWithTag("Truck").transform.rotation = Quaternion.Euler(new Vector3(0, 8, 0));

        }
        else if (LevelManager.Instance.currentLevel.position == PlayerPosition.Position5)
        {
            GameObject.FindGameObjectWithTag("Truck").transform.position = new Vector3(592, 3.54f, 357);
            Paths[4].SetActive(true);
            GameObject.FindGameObjectWithTag("Truck").transform.rotation = Quaternion.Euler(new Vector3(0, -83, 0));
        }
        else if (LevelManager.Instance.currentLevel.position == PlayerPosition.Position6)
        {
            GameObject.FindGameObjectWithTag("Truck").transform.position = new Vector3(623,3.54f,40);
            Paths[5].SetActive(true);
            GameObject.FindGameObjectWithTag("Truck").transform.rotation = Quaternion.Euler(new Vector3(0, 10, 0));
                         
        }
        else if (LevelManager.Instance.currentLevel.position == PlayerPosition.Position7)
        {
            GameObject.FindGameObjectWithTag("Truck").transform.position = new Vector3(685, 3.54f, 368);
            Paths[6].SetActive(true);
            GameObject.FindGameObjectWithTag("Truck").transform.rotation = Quaternion.Euler(new Vector3(0, -85, 0));
        }
        else if (LevelManager.Instance.currentLevel.position == PlayerPosition.Position8)
        {
            GameObject.FindGameObjectWithTag("Truck").transform.position = new Vector3(819,3.54f,620);
            Paths[7].SetActive(true);
            GameObject.FindGameObjectWithTag("Truck").transform.rotation = Quaternion.Euler(new Vector3(0, -106.024f, 0));
        
        }
        else if (LevelManager.Instance.currentLevel.position == PlayerPosition.Position9)
        {
            GameObject.FindGameObjectWithTag("Truck").transform.position = new Vector3(364,3.54f, 448);
            Paths[8].SetActive(true);
            GameObject.FindGameObjectWithTag("Truck").transform.rotation = Quaternion.Euler(new Vector3(0, -174, 0));
        }
        else if (LevelManager.Instance.currentLevel.position == PlayerPosition.Position10)
        {
            GameObject.FindGameObjectWithTag("Truck").transform.position = new Vector3(645,3.54f,377);
            Paths[9].SetActive(true);
            GameObject.FindGameObjectWithTag("Truck").transform.rotation = Quaternion.Euler(new Vector3(0, -88, 0));
        }
        else if (LevelManager.Instance.currentLevel.position == PlayerPosition.Position11)
        {
            GameObject.FindGameObjectWithTag("Truck").transform.position = new Vector3(752, 3.540f, -29);
            Paths[10].SetActive(true);
            GameObject.FindGameObjectWithTag("Truck").transform.rotation = Quaternion.Euler(new Vector3(0, 40, 0));
                     
        }
        else if (LevelManager.Instance.currentLevel.position == PlayerPosition.Position12)
        {
            GameObject.FindGameObjectWithTag("Truck").transform.position = new Vector3(1009,3.540f,117);
            Paths[11].SetActive(true);
            GameObject.FindGameObjectWithTag("Truck").transform.rotation = Quaternion.Euler(new Vector3(0, -3.5f, 0));
       
        }
        else if (LevelManager.Instance.currentLevel.position == PlayerPosition.Position13)
        {
            GameObject.FindGameObjectWithTag("Truck").transform.position = new Vector3(641, 3.540f, 936);
            Paths[12].SetActive(true);
            GameObject.FindGameObjectWithTag("Truck").transform.rotation = Quaternion.Euler(new Vector3(0, -99, 0));
        }
        else if (LevelManager.Instance.currentLevel.position == PlayerPosition.Position14)
        {
            GameObject.FindGameObjectWithTag("Truck").transform.position = new Vector3(696, 3.540f, 629);
            Paths[13].SetActive(true);
            GameObject.FindGameObjectWithTag("Truck").transform.rotation = Quaternion.Euler(new Vector3(0, -4.44f, 0));
        }
        else if (LevelManager.Instance.currentLevel.position == PlayerPosition.Position15)
        {
            GameObject.FindGameObjectWithTag("Truck").transform.position = new Vector3(657, 3.540f, 634);
            Paths[14].SetActive(true);
            GameObject.FindGameObjectWithTag("Truck").transform.rotation = Quaternion.Euler(new Vector3(0f, -4.4497f, 0));
        
        }
        else if (LevelManager.Instance.currentLevel.position == PlayerPosition.Position16)
        {
            GameObject.FindGameObjectWithTag("Truck").transform.position = new Vector3(880, 3.540f, 588);
            Paths[15].SetActive(true);
            GameObject.FindGameObjectWithTag("Truck").transform.rotation = Quaternion.Euler(new Vector3(0, -104.69f, 0));
        
        }
        else if (LevelManager.Instance.currentLevel.position == PlayerPosition.Position17)
        {
            GameObject.FindGameObjectWithTag("Truck").transform.position = new Vector3(745, 3.540f, 711);
            Paths[16].SetActive(true);
            GameObject.FindGameObjectWithTag("Truck").transform.rotation = Quaternion.Euler(new Vector3(0, -15.8f, 0));
        
        }
        else if (LevelManager.Instance.currentLevel.position == PlayerPosition.Position18)
        {
            GameObject.FindGameObjectWithTag("Truck").transform.position = new Vector3(368, 3.540f, 54.61f);
            Paths[17].SetActive(true);
            GameObject.FindGameObjectWithTag("Truck").transform.rotation = Quaternion.Euler(new Vector3(0, 92.5048f, 0));
        }
        else if (LevelManager.Instance.currentLevel.position == PlayerPosition.Position19)
        {
            GameObject.FindGameObjectWithTag("Truck").transform.position = new Vector3(704, 3.540f, 649);
            Paths[18].SetActive(true);
            GameObject.FindGameObjectWithTag("Truck").transform.rotation = Quaternion.Euler(new Vector3(0, -7, 0));
        
        }
        else if (LevelManager.Instance.currentLevel.position == PlayerPosition.Position20)
        {
            GameObject.FindGameObjectWithTag("Truck").transform.position = new Vector3(924, 3.540f, 46.04f);
            Paths[19].SetActive(true);
            GameObject.FindGameObjectWithTag("Truck").transform.rotation = Quaternion.Euler(new Vector3(0, 4.2f, 0));
          
		}
		else
		{

			// Any position outside Position1 to Position20 falls back to the Position20 start
			// point and route.
			print ("Not getting transorm");

			GameObject.FindGameObjectWithTag ("Truck").transform.position = new Vector3 (924, 3.540f, 46.04f);
			Paths [19].SetActive (true);
			GameObject.FindGameObjectWithTag ("Truck").transform.rotation = Quaternion.Euler (new Vector3 (0, 4.2f, 0));
		}
    }

	// Use this for initialization
	void Start ()
    {
        timer = TotalSeconds; 
        // Time.timeScale is global and survives scene loads, so this undoes a pause left over from
        // the scene that loaded this one.
        Time.timeScale = 1;

        // The level's Time replaces the value just taken from TotalSeconds, so the inspector value
        // only counts if nothing later overrides it.
        timer = LevelManager.Instance.currentLevel.Time;
        // Integer division, for example a Time of 100 gives 33.
        timeforStars = LevelManager.Instance.currentLevel.Time/3;
        levelNum = LevelManager.Instance.currentLevel.LevelNumber;
        if (timer > 0)
        {
            // For example 125 seconds gives min 2 and sec 5; these strings are unpadded, and Timer
            // rebuilds and pads them on the first frame.
            min = ((int)timer / 60);
            sec = ((int)timer % 60);

            minsString = string.Empty + min;
            secString = string.Empty + sec;

        }
    }

    public void paused()
    {
        audio.PlayOneShot(OnButtonClick);
        pauseDialog.SetActive(true);
        // With timeScale at 0, Time.deltaTime is 0, so Update keeps running but the countdown no
        // longer drops.
        Time.timeScale = 0;
    }

    public void Resume()
    { 
        audio.PlayOneShot(OnButtonClick);
        Time.timeScale = 1;
        pauseDialog.SetActive(false);
    }

    public void Restart()
    {
        Debug.Log("Clicking");
        audio.PlayOneShot(OnButtonClick);

        // Reset before loading because timeScale would otherwise carry a 0 from a pause or lose
        // dialog into the reloaded scene.
        Time.timeScale = 1;
        loading.SetActive(true);

        // Reloads the current scene index, so Awake and Start run again and the timer restarts
        // from the level's Time.
        Application.LoadLevel(Application.loadedLevel);
    }

    public void MainMenu()
    {
        audio.PlayOneShot(OnButtonClick);

        Time.timeScale = 1;
        Application.LoadLevel(0);
    }

    /// <summary>
    /// Same as MainMenu but without the click sound.
    /// </summary>
    public void Exit()
    {
        Time.timeScale = 1;
        Application.LoadLevel(0);
    }

    public void Next()
    {
        audio.PlayOneShot(OnButtonClick);

        Time.timeScale = 1;
        // Indexes levels with the current LevelNumber, so with 1-based numbers level 3 picks
        // levels[3], the fourth entry; levels must have more entries than the current number.
        LevelManager.Instance.currentLevel = GameObject.Find("LevelController").GetComponent<LevelController>().levels[LevelManager.Instance.currentLevel.LevelNumber];
        // Numbers the chosen level from the value saved in Start, for example 3 becomes 4, before
        // scene 2 loads and reads it.
        LevelManager.Instance.currentLevel.LevelNumber = levelNum + 1;
        Debug.Log("Level Number : " + LevelManager.Instance.currentLevel.LevelNumber);
        Application.LoadLevel(2);
    }

    public void TopCameraView()
    {
        audio.PlayOneShot(OnButtonClick);
        // Swaps which camera is active; if both are on, the main branch wins and the top camera is
        // left as the only one on, and if neither is on nothing changes.
        if (MainCamera.activeSelf == true)
        {
            TopCamera.SetActive(true);
            MainCamera.SetActive(false);
        }
        
        else if(TopCamera.activeSelf == true)
        {
            MainCamera.SetActive(true);
            TopCamera.SetActive(false);
        }
        else
        {
            print("Nothing");
        }
	
	}

    // Update is called once per frame
    void Update ()
    {
        // A finished level freezes the remaining time, but Timer still redraws that frozen value
        // unless stopTimer is set.
        if (!isFinishedLevel)
        {
            timer -= Time.deltaTime;
            TotalSeconds = (int)timer;
        }

        if (!stopTimer)
        {
            Timer();
        }
    }

    public void ShowLossDialog()
    {
        loseDialog.SetActive(true);
        // Freezes the game so the timer stays at or below zero; Timer therefore keeps calling this
        // each frame, which just reactivates the same dialog.
        Time.timeScale = 0;
    }

    void Timer()
    {
        if (timer > 0)
        {
            min = ((int)timer / 60);
            // Cast to int first, so 65.7 seconds becomes 65, giving min 1 and sec 5.
            sec = ((int)timer % 60);

            minsString = string.Empty + min;
            
            secString = string.Empty + sec;
            // Turns red only in the last ten seconds, when both minutes are 0 and seconds are
            // below 10.
            if (sec < 10 && min == 0)
            {
                timeText.color = Color.red;
            }
            // Pads single digits to two, so 1 and 5 show as "01 : 05"; 12 minutes stays "12".
            if (min < 10)
            {
                minsString = "0" + minsString;
            }
            if (sec < 10)
            {
                secString = "0" + secString;
            }

            timeText.text = minsString + " : " + secString;
        }
        else
        {
            // Reached on the first frame the countdown hits zero or goes below, for example when a
            // level's Time is 0 or negative.
            ShowLossDialog();
        }
    }

}
