/*
 * Times the run and ends it. Update adds frame time until setGameEnd starts the fade, which raises
 * this Image's alpha by 0.01 every 0.01 s (about 100 steps, one second or more). It then shows the
 * end panel, frees the cursor, saves the time through GameDataSave and prints whole seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class blackCanvas : MonoBehaviour
{
    private float alphaTimer;
    private Image thisImage;
    public float gameCostTime;
    public GameObject gamePanel;
    private bool gameTimeEnd;
    public Text costTime;
    public PlayerMove playerMove;
    public GameDataSave gameDataSave;
    // Start is called before the first frame update
    void Start()
    {
        thisImage = GetComponent<Image>();

    }

    // Update is called once per frame
    void Update()
    {
        if (!gameTimeEnd)
        {
            gameCostTime += Time.deltaTime;
        }
    }
    public void setGameEnd()
    {
        StartCoroutine(gameBlack());
    }
    IEnumerator gameBlack()
    {
        gameTimeEnd = true;
        while (alphaTimer < 1)
        {
            thisImage.color = new Color(0, 0, 0, alphaTimer);
            alphaTimer += 0.01f;
            yield return new WaitForSeconds(0.01f);
        }
        gamePanel.SetActive(true);
        Cursor.lockState = CursorLockMode.None;
        Cursor.visible = true;
        gameDataSave.saveData(gameCostTime);
        // Truncates, so 125.7 s shows as Cost:125 s, while the full float is what gets saved.
        costTime.text = "Cost:"+((int)gameCostTime) + " s";
    }
    public void GameRestart()
    {
        SceneManager.LoadScene(0);
    }
}
