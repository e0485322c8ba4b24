using UnityEngine;

public class CLOSEbutton : MonoBehaviour {
    public Sprite baseSprite;
    public Sprite clickedSprite;
    int frameCounter;
    bool clickedSpriteUsed;


    // Use this for initialization
    void Start() {

    }

    // Update is called once per frame
    void Update() {
        //change sprite back to normal later after an amount of time
        if (clickedSpriteUsed) {
            frameCounter += 1;
        }

        // The counter passes 5 on the sixth frame after a click, and then the base sprite comes
        // back.
        if (frameCounter > 5) {
            frameCounter = 0;
            this.gameObject.GetComponent<SpriteRenderer>().sprite = baseSprite;
            clickedSpriteUsed = false;
        }
    }

    void OnMouseDown() {
        this.gameObject.GetComponent<SpriteRenderer>().sprite = clickedSprite;
        clickedSpriteUsed = true;

        // Removing the editor lets MORPHbutton's Update clear its guard.
        Destroy(universalFunctions.universalObjectSearch("UserScriptWriter"));
    }
}
