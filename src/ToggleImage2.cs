/*
 * Swaps the sprite on one Image through three replacements on successive E presses, then loads the
 * "tobecontinue" scene after a fourth E press. Pressing B skips straight to that scene load. The
 * private step counter, starting at 0, tracks progress, so each E press advances only one stage.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class ToggleImage2 : MonoBehaviour
{
    public Image original;

    public Sprite newSprite1;
    public Sprite newSprite2;
    public Sprite newSprite3;

    /// <summary>
    /// Values 0 to 2 mean the next E shows sprite 1 to 3, value 3 waits for one more E, and value 4
    /// loads the next scene.
    /// </summary>
    private int step;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.B))
        {
            // The step checks run after this, so pressing B loads the scene in this same frame.
            step = 4;
        }
        if (step == 0)
        {
            if (Input.GetKeyDown(KeyCode.E))
            {
                NewImage1();
                step = step + 1;
            }
        }
        else if (step == 1)
        {
            if (Input.GetKeyDown(KeyCode.E))
            {
                NewImage2();
                step = step + 1;
            }
        }
        else if (step == 2)
        {
            if (Input.GetKeyDown(KeyCode.E))
            {
                NewImage3();
                step = step + 1;
            }
        }
        else if (step == 3)
        {
            if (Input.GetKeyDown(KeyCode.E))
            {
                // This press changes no sprite. It only moves to the scene load on the next frame.
                step = step + 1;
            }
        }
        else if (step == 4)
        {
            // This runs every frame while step is 4, until the scene load takes effect.
            Next();
        }


    }
    public void NewImage1()
    {
        original.sprite = newSprite1;
    }

    public void NewImage2()
    {
        original.sprite = newSprite2;
    }

    public void NewImage3()
    {
        original.sprite = newSprite3;
    }
    public void Next()
    {
        SceneManager.LoadScene("tobecontinue");
    }
}
