using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.SceneManagement;


public class BookIncrementer : MonoBehaviour
{
    public float timeStart = 1f;
    public string[] textlines;
    public TMP_Text dialogueText;

    public int currenLine;


    // Start is called before the first frame update
    void Start()
    {
        dialogueText.text = textlines[currenLine];
    }

    // Update is called once per frame
    void Update()
    {
        // Once line 16 is reached, the Finale countdown runs every frame.
        if (currenLine == 16){
                timed();
            }
        if (Input.GetKeyDown(KeyCode.F7))
        {
            // F7 sets line 15 so NextLine lands on 16 and starts the finale timer.
            currenLine=15;
            this.NextLine();
        }
        
        
    }

    void OnTriggerStay(Collider other)
    {
        Debug.Log("enter");
        if (other.tag == "Book")
        {
            Debug.Log("Book tag found");
            if (Input.GetKeyDown(KeyCode.E))
            {
                Debug.Log("E on boook");
                // Advances the text, removes the book, then hides the pick-up prompt directly.
                this.NextLine();
                Destroy(other.gameObject);
                FindAnyObjectByType<Irange>().TurnOffBookCanvas();
                
                
            }
        }
    }
    public void NextLine()
    {
        Debug.Log("next line");
        // Moving past line 9 speeds up the enemy.
        if (currenLine == 9) {
            // increase enemy speed
            FindAnyObjectByType<Enemy>().IncreaseChaseSpeed();
        }
        if (currenLine == 15) {
            
            currenLine++;
            dialogueText.text = textlines[currenLine];
            return;
        }
        
        Debug.Log("currenLine: " + currenLine.ToString() + ", textlines[currenLine]: " + textlines[currenLine]);
        currenLine++;
        dialogueText.text = textlines[currenLine];

        
    }
    /// <summary>
    /// Called each frame from Update, so the timer counts only while currenLine is 16.
    /// </summary>
    public void timed(){
        Debug.Log("Yes");
        timeStart -= Time.deltaTime;
        if (timeStart <= 0){
            SceneManager.LoadScene("Finale");
        }
        
    }
  
}
