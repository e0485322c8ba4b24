/*
 * Shows a pop-up message and, when closed, destroys itself after calling morphingSystem if its
 * type is "morph".
 */
using UnityEngine;
using UnityEngine.UI;

public class PopUpWindowScript : MonoBehaviour {
    public string text = string.Empty;
    public string type = string.Empty;
    GameObject WindowText;

    // Use this for initialization
    void Start () {
        WindowText = universalFunctions.universalObjectSearch("WindowText");
        // text must be set before this Start runs, as MORPHbutton does on the prefab.
        WindowText.GetComponent<Text>().text = text;
    }
	
	// Update is called once per frame
	void Update () {
		
	}



    void closeWindow() {
        if(type == "morph") {
            universalFunctions.universalObjectSearch("MORPHbutton").GetComponent<MORPHbutton>().morphingSystem();
        }

        Destroy(this.gameObject);
    }
}
