/*
 * Destroys the first object whose name contains "apiBook", closing the API panel.
 */
using UnityEngine;

public class closeAPI : MonoBehaviour {
    void closeMenu() {
        Destroy(universalFunctions.universalObjectSearch("apiBook"));
    }
}
