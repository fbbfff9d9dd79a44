/*
 * Tracks level progress, health and score for the current scene, drives the HUD from them each
 * frame, and opens the completion, failure and pause dialogs. Awake sets the static Instance,
 * resets the score and picks the target count from the scene name, while other code raises
 * achievedTarget and health or sets isDead. Update schedules MissionComplete or MissionFailed two
 * seconds after the goal is met or death occurs, and isFinished makes this happen once. The scene
 * buttons load scenes asynchronously by build index.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour 
{
	public static GameManager Instance;
	public GameObject pauseDialog;
	public GameObject completeDialog;
	public GameObject failDialog;
	public GameObject loading;
	public float totalTarget;
	public float achievedTarget;
	public float health;
	public float score;
	public float headShots;
	public bool isFinished;
	public bool isDead;
	public Text targetText;
	public Text levelText;
	public Text ammoText;
	public Text scoreText;
	public Text headshotText;
	public Slider healthSlider;
	public Slider targetSlider;

	void Awake () 
	{ 
		Instance = this;
		// Time.timeScale is global and Pause sets it to 0, so a scene loaded while paused would
		// otherwise stay frozen.
		Time.timeScale = 1; 
		headShots = score = 0;
		levelText.text = "Level: " + Application.loadedLevel;
		SetTargetByLevel();

		// Both ads repeat every 60 seconds, first after 30 and 60 seconds.
		InvokeRepeating("ShowChartboost", 30, 60);
		InvokeRepeating("ShowAdColony", 60, 60);
	}	
	

	void ShowChartboost()
	{
		AdsManager.Instance.showChartboostInters();
	}

	void ShowAdColony()
	{
		AdsManager.Instance.showAdcolonyVideoAd();
	}

	void SetTargetByLevel () 
	{
		// Scene names not listed leave totalTarget at its serialized value.
		if (Application.loadedLevelName == "Level1") 
		{
			totalTarget = 10;
		}

		if (Application.loadedLevelName == "Level2") 
		{
			totalTarget = 10;
		}

		if (Application.loadedLevelName == "Level3") 
		{
			totalTarget = 20;
		}

		if (Application.loadedLevelName == "Level4") 
		{
			totalTarget = 30;
		}
	}

	void Update () 
	{ 
		healthSlider.value = Mathf.Lerp(healthSlider.value, health, 0.2f);

		// Completion is checked before death, so if both hold in the same frame only
		// MissionComplete runs.
		if(!isFinished && achievedTarget >= totalTarget)
		{
			isFinished = true;
			Invoke("MissionComplete", 2);
		}

		if(!isFinished && isDead)
		{
			isFinished = true;
			Invoke("MissionFailed", 2);
		}

		scoreText.text = score.ToString();
		headshotText.text = headShots.ToString();
		// For example, 7 of 20 targets gives 700/20, shown as 35%.
		targetText.text = ((int)((achievedTarget * 100)/totalTarget)).ToString() + "%" ;
		targetSlider.value = Mathf.Lerp(targetSlider.value, (achievedTarget * 100)/totalTarget, 0.1f);
	}
	

	public void MissionComplete(){
		AdsManager.Instance.showAdcolonyVideoAd();

		// Stores the build index of the finished scene.
		PlayerPrefs.SetInt("LevelCompleted",Application.loadedLevel);
		if (Application.loadedLevelName == "Level1") 
		{
			Application.LoadLevel("Level1Outro");
		}

		// Level1 goes to its outro scene, while the later levels show the dialog in place.
		if (Application.loadedLevelName == "Level2" || Application.loadedLevelName == "Level3" || Application.loadedLevelName == "Level4") 
		{
			completeDialog.SetActive(true);
		}
    }

    public void MissionFailed(){
		AdsManager.Instance.showChartboostInters();
		failDialog.SetActive(true);
    }

    public void Pause()
	{
		AdsManager.Instance.ShowAdMobIntertitial();
        pauseDialog.SetActive(true);
        Time.timeScale = 0;
    }

    public void Resume()
	{
        pauseDialog.SetActive(false);
        Time.timeScale = 1;
    }

    public void Restart()
	{
		loading.SetActive(true);
		SceneManager.LoadSceneAsync(Application.loadedLevel);
	}

	public void Quit()
	{
		loading.SetActive(true);
		SceneManager.LoadSceneAsync(0);
    }

	public void Next()
	{
		loading.SetActive(true);
		// Relies on the next level sitting at the following build index.
		SceneManager.LoadSceneAsync(Application.loadedLevel + 1);
	}

	public void Skip()
	{
		loading.SetActive(true);
		SceneManager.LoadSceneAsync(Application.loadedLevel + 1);
    }
}
