/*
 * Runs one level at a time and is reached by other scripts through the static instance. Awake
 * fills speedList. startGame picks the camera speed and sets isRunning. Play ends in gameOver or
 * nextLevel, and resetGame rebuilds the level for a fresh try or a continue. After the game-over
 * animation, a callback chooses between the continue and restart panels and which ad elements to
 * show. isRunning, isContinueUsed and rewardedUsage are static, so they outlive a scene reload.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using EZCameraShake;
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake. Glass and HoleTrigger reach the level generator through it, so it must be
    /// set before any collision runs.
    /// </summary>
    public static GameManager instance = null;
    public List<int> speedList = new List<int>();
    public LevelGenerator levelGenerator;
    public UIManager uiManager;
    public CameraController cameraController;
    public RateManager rateManager;
    public ParticleSystem endLevelParticle;
    public GameObject backgroundStars;
    public GameObject leftBorder;
    public GameObject rightBorder;
    public static bool isRunning;
    public static bool isContinueUsed = false;
    public int laserType;
    public bool laserCanDestroy;
    public bool playerOutOfPlatform;

    /// <summary>
    /// Counts continues in a row: resetGame adds one on a continue and sets it back to 0 on a plain
    /// reset.
    /// </summary>
    public static int rewardedUsage = 0;
    public float buildModeCamSpeed = 1;
    private float timer = 0;

    private void Awake()
    {
        instance = this;
        uiManager.speedUpTimer();
        GC.Collect();

        // Must run before startGame or nextLevelInit, since both index speedList.
        ParseSpeeds();

        ApplySomeFirebaseValues();
    }

    private void ApplySomeFirebaseValues()
    {
    }

    public GameObject VideoBtn;
    public GameObject OppoVideoBtn;
    public GameObject LianXi;

    public void FirstLaunchProcess()
    {
        // A level cycle of -1 marks the first launch. The cycle is set to 0 before the coroutine
        // starts, because submitStatus checks the cycle on its first step.
        if (SaveLoadManager.getLevelCycle() == -1)
        {
            SaveLoadManager.randomizeDataLevel();
            SaveLoadManager.setLevelCycle(0);
            StartCoroutine(submitStatus('r'));
        }
    }

    public void startGame()
    {
        uiManager.panels.pnl_touch.SetActive(false);

        levelGenerator.playerController.touchController.rb.constraints = RigidbodyConstraints.None;

        // Example with speeds 100,150,160,170,180: levels below 4 use 150 * 0.0085 = 1.275.
        // Otherwise, cycle 0 uses index 1 (1.5), and cycle 3 or higher uses the last entry (1.8).
        if (SaveLoadManager.getLevel() < 4)
            cameraController.setSpeed(speedList[1] * 0.0085f);
        else if (SaveLoadManager.getLevelCycle() < speedList.Count - 1)
            cameraController.setSpeed(speedList[SaveLoadManager.getLevelCycle() + 1] / 100f);
        else
            cameraController.setSpeed(speedList[speedList.Count - 1] / 100f);
        uiManager.startGameAnim();
        isRunning = true;
    }

    private void ParseSpeeds()
    {
        var speedsText = "100,150,160,170,180";
        // int.Parse accepts surrounding spaces but throws FormatException on an empty or
        // non-numeric entry, such as one left by a trailing comma.
        var speeds = speedsText.Trim().Split(',');
        foreach (var s in speeds)
        {
            var speed = int.Parse(s);
            speedList.Add(speed);
        }
    }

    /// <summary>
    /// collision true plays the fracture effect. False, the hole case, starts dropAnimation by name
    /// so that resetGame can stop it with StopCoroutine on the same string.
    /// </summary>
    public void gameOver(bool collision = true)
    {
        VibrationManager.Vibrate(HapticTypes.Failure);
        isRunning = false;
        StartCoroutine(submitStatus('f'));
        // The callback runs only once the UI animation finishes, which is what opens the continue
        // or restart panel.
        uiManager.gameOverAnimation(onGameOverAnimCompleted);
        levelGenerator.playerController.setActive(false);
        if (collision)
            levelGenerator.playerController.fractureAnimation();
        else
            levelGenerator.playerController.StartCoroutine("dropAnimation");
    }

    public void RestartButtonOnClick()
    {
        isRunning = false;
        levelGenerator.playerController.setActive(false);
        cameraController.resetCamera();
        // Reloading the scene runs Awake again and reassigns instance; the static flags keep their
        // values.
        SceneManager.LoadScene("Game");
    }

    public void resetGame(bool isContinue = false)
    {
        if (RateManager.isCooledDown())
        {
        }
        
        // A continue keeps the current fill as already filled. A plain reset clears the fill and
        // the player colour index.
        if (isContinue)
        {
            rewardedUsage++;
            uiManager.alreadyFilled = uiManager.fillRate;
        }
        else
        {
            rewardedUsage = 0;
            uiManager.alreadyFilled = 0f;
            levelGenerator.playerColorIndex = 0;
        }

        isContinueUsed = isContinue;
        // Stops a drop animation left running after falling through a hole, before the player is
        // reactivated below.
        levelGenerator.playerController.StopCoroutine("dropAnimation");
        uiManager.txts.successRate.gameObject.SetActive(false);
        uiManager.panels.pnl_touch.SetActive(true);
        uiManager.speedUpTimer();
        uiManager.closePercentageTexts();
        // Pending shakes are cleared before the camera reset so leftover shake offsets do not move
        // the reset camera.
        CameraShaker.Instance.cameraShakeInstances.Clear();
        cameraController.resetCamera();
        levelGenerator.destroyLevel();
        levelGenerator.playerController.setActive(true);
        uiManager.handAnimation.SetActive(true);
        uiManager.setActivePanel(uiManager.panels.pnl_menu, true, 1f);

        uiManager.resetFillAmount();

        /** Update ads Switcher **/
        ClickObject.IsVideo();
    }

    private void onGameOverAnimCompleted()
    {
        // The continue panel is offered only when a video ad is reported as available.
        if (ClickObject.hasVideo)
        {
            uiManager.openContinuePanel();
        }
        else
        {
            uiManager.openRestartPanel();
        }
        
        // For the two channel values checked here, a native ad replaces the banner when it can
        // show, and VideoBtn is shown alongside it. All other channels get the banner with
        // VideoBtn hidden.
        if (ClickObject.ChannelName == ClickObject.AndroidChannelName.Oppo ||
            ClickObject.ChannelName == ClickObject.AndroidChannelName.XiaoMi)
        {
            if (ClickObject.GetNativeCanShow())
            {
                ClickObject.HideBanner();
                ClickObject.ShowNativeAd();
                VideoBtn.SetActive(true);
            }
            else
            {
                ClickObject.ShowBanner();
                VideoBtn.SetActive(false);
            }
            
        }
        else
        {
            ClickObject.ShowBanner();
            VideoBtn.SetActive(false);
        }
         
    }

    public void ClickNativeAd()
    {
        ClickObject.ClickNativeAd();

        VideoBtn.SetActive(false);
    }

    public void nextLevel()
    {
        VibrationManager.Vibrate(HapticTypes.Success);
        StartCoroutine(submitStatus('s'));
        endLevelParticle.Play();
        // Reads the current mesh colour before the material is swapped below; reversing these
        // steps would copy the glow material's own colour.
        levelGenerator.playerController.glowMaterial.color =
            levelGenerator.playerController.GetComponent<MeshRenderer>().material.color.WithAlpha(0.33f);
        levelGenerator.playerController.GetComponent<MeshRenderer>().material =
            levelGenerator.playerController.glowMaterial;
        AdjustManager.LogEvent("lvl" + SaveLoadManager.getLevel());
        levelGenerator.bestHeight = 0;
        uiManager.imgs.img_bar.fillAmount = 1f;
        // Started by name, so it can be stopped by the same string.
        StartCoroutine("nextLevelInit");
    }

    public void OnContinueButtonClick()
    {
        ClickObject.ShowVideo();
        
        if (ClickObject.ChannelName == ClickObject.AndroidChannelName.Oppo ||
            ClickObject.ChannelName == ClickObject.AndroidChannelName.XiaoMi)
        {
            ClickObject.HideNativeAd();
            ClickObject.ShowBanner();
            instance.VideoBtn.SetActive(false);
        }
    }

    public void inters()
    {
        ClickObject.OnIntersClick();
    }

    private static int Index;
    private IEnumerator nextLevelInit()
    {
        Index++;
        Index %= 2;
        Index = 0;
        if (Index == 0)
        {
            // Invoke calls inters by method name 0.8 s later, while the end-of-level particles
            // play.
            Invoke("inters", 0.8f);
        }
        // Play stops at once. The 1.5 s wait lets the particle effect run before the level
        // advances.
        isRunning = false;
        levelGenerator.playerController.setActive(false);

        yield return new WaitForSeconds(1.5f);
        endLevelParticle.Stop();
        endLevelParticle.Clear();
        SaveLoadManager.increaseLevel();

        // Integer division groups levels by speedList[0]. With 100, levels 1–100 give 0. If the
        // level becomes 101, (101 - 1) / 100 = 1, which exceeds a stored cycle of 0. Then, if the
        // end-game panel is enabled, the cycle becomes 1 and that panel opens instead of
        // resetGame.
        if ((SaveLoadManager.getLevel() - 1) / speedList[0] > SaveLoadManager.getLevelCycle() &&
            uiManager.isEndGameShown)
        {
            SaveLoadManager.setLevelCycle((SaveLoadManager.getLevel() - 1) / speedList[0]);
            uiManager.openEndGamePanel();
        }
        else
        {
            resetGame();
        }
    }

    public void SubmitAfterEndGame()
    {
    }

    private IEnumerator submitStatus(char c)
    {
        // Sends nothing unless the save marks a data source, submitData is true and the cycle is 0
        // or less.
        if (!SaveLoadManager.isDataSource() || !submitData || SaveLoadManager.getLevelCycle() > 0)
            yield break;

        var link = "http://stats.example/log3d.php?level=" + levelGenerator.levelNumber + "&status=";

        // 'p' and 's' report success, 'f' reports fail and 'r' reports reached; any other
        // character sends nothing. Yielding the WWW object waits until the request completes.
        if (c == 'p' || c == 's')
        {
            var www = new WWW(link + "success");
            yield return www;
        }
        else if (c == 'f')
        {
            var www = new WWW(link + "fail");
            yield return www;
        }
        else if (c == 'r')
        {
            var www = new WWW(link + "reached");
            yield return www;
        }
    }

    /// <summary>
    /// Gates submitStatus; while false, the coroutine ends at its first check.
    /// </summary>
    private bool submitData = false;
}
