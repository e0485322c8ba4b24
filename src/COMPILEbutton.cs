/*
 * Saves the text typed in the script editor back to the selected object's script file, then spawns
 * the runtime object. Start copies the selected object and file path from the MORPHbutton, so both
 * must already be set there when this component starts. A click empties the file, writes the
 * editor text plus a newline, instantiates runtime and destroys the editor window.
 */
using System;
using UnityEngine;
using System.IO;
using UnityEngine.UI;

public class COMPILEbutton : MonoBehaviour {
    public Sprite baseSprite;
    public Sprite clickedSprite;
    int frameCounter;
    bool clickedSpriteUsed;
    public GameObject runtime;
    public string userScript;
    public string path = String.Empty;
    public string sourceFile;
    public GameObject selectedObj;


    // Use this for initialization
    void Start () {
        selectedObj = universalFunctions.universalObjectSearch("MORPHbutton").GetComponent<MORPHbutton>().selectedObj;
        path = universalFunctions.universalObjectSearch("MORPHbutton").GetComponent<MORPHbutton>().path;
        // moveableBlock is tested first, so a name containing both substrings picks
        // blockScript.cs; a name with neither leaves sourceFile unset.
        if (selectedObj.name.Contains("moveableBlock")) {
            sourceFile = "blockScript.cs";
        }
        else if (selectedObj.name.Contains("key")) {
            sourceFile = "keyScript.cs";
        }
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

        GameObject inputField = universalFunctions.universalObjectSearch("InputField");
        userScript = inputField.GetComponent<InputField>().text;

        //Write line to file script
        File.WriteAllText(path, String.Empty);
        // Appending after the truncation above leaves the file holding exactly the new text.
        StreamWriter sw = new StreamWriter(path, true);
        sw.WriteLine(userScript);
        sw.Close();

        Instantiate(runtime);
        
        Destroy(universalFunctions.universalObjectSearch("UserScriptWriter"));
    }
}
