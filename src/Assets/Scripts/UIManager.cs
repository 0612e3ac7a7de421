/*
 * Drives the game's UI: it shows and hides the menu, continue, restart and end-game panels and
 * fills the progress bar. At game over it sets the bar and percentage from the level generator's
 * best height over its column count, then calls the given callback one second later. Closing the
 * continue panel either resets the game or opens the restart panel.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class UIManager : MonoBehaviour
{
    [Serializable]
    public class Panels
    {
        public GameObject pnl_touch, pnl_menu, pnl_continue, pnl_restart, pnl_endGame;
    }

    [Serializable]
    public class Texts
    {
        public Text successRate;
    }

    [Serializable]
    public class Images
    {
        public Image img_bar;
    }

    public Panels panels;
    public Texts txts;
    public Images imgs;
    public GameObject handAnimation;
    public float fillRate;
    public float alreadyFilled;
    public bool isEndGameShown;

    public void speedUpTimer()
    {
        Time.timeScale = 1;
    }

    public void startGameAnim()
    {
        panels.pnl_menu.SetActive(false);
        handAnimation.SetActive(false);
    }

    public void gameOverAnimation(Action onComplete)
    {
        var levelGenerator = GameManager.instance.levelGenerator;
        // The cast to float keeps this from being integer division; for example, a best height of
        // 3 over 5 columns gives 0.6, shown as 60%.
        fillRate = (float)levelGenerator.bestHeight / levelGenerator.data_column_length;
        imgs.img_bar.fillAmount = fillRate;
        txts.successRate.text = Mathf.RoundToInt(fillRate * 100) + "%";
        txts.successRate.gameObject.SetActive(true);
        StartCoroutine(afterPause(onComplete));
    }

    private IEnumerator afterPause(Action onComplete)
    {
        yield return new WaitForSeconds(1f);
        onComplete();
    }

    public void closePercentageTexts()
    {
        txts.successRate.text = string.Empty;
    }

    public void setActivePanel(GameObject panel, bool active, float duration)
    {
        panel.SetActive(active);
    }

    public void resetFillAmount()
    {
        // Sets the bar back to alreadyFilled instead of emptying it.
        imgs.img_bar.fillAmount = alreadyFilled;
    }

    public void openContinuePanel()
    {
        panels.pnl_continue.SetActive(true);
    }

    public void openRestartPanel()
    {
        panels.pnl_restart.SetActive(true);
    }

    public void openEndGamePanel()
    {
        panels.pnl_endGame.SetActive(true);
    }

    public void closeContinuePanel(bool continued)
    {
        panels.pnl_continue.SetActive(false);
        // True resets the current game through GameManager; false moves on to the restart panel.
        if (continued)
            GameManager.instance.resetGame(true);
        else
            openRestartPanel();
    }
}
