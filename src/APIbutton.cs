/*
 * Runs a button that shows its pressed sprite for a few frames and opens one API reference panel.
 * OnMouseDown swaps the sprite and sets clickedSpriteUsed; Update counts frames while it is set
 * and restores baseSprite on the sixth frame, when frameCounter passes 5.
 */
using UnityEngine;
using UnityEngine.UI;

public class APIbutton : MonoBehaviour {
    public Sprite baseSprite;
    public Sprite clickedSprite;
    int frameCounter;
    bool clickedSpriteUsed;
    public GameObject apiBook;


    // Use this for initialization
    void Start () {

    }
	
	// Update is called once per frame
	void Update () {
        //change sprite back to normal later after an amount of time
        if (clickedSpriteUsed) {
            frameCounter += 1;
        }

        if(frameCounter > 5) {
            frameCounter = 0;
            this.gameObject.GetComponent<SpriteRenderer>().sprite = baseSprite;
            clickedSpriteUsed = false;
        }
    }

    void OnMouseDown() {
        this.gameObject.GetComponent<SpriteRenderer>().sprite = clickedSprite;
        clickedSpriteUsed = true;

        if (universalFunctions.universalObjectSearch("apiBook") == null) {
            // Renaming the prefab first means the spawned copy's name contains "apiBook", so the
            // check above blocks a second copy.
            apiBook.name = "apiBook";
            Instantiate(apiBook);

            universalFunctions.universalObjectSearch("apiTextField").GetComponent<InputField>().text = 
                "void OnTriggerEnter(Collider col){\n" +
                "\tif(col.gameObject.name.Contains(\"player\")) {\n" +
                    "\t\t//Do Something\n" +
                "\t}\n" +
            "}";
        }

    }
}
