/*
 * Tracks the current run's score and switches between menu, play and game-over states by enabling
 * and disabling the bird, the pipe spawner, the scoreboard and the screen objects. The best score
 * is kept in PlayerPrefs under the "high" key. startGame resets the score and turns on play.
 * gameOver saves the high score, shows the final score, resets and hides the bird and stops the
 * spawner. Other scripts read isGame to decide when pipes spawn and isgameOver to clear pipes that
 * are still moving.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LogicScript : MonoBehaviour
{
    public int playerScore;
    public Text scoreText;
    public GameObject gameOverScreen;
    public GameObject mainMenuScreen;
    public GameObject birb;
    public GameObject pipeSpawner;
    public Scene startScene;
    public birbScript birbS;
    public bool isgameOver = false;
    public Text highScoreText;
    public GameObject scoreBoard;
    public int highScore;
    public Text gameOverScore;
    public bool isGame;
    private float difficultyLevel;
    // Start is called before the first frame update
    void Start()
    {
        highScoreText.text = "High Score: " + getHighScore().ToString();
    }

    [ContextMenu("Increase Score")]
    public void addScore() {
        // Adds one point, the same amount a bird passing a pipe gap scores.
        addScore(1);
    }

    public void addScore(int scoreToAdd) {
        playerScore += scoreToAdd;
        scoreText.text = playerScore.ToString();
    }

    public void restartGame() {
        gameOverScreen.SetActive(false);
        isgameOver =false;
        startGame();
    }

    public void gameOver() {
        isGame = false;
        setHighScore();
        scoreBoard.SetActive(false);
        gameOverScore.text = "Score : " + playerScore.ToString();
        isgameOver = true;
        gameOverScreen.SetActive(true);
        birbS.isAlive = false;
        birbS.reset();
        birb.SetActive(false);
        pipeSpawner.SetActive(false);
    }

    public void startGame() {
        isGame = true;
        scoreBoard.SetActive(true);
        playerScore = 0;
        scoreText.text = playerScore.ToString();
        birbS.isAlive = true;
        birb.SetActive(true);
        pipeSpawner.SetActive(true);
        mainMenuScreen.SetActive(false);
    }

    public void menu() {
        Scene loadedLevel = SceneManager.GetActiveScene();
        // Reloading the active scene by name returns every object to its state as saved in the
        // scene.
        SceneManager.LoadScene(loadedLevel.name);
        highScoreText.text = "High Score: " + getHighScore().ToString();
    }

    /// <summary>
    /// Stores the score only when it beats the saved value, except when no key exists yet; then the
    /// first finished run becomes the record, even with a score of 0.
    /// </summary>
    public void setHighScore() {
        if (PlayerPrefs.HasKey("high")) {
            highScore = PlayerPrefs.GetInt("high");
            if (playerScore > highScore) {
                PlayerPrefs.SetInt("high", playerScore);
            }
            PlayerPrefs.Save();
        } else {
            PlayerPrefs.SetInt("high", playerScore);
        }
    }

    public int getHighScore() {
        // PlayerPrefs returns 0 here when no high score has been stored yet.
        return PlayerPrefs.GetInt("high");
    }

}
