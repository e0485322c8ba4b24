// The start: a host doing the engine's part. It loads what the scene and its prefabs would hold
// (sprites are blank placeholders) and plays typed lines, a frame each, printing the live objects.
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Reads commands from standard input and prints what Step reports after each one, so a whole
/// session can be scripted from a text file.
/// </summary>
public static class Host {
    public static void Main () {
        LoadScene();
        string line;
        // ReadLine returns null at the end of input, which ends the loop. The scene is loaded only
        // once beforehand, so every line acts on the same live objects.
        while ((line = System.Console.ReadLine()) != null) {
            System.Console.Write(Step(line));
        }
    }

    // Loading a scene replaces the one before.
    public static void LoadScene () {
        // The found array is a snapshot, so the loop is not disturbed when Destroy removes roots
        // from the scene list. Children are listed as well, and destroying one of them only
        // detaches it again.
        foreach (GameObject old in (GameObject[])Object.FindObjectsOfType(typeof(GameObject))) {
            Object.Destroy(old);
        }
        GameObject camera = new GameObject("Main Camera");
        // With orthographic size 5 and aspect 16:9, the view spans x from -8.89 to 8.89 and y from
        // -5 to 5 around the camera.
        camera.AddComponent<Camera>().orthographicSize = 5;
        camera.GetComponent<Camera>().aspect = 16f / 9f;
        camera.transform.position = new Vector3(0, 0, -10);

        // Passing true makes a prefab. It stays out of the scene, and gets no Start or Update,
        // until a script instantiates it.
        GameObject popUpWindow = new GameObject("PopUpWindow", true);
        popUpWindow.AddComponent<PopUpWindowScript>();
        popUpWindow.AddComponent<UIAlignScript>();
        // Objects made by Child are prefabs too. They reach the scene only through their parent's
        // tree, so they are cloned along with it.
        Child(popUpWindow, "WindowText").AddComponent<Text>();

        GameObject objectList = new GameObject("objectList", true);
        objectList.AddComponent<UIAlignScript>();
        Child(objectList, "InputField").AddComponent<InputField>();
        Button<COMPILEbutton>(Child(objectList, "compile")).runtime = new GameObject("runtime", true);
        Button<RESETbutton>(Child(objectList, "reset"));
        Button<CLOSEbutton>(Child(objectList, "close"));

        GameObject apiBook = new GameObject("apiBook", true);
        apiBook.AddComponent<closeAPI>();
        apiBook.AddComponent<UIAlignScript>();
        Child(apiBook, "apiTextField").AddComponent<InputField>();

        MORPHbutton morph = Button<MORPHbutton>(new GameObject("MORPHbutton"));
        morph.gameObject.AddComponent<UIAlignScript>();
        morph.popUpWindow = popUpWindow;
        morph.objectList = objectList;
        APIbutton api = Button<APIbutton>(new GameObject("APIbutton"));
        api.gameObject.AddComponent<UIAlignScript>();
        api.apiBook = apiBook;

        GameObject highlighter = new GameObject("highlighter", true);
        GameObject block = new GameObject("moveableBlock");
        // Both selectable objects share this one highlighter prefab.
        block.AddComponent<selectableObject>().highlighter = highlighter;
        block.transform.position = new Vector3(-2, -1, 0);
        GameObject key = new GameObject("key");
        key.AddComponent<selectableObject>().highlighter = highlighter;
        key.transform.position = new Vector3(2, -1, 0);
    }

    static GameObject Child (GameObject parent, string name) {
        GameObject child = new GameObject(name, true);
        child.transform.parent = parent.transform;
        return child;
    }

    // A button's sprites, set by field name as a scene sets them.
    static T Button<T> (GameObject button) where T : MonoBehaviour, new() {
        Sprite baseSprite = new Sprite { name = button.name + "Base" };
        button.AddComponent<SpriteRenderer>().sprite = baseSprite;
        T script = button.AddComponent<T>();
        typeof(T).GetField("baseSprite").SetValue(script, baseSprite);
        typeof(T).GetField("clickedSprite").SetValue(script, new Sprite { name = button.name + "Clicked" });
        return script;
    }

    // One typed line: what the engine delivers, one frame, then every live object.
    public static string Step (string line) {
        // The limit of 3 keeps spaces inside the third part, so "type InputField a b" gives the
        // text "a b".
        string[] word = line.Split(' ', 3);
        string message = word[0] == "click" ? "OnMouseDown" : word[0] == "hover" ? "OnMouseOver"
            : word[0] == "leave" ? "OnMouseExit" : word[0] == "press" && word.Length == 3 ? word[2] : null;
        // The lookup runs for every line that has a second word, frame counts included. Only the
        // branches below decide whether target is used.
        GameObject target = word.Length > 1 ? universalFunctions.universalObjectSearch(word[1]) : null;
        string said = string.Empty;
        int frames;
        // Every line also runs one frame at the end, so "frame 3" runs four frames and "frame 0"
        // runs one.
        if (word[0] == "frame" && word.Length == 2 && int.TryParse(word[1], out frames)) {
            for (int i = 0; i < frames; i++) {
                Engine.RunFrame();
            }
        }
        else if (word.Length < 2 || (message == null && !(word[0] == "type" && word.Length == 3))) {
            said = "unknown line: " + line + "\n";
        }
        else if (target == null) {
            said = "no live object named " + word[1] + "\n";
        }
        else if (message != null) {
            target.SendMessage(message);
        }
        else if (target.GetComponent<InputField>() == null) {
            said = target.name + " has no InputField\n";
        }
        else {
            // The two characters backslash and n become a newline, so a multi-line script fits on
            // one typed line.
            target.GetComponent<InputField>().text = word[2].Replace("\\n", "\n");
        }
        // This runs even after an error message, so every line advances the game by one frame.
        Engine.RunFrame();
        foreach (GameObject live in (GameObject[])Object.FindObjectsOfType(typeof(GameObject))) {
            // An InputField's text is used before a Text's, and an object with neither prints an
            // empty string.
            string text = live.GetComponent<InputField>()?.text ?? live.GetComponent<Text>()?.text ?? string.Empty;
            // Newlines are escaped again so each object stays on one output line. An object
            // without a renderer prints nothing between its position and the quoted text, as in
            // key (2.00, -1.00, 0.00)  "".
            said += live.name + " " + live.transform.position + " " + live.GetComponent<SpriteRenderer>()?.sprite.name
                + " \"" + text.Replace("\n", "\\n") + "\"\n";
        }
        return said;
    }
}
