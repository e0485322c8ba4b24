/*
 * Each frame pins this object to a fixed screen spot chosen by which substring its name contains,
 * using viewport coordinates where (0,0) is bottom-left and (1,1) top-right.
 */
using UnityEngine;

public class UIAlignScript : MonoBehaviour {
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

        if (gameObject.name.Contains("APIbutton")) { 
            // The z of 1 places the point one world unit in front of the main camera; the checks
            // are separate ifs, so a name matching several takes the last.
            Vector3 newPos = Camera.main.ViewportToWorldPoint(new Vector3(0.95f,0.95f,1));
            gameObject.transform.position = newPos;
        }

        if (gameObject.name.Contains("MORPHbutton")) { 
            Vector3 newPos = Camera.main.ViewportToWorldPoint(new Vector3(0.05f,0.95f,1));
            gameObject.transform.position = newPos;
        }

        if (gameObject.name.Contains("apiBook")) { 
            Vector3 newPos = Camera.main.ViewportToWorldPoint(new Vector3(0.75f,0.5f,1));
            gameObject.transform.position = newPos;
        }

        if (gameObject.name.Contains("UserScriptWriter")) { 
            Vector3 newPos = Camera.main.ViewportToWorldPoint(new Vector3(0.25f,0.5f,1));
            gameObject.transform.position = newPos;
        }

        if (gameObject.name.Contains("PopUpWindow")) { 
            Vector3 newPos = Camera.main.ViewportToWorldPoint(new Vector3(0.0f,0.0f,1));
            gameObject.transform.position = newPos;
        }
    }
}
