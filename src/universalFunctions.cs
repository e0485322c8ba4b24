/*
 * Returns the first active GameObject whose name contains obj_name, case-sensitively, or null; it
 * scans every object on each call.
 */
using UnityEngine;

public class universalFunctions : MonoBehaviour {
    public static GameObject universalObjectSearch(string obj_name) {
        GameObject[] allObjects = (GameObject[])FindObjectsOfType(typeof(GameObject));

        for (int i = 0; i < allObjects.Length; i++) {
            if (allObjects[i].name.Contains(obj_name)) {
                return allObjects[i];
            }
        }

        return null;
    }
}
