/*
 * Handles the game-over flow: plain restart, revives paid with score or gems, and revives through
 * rewarded video. Score and gems are read back from PlayerPrefs into the static continueScore and
 * continueGems, which belong to the class and so survive the reload of scene 3. reviveButton
 * counts its calls on this instance and charges a rising cost, trying score first, then gems, and
 * opens the rewarded-video panel when neither is enough. Every revive path calls
 * InstantiatingCharacter on the Player's CharacterController component. Update fetches that
 * component again each frame.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class RestartGameOnClick : MonoBehaviour {

    public GameObject gameStatsPanel;
    public GameObject tryAgainPanel;
    public CharacterController cc;
    public GameObject revive;
    public static int continueGems;
    public static int continueScore = 0;
    /// <summary>
    /// Score that reviveButton saves to PlayerPrefs at its end.
    /// </summary>
    public static int continueS;
    public GameObject rewardedRetreive;
    int delay=5;
    int retriveRewardVideoCheck;
    int counterGems = 1;
    int resetScore;
    /// <summary>
    /// Instance field, so the revive count starts again at 0 when the scene reloads and a new
    /// instance is created.
    /// </summary>
    int counter;
    int totalScore;
    public static RestartGameOnClick rev;



    void Start()
    {
        if (rev == null) { rev = this;}
    }
    void Update()
    {
        // Fetched every frame so cc follows the current Player object. The call throws if none is
        // tagged Player.
        cc = GameObject.FindGameObjectWithTag("Player").GetComponent<CharacterController>();      
    }
   public void RestartGame()
    {
         
       
        // resetScore is never assigned in this class, so it stays 0: the saved score becomes 0 and
        // continueScore reads back 0.
        PlayerPrefs.SetInt("score", resetScore);
        
            continueScore= PlayerPrefs.GetInt("score", 0);
        
         continueGems = PlayerPrefs.GetInt("gems", 0);
        // The end-of-game interstitial is shown before sceneLoad plays the click and loads build
        // index 3.
        MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
        sceneLoad();
        Analytics.LogEvent("Level", "Restarts", 0);

    }

    public void retrive()
    {
        // The rewarded video is requested and shown right away, and the revive below runs without
        // waiting for the video to finish.
        MoPubAds.requestRewardVideo(MoPubAds._rewardedOnSkipLevel);
        gameStatsPanel.SetActive(false);
        MoPubAds.showRewardVideo(MoPubAds._rewardedOnSkipLevel);
        cc.InstantiatingCharacter();

            continueScore = PlayerPrefs.GetInt("score", 0);
        
        continueGems = PlayerPrefs.GetInt("gems", 0);


    }



    public void retriveWhenRewardedFails()
    {
        // Fallback for when the rewarded video fails: shows the interstitial instead and hides the
        // rewarded panel.
        MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
        gameStatsPanel.SetActive(false);
        rewardedRetreive.SetActive(false);
                cc.InstantiatingCharacter();

            continueScore = PlayerPrefs.GetInt("score", 0);
       
        continueGems = PlayerPrefs.GetInt("gems", 0);
    }


    public IEnumerator wait()
    {
        Debug.Log("coroutine called");
         // Runs only when started with StartCoroutine. WaitForSeconds counts scaled time, so a
         // timeScale of 0 stalls it.
         yield return new WaitForSeconds(2);
        Debug.Log("Wait");
       sceneLoad();
    }
    public void sceneLoad()
    {
        SoundManager.instance.PlaybuttonSound(SoundManager.instance.buttonClick);
        SceneManager.LoadScene(3);
    }

    public void reviveButton()
    {
        Analytics.LogEvent("Level", "Revive", 0);
        counter = counter + 1;
        // Saves the live score first, so the thresholds below compare against this run's score.
        PlayerPrefs.SetInt("score", ScoreCalculator.score);
        continueScore = ScoreCalculator.score;
        // Cost by revive number: 1st costs 10 score or 2 gems, 2nd 20 or 4, 3rd 50 or 10, and
        // every later one 100 or 20.
        if (counter == 1) {
            
            if (PlayerPrefs.GetInt("score",0)>=10)
            {
                cc.InstantiatingCharacter();
            
                continueScore = PlayerPrefs.GetInt("score", 0);
            
                continueGems = PlayerPrefs.GetInt("gems", 0);
                gameStatsPanel.SetActive(false);
               // For example, with a score of 12 on the first revive, func(10) leaves 2, and the
               // lines at the end save that 2.
               func(10);
            }
            else if (PlayerPrefs.GetInt("gems", 0) >= 2)
            {
                cc.InstantiatingCharacter();
            
                continueScore = PlayerPrefs.GetInt("score", 0);
            
                continueGems = PlayerPrefs.GetInt("gems", 0);
                gameStatsPanel.SetActive(false);
                // For example, with a score of 5 and 3 gems, the score check fails, and funcGem(2)
                // leaves 1 gem.
                funcGem(2);
            }
            else
            {
                // The counter has already advanced, so the next press is priced at the next tier
                // even if no revive happened.
                rewardedVideoTrue();
            }
        }
        else if (counter == 2)
        {
            if (PlayerPrefs.GetInt("score",0)>=20)
            {
                cc.InstantiatingCharacter();
            
                continueScore = PlayerPrefs.GetInt("score", 0);
            
                continueGems = PlayerPrefs.GetInt("gems", 0);
                gameStatsPanel.SetActive(false);
func(20);
            }
   else if (PlayerPrefs.GetInt("gems", 0) >= 4)
            {
                cc.InstantiatingCharacter();
           
                continueScore = PlayerPrefs.GetInt("score", 0);
            
                continueGems = PlayerPrefs.GetInt("gems", 0);
                gameStatsPanel.SetActive(false);
                funcGem(4);
            }
            else
            {
                rewardedVideoTrue();
            }

        }
        else if (counter == 3)
        {
            if (PlayerPrefs.GetInt("score", 0) >= 50)
            {
                cc.InstantiatingCharacter();
             
                continueScore = PlayerPrefs.GetInt("score", 0);
               
                continueGems = PlayerPrefs.GetInt("gems", 0);
                gameStatsPanel.SetActive(false);
               func(50);
            }
   else if (PlayerPrefs.GetInt("gems", 0) >= 10)
            {
                cc.InstantiatingCharacter();
              
                continueScore = PlayerPrefs.GetInt("score", 0);
             
                continueGems = PlayerPrefs.GetInt("gems", 0);
                gameStatsPanel.SetActive(false);
                funcGem(10);
            }
            else
            {
                rewardedVideoTrue();
            }
        }
        else if ( counter>=4)
        {
            if (PlayerPrefs.GetInt("score", 0) >= 100)
            {
                cc.InstantiatingCharacter();
               
                continueScore = PlayerPrefs.GetInt("score", 0);
              
                continueGems = PlayerPrefs.GetInt("gems", 0);
                gameStatsPanel.SetActive(false);
                func(100);
            }
 
   else if (PlayerPrefs.GetInt("gems", 0) >= 20)
            {
                cc.InstantiatingCharacter();
              
                continueScore = PlayerPrefs.GetInt("score", 0);
                
                continueGems = PlayerPrefs.GetInt("gems", 0);
                gameStatsPanel.SetActive(false);
                funcGem(20);
            }
            else
            {
                rewardedVideoTrue();
            }
        }

        // This always runs. When every branch fell through to rewardedVideoTrue, it stores the live
        // score, which the rewarded revive brings the runner back with.
        continueS = continueScore;
        PlayerPrefs.SetInt("score", continueS);

    }


    public void func(int val)
    {
        // Subtracts the cost from continueScore and pushes the result into ScoreCalculator.score.
        // reviveButton then saves it.
        continueScore -= val;
        ScoreCalculator.score = continueScore;

    }

    public void funcGem(int val)
    {
        // Updates the gem count held by GemsScore. This method writes no PlayerPrefs key.
        continueGems -= val;
        GemsScore._gmS.gem = continueGems;
    }


    public void videoComplete()   
    {
        Debug.Log("complete");
        // Revives once the video finishes and reloads the score that reviveButton saved.
        cc.InstantiatingCharacter();
        continueScore = PlayerPrefs.GetInt("score", 0);
        continueGems = PlayerPrefs.GetInt("gems", 0);

    }
    public void rewardedVideoTrue()
    {
        // Swaps the revive button for the rewarded-video panel and sets up the rewarded unit.
        revive.SetActive(false);
        rewardedRetreive.SetActive(true);
        retriveRewardVideoCheck = 0;
        MoPubAds.initializeRewardVideo(MoPubAds._rewardedOnSkipLevel);

    }
}
