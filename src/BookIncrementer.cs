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
    // E as pressed in Update, and whether it counts in this physics step's trigger calls.
    bool pressedE, pressedEThisStep;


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
        // The next physics step may come frames later, so the press is kept until it.
        if (Input.GetKeyDown(KeyCode.E))
        {
            pressedE = true;
        }
        
        
    }

    void FixedUpdate()
    {
        // The press counts in one step only, so a book is not taken twice before its destroy.
        pressedEThisStep = pressedE;
        pressedE = false;
    }

    void OnTriggerStay(Collider other)
    {
        Debug.Log("enter");
        if (other.tag == "Book")
        {
            Debug.Log("Book tag found");
            if (pressedEThisStep)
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
