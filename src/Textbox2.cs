/*
 * Shows textlines one at a time in dialogueText, moving on with each E press. Once the index is
 * past 2, it disables the canvas above the object named "Text Box".
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class Textbox2 : MonoBehaviour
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
        // B sets the index to 3, so NextLine hides the box at once.
        if (Input.GetKeyDown(KeyCode.B)) {
            currenLine=3;
            this.NextLine();
        } else if (Input.GetKeyDown(KeyCode.E)) {
            this.NextLine();
        }
    }


    public void NextLine()
    {
        if(currenLine>2) { 
            GameObject.Find("Text Box").GetComponentInParent<Canvas>().enabled = false;
            return;
        }
        currenLine++;
        dialogueText.text = textlines[currenLine];
  }
}
