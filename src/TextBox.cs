using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class TextBox : MonoBehaviour
{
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
        if (Input.GetKeyDown(KeyCode.E))
        {
            this.NextLine();
        }
    }


    public void NextLine()
    {
        // After line 5, the next E press hides the text box canvas instead of advancing.
        if(currenLine > 4) { 
            GameObject.Find("Text Box").GetComponentInParent<Canvas>().enabled = false;
            return;
        }
        currenLine++;
        dialogueText.text = textlines[currenLine];
  }
}
