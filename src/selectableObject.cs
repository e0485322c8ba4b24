/*
 * Lets the block and key be picked during a morph: hovering shows one highlighter at the object's
 * position, leaving removes it, and a click passes this object to MORPHbutton.codeInterface.
 */
using UnityEngine;

public class selectableObject : MonoBehaviour {
    GameObject morphButton;
    public GameObject highlighter;
    public bool morphInProcess;

    // Use this for initialization
    void Start () {
        morphButton = universalFunctions.universalObjectSearch("MORPHbutton");
    }

    private void OnMouseOver(){
        // The null check keeps a single highlighter in the scene while the mouse stays over the
        // object across frames.
        if(universalFunctions.universalObjectSearch("highlighter") == null && morphInProcess){
            highlighter.name = "highlighter";

            Instantiate(highlighter, gameObject.transform.position, Quaternion.identity);
        }
    }

    private void OnMouseExit(){
        Destroy(universalFunctions.universalObjectSearch("highlighter"));
    }

    private void OnMouseDown(){
        if(morphInProcess){
            morphButton.GetComponent<MORPHbutton>().selectedObj = gameObject;
            morphButton.GetComponent<MORPHbutton>().codeInterface();
        }
    }
}
