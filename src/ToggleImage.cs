/*
 * Swaps the sprite of a UI Image through four sprites on successive E presses, then loads the Game
 * scene on the fifth press. The step counter is the only state.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ToggleImage : MonoBehaviour
{
    public Image original;
    public Sprite newSprite1;
    public Sprite newSprite2;
    public Sprite newSprite3;
    public Sprite newSprite4;
    /// <summary>
    /// Runs from 0 to 4. Branch 4 never increments it, so the counter stops at 4.
    /// </summary>
    private int step;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // step counts presses; only one branch runs per frame, so one press advances one image.
        if(step == 0){
            if (Input.GetKeyDown(KeyCode.E)){
                NewImage1();
                step++;
            }
        } else if(step == 1){
            if (Input.GetKeyDown(KeyCode.E)){
                NewImage2();
                step++;
            }
        } else if(step == 2){
            if (Input.GetKeyDown(KeyCode.E)){
                NewImage3();
                step++;
            }
        } else if(step == 3){
            if (Input.GetKeyDown(KeyCode.E)){
                NewImage4();
                step++;
            }
        } else if(step == 4){
            if (Input.GetKeyDown(KeyCode.E)){
                // newSprite4 is already showing at this point, so this call changes nothing
                // visible before the scene load.
                NewImage4();
               SceneManager.LoadScene("Game");
            }
        }
      }

          /// <summary>
          /// These methods are public, so other callers can set a sprite without moving step
          /// forward.
          /// </summary>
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
           public void NewImage4()
                  {
                      original.sprite = newSprite4;
                  }
}
