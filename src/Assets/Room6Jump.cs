/*
 * Runs a timed stepping game. setGameStart arms it, and after a 5-second delay a 5-second
 * countdown begins. Each collision with a wayCube marked correct whose corrIndex equals nowIndex
 * plays a sound, refills the timer and advances nowIndex. A wrong cube or an expired timer calls
 * endGame, which resets to 1. Reaching 6 opens the way and shuts the game down for good. The
 * material color shows the state: blue means waiting, yellow running, green failed and cyan
 * solved.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Room6Jump : MonoBehaviour
{
    //当前下标
    public int nowIndex;
    //游戏开始
    public bool gameStatus;
    //计时器
    public float gameTimer;
    /// <summary>
    /// Ensures a timeout calls endGame only once per run; setGame clears it.
    /// </summary>
    bool outTime;
    /// <summary>
    /// Blocks a second setGameStart while one is pending or running; endGame clears it so the game
    /// can be rearmed.
    /// </summary>
    bool readyStartGame;

    public MeshRenderer meshRenderer;
    public AudioSource audioSourceWrong;
    public AudioSource audioSourceRight;
    public Animator animator;
    public bool closed;

    public JumpGameStart jumpGameStart;

    // Start is called before the first frame update
    void Start()
    {
        gameTimer = 5;
    }

    // Update is called once per frame
    void Update()
    {
        if (gameStatus == true)
        {
            meshRenderer.material.color = Color.yellow;
            gameTimer = gameTimer - Time.deltaTime;
            if (gameTimer < 0 && outTime == false)
            {
                endGame();
                outTime = true;
            }
        }

        // Checked every frame, whether or not a run is active; starting from 1, five correct cubes
        // in order (1 to 5) bring nowIndex to 6.
        if (nowIndex == 6)
        {
            jumpGameStart.enabled = false;
            closed = true;
            animator.enabled = true;
            meshRenderer.material.color = Color.cyan;
            enabled = false;
        }
    }

    /// <summary>
    /// 游戏失败，重置
    /// </summary>
    public void endGame()
    {
        // Once solved, failures no longer reset anything.
        if (!closed)
        {
            meshRenderer.material.color = Color.green;
            audioSourceWrong.Play();
            readyStartGame = false;
            nowIndex = 1;
            gameStatus = false;
        }
 
    }
    /// <summary>
    /// 开启游戏
    /// </summary>
    public void setGameStart()
    {
        if (!closed && !readyStartGame)
        {
            meshRenderer.material.color = Color.blue;
            readyStartGame = true;
            StartCoroutine(setGame());
        }
    }
    IEnumerator setGame()
    {
        if (!closed)
        {
            // The countdown starts only after this 5-second delay, during which the material stays
            // blue.
            yield return new WaitForSeconds(5f);
            gameTimer = 5;
            outTime = false;
            gameStatus = true;
        }
    }

    private void OnCollisionEnter(Collision collision)
    {
        if (!closed)
        {
            if (gameStatus)
            {
                if (collision.transform.GetComponent<wayCube>())
                {
                    if (collision.transform.GetComponent<wayCube>().corrCube == true)
                    {
                        if (collision.transform.GetComponent<wayCube>().corrIndex == nowIndex)
                        {
                            audioSourceRight.Play();
                            // Each correct step gets a fresh 5 seconds.
                            gameTimer = 5;
                            nowIndex++;
                        }
                        else
                        {
                            endGame();
                        }
                    }
                    else
                    {
                        endGame();
                    }
                }
            }
        }
    }
}
