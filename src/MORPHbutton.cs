/*
 * Drives the morph flow: a click opens a pop-up, closing it with type "morph" calls morphingSystem
 * to make the block and key selectable, and clicking one of them calls codeInterface.
 * codeInterface opens the script editor and loads that object's script from the streaming assets
 * folder into the input field. The chosen object and the built path stay in public fields, where
 * COMPILEbutton later reads them.
 */
using UnityEngine;
using System.IO;
using UnityEngine.UI;

public class MORPHbutton : MonoBehaviour {
    public Sprite baseSprite;
    public Sprite clickedSprite;
    int frameCounter;
    bool clickedSpriteUsed;
    bool elementExists;
    public GameObject popUpWindow;
    public GameObject objectList;
    public string path = System.String.Empty;
    public GameObject selectedObj;


    // Use this for initialization
    void Start () {

    }
	
	// Update is called once per frame
	void Update () {
        // Cleared in every frame with no UserScriptWriter object, so it only stays set while the
        // editor is open.
        if (universalFunctions.universalObjectSearch("UserScriptWriter") == null) {
            elementExists = false;
        }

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

        if (elementExists == false) {
            // These fields are set on the prefab before Instantiate because the pop-up's Start
            // reads them.
            popUpWindow.GetComponent<PopUpWindowScript>().text = "Select An Object To Morph";
            popUpWindow.GetComponent<PopUpWindowScript>().type = "morph";
            Instantiate(popUpWindow);
            elementExists = true;
        }
    }

    public void morphingSystem() {
        GameObject moveableBlock = universalFunctions.universalObjectSearch("moveableBlock");
        GameObject key = universalFunctions.universalObjectSearch("key");
        moveableBlock.GetComponent<selectableObject>().morphInProcess = true;
        key.GetComponent<selectableObject>().morphInProcess = true;
    }

    public void codeInterface() {
        GameObject moveableBlock = universalFunctions.universalObjectSearch("moveableBlock");
        GameObject key = universalFunctions.universalObjectSearch("key");
        // Turning selection off on both objects stops further clicks on them from reopening the
        // editor.
        moveableBlock.GetComponent<selectableObject>().morphInProcess = false;
        key.GetComponent<selectableObject>().morphInProcess = false;

        //rename text box to the generic, and create it
        objectList.name = "UserScriptWriter";
        Instantiate(objectList);

        //get script to right block or whatever
        path = Application.streamingAssetsPath;
        // For example a selected object named moveableBlock gives the streaming assets path plus
        // /blockScript.cs.
        if (selectedObj.name.Contains("moveableBlock")) {
            path = path + "/blockScript.cs";
        }
        else if (selectedObj.name.Contains("key")) {
            path = path + "/keyScript.cs";
        }
        StreamReader sr = new StreamReader(path);
        GameObject inputField = universalFunctions.universalObjectSearch("InputField");
        inputField.GetComponent<InputField>().text = sr.ReadToEnd();
        sr.Close();
    }
}
