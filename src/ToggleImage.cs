using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Each E press shows the next of four sprites; the fifth press sets the last sprite again and
/// loads the Game scene.
/// </summary>
public class ToggleImage : MonoBehaviour
{
    public Image original;
    public Sprite newSprite1;
    public Sprite newSprite2;
    public Sprite newSprite3;
    public Sprite newSprite4;
    private int x;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // x counts presses; only one step runs per frame, so one press advances one image.
        if(x == 0){
            if (Input.GetKeyDown(KeyCode.E)){
                NewImage1();
                x++;
            }
        } else if(x == 1){
            if (Input.GetKeyDown(KeyCode.E)){
                NewImage2();
                x++;
            }
        } else if(x == 2){
            if (Input.GetKeyDown(KeyCode.E)){
                NewImage3();
                x++;
            }
        } else if(x == 3){
            if (Input.GetKeyDown(KeyCode.E)){
                NewImage4();
                x++;
            }
        } else if(x == 4){
            if (Input.GetKeyDown(KeyCode.E)){
                NewImage4();
               SceneManager.LoadScene("Game");
            }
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
           public void NewImage4()
                  {
                      original.sprite = newSprite4;
                  }
}
