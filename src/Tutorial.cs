/*
 * Runs a step-by-step tutorial driven by tutorialLevel. Update watches for each step's input
 * (mouse movement, W, enough wood, Tab, two left clicks), then plays Tutorial_Done, raises the
 * level and starts startTutorial. After a one-second wait, that coroutine shows the screen, plays
 * Tutorial and sets the text for the current level. Because the level is raised in the same frame
 * the coroutine starts, the text shown is the one for the new level.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Tutorial : MonoBehaviour
{
    public GameObject tutorialScreen;
    public Animator tutorialAnimator;
    public Text tutorialText;
    public int tutorialLevel;
    void Start()
    {
        StartCoroutine(startTutorial());
    }
    public void runTutorial()
    {
        StartCoroutine(startTutorial());
    }

    IEnumerator startTutorial()
    {

        yield return new WaitForSeconds(1);
        tutorialScreen.SetActive(true);
        tutorialAnimator.Play("Tutorial");


        if (tutorialLevel == 1)
        {
            tutorialText.text = "Use mouse to look around. \n [ Mouse ]";
        }


        if (tutorialLevel == 2)
        {
            tutorialText.text = "WSAD to move. \n [ W, S, A, D ]";
        }
        if (tutorialLevel == 3)
        {
            tutorialText.text = "Cut down a tree \n [ LMB ]";
        }
        if (tutorialLevel == 4)
        {
            tutorialText.text = "Open bulid menu \n [ Tab ]";
        }
        if (tutorialLevel == 5)
        {
            tutorialText.text = "Choose crafting \n [ LMB ]";
        }
        if (tutorialLevel == 6)
        {
            tutorialText.text = "Bulid crafting \n [ LMB ]";
        }
        // At level 7 Update starts this coroutine every frame, and each run shows and then hides
        // the screen in the same step, so it stays hidden.
        if (tutorialLevel == 7)
        {
            tutorialText.text = "This is end of tutorial.";
            tutorialScreen.SetActive(false);
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetAxis("Mouse X") > 0 && tutorialLevel == 1)
        {
            StartCoroutine(startTutorial());
            tutorialAnimator.Play("Tutorial_Done");
            tutorialLevel = 2;
        }
        if (Input.GetKeyUp(KeyCode.W) && tutorialLevel == 2)
        {
            StartCoroutine(startTutorial());
            tutorialAnimator.Play("Tutorial_Done");
            tutorialLevel = 3;
        }
        // The threshold of 11 is met by one tree at the default treeValue of 12: starting from 0
        // wood, one felled tree gives 12 and passes this step.
        if (PlayerPrefs.GetInt("wood_resouces") > 11 && tutorialLevel == 3)
        {
            StartCoroutine(startTutorial());
            tutorialAnimator.Play("Tutorial_Done");
            tutorialLevel = 4;
        }
        if (Input.GetKeyUp(KeyCode.Tab) && tutorialLevel == 4)
        {
            StartCoroutine(startTutorial());
            tutorialAnimator.Play("Tutorial_Done");
            tutorialLevel = 5;
        }
        if (Input.GetMouseButtonUp(0) && tutorialLevel == 5)
        {

            StartCoroutine(startTutorial());
            tutorialAnimator.Play("Tutorial_Done");
            tutorialLevel = 6;
        }
        else if (Input.GetMouseButtonUp(0) && tutorialLevel == 6)
        {
            StartCoroutine(startTutorial());
            tutorialAnimator.Play("Tutorial_Done");
            tutorialLevel = 7;
        }
        if (tutorialLevel == 7)
        {
            tutorialAnimator.Play("Tutorial_Done");
            StartCoroutine(startTutorial());
        }
       
    }
}
