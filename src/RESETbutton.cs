/*
 * Resets the script editor to an empty MonoBehaviour template, using the same pressed-sprite
 * timing as the other buttons, where the sprite reverts once frameCounter passes 5.
 */
using UnityEngine;
using UnityEngine.UI;

public class RESETbutton : MonoBehaviour {
    public Sprite baseSprite;
    public Sprite clickedSprite;
    int frameCounter;
    bool clickedSpriteUsed;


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

        // Drops the last three characters of the compile button's sourceFile, so blockScript.cs
        // becomes blockScript; the template's class name then matches the script's file name.
        string className = universalFunctions.universalObjectSearch("compile").GetComponent<COMPILEbutton>().sourceFile.Substring(0,universalFunctions.universalObjectSearch("compile").GetComponent<COMPILEbutton>().sourceFile.Length - 3);
        // The whole editor text is replaced, so any unsaved edits in it are lost.
        universalFunctions.universalObjectSearch("InputField").GetComponent<InputField>().text =
            "using System.Collections;\n" +
            "using System.Collections.Generic;\n" +
            "using UnityEngine;\n" +
            "\n" +
            "public class " + className + " : MonoBehaviour {\n" +
                "\t\n" +
                "\t//use for initialization\n" +
                "\tvoid Start(){\n" +
					"\t\t\n" +
                "\t}\n" +
                "\t\n" +
                "\t// Update is called once per frame\n" +
                "\tvoid Update () {\n" +
                    "\t\t\n" +
                "\t}\n" +
            "}";
    }
}
