// A test a job, played through the example's scene; one class, as the stand-in keeps one scene.
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// xUnit runs the methods of one class one after another, which these tests need because the scene
/// is a single static list. Each test begins with LoadScene, which clears whatever the test before
/// it left behind.
/// </summary>
public class JobTests {
    static GameObject Find (string name) {
        return universalFunctions.universalObjectSearch(name);
    }

    /// <summary>
    /// The file is read afresh on every call, because the compile test rewrites blockScript.cs in
    /// the StreamingAssets folder beside the built tests.
    /// </summary>
    static string ScriptFile (string name) {
        return File.ReadAllText(Path.Combine(Application.streamingAssetsPath, name));
    }

    static string Typed () {
        return Find("InputField").GetComponent<InputField>().text;
    }

    /// <summary>
    /// Loads a fresh scene, opens the morph prompt, then closes it to enter morph mode. Clicking
    /// the object then leaves the script writer open for it.
    /// </summary>
    static void OpenWriter (string objectName) {
        Host.LoadScene();
        Host.Step("click MORPHbutton");
        Host.Step("press PopUpWindow closeWindow");
        Host.Step("click " + objectName);
    }

    [Fact]
    public void ClickedButtonsShowTheirClickedSpriteForSixFrames () {
        OpenWriter("key");
        foreach (string button in new[] { "APIbutton", "MORPHbutton", "reset" }) {
            // The click's own Step runs one frame and "frame 3" runs four, so five frames after
            // the click the clicked sprite still shows. "frame 0" runs the sixth frame, after
            // which the base sprite is back.
            Host.Step("click " + button);
            Host.Step("frame 3");
            Assert.Equal(button + "Clicked", Find(button).GetComponent<SpriteRenderer>().sprite.name);
            Host.Step("frame 0");
            Assert.Equal(button + "Base", Find(button).GetComponent<SpriteRenderer>().sprite.name);
        }
    }

    [Fact]
    public void UserInterfaceIsPinnedToItsViewportPoints () {
        Host.LoadScene();
        // Both clicks bring the book and the prompt into the scene, so their positions are set by
        // the time they are read.
        Host.Step("click APIbutton");
        Host.Step("click MORPHbutton");
        // The view spans x ±8.89 and y ±5, so (8.00, 4.50) matches viewport point (0.95, 0.95) and
        // apiBook's (4.44, 0.00) matches (0.75, 0.5). The window's (-8.89, -5.00) is the lower
        // left corner, and z -9 matches a point z of 1 added to the camera's -10.
        Assert.Equal("(8.00, 4.50, -9.00)", Find("APIbutton").transform.position.ToString());
        Assert.Equal("(-8.00, 4.50, -9.00)", Find("MORPHbutton").transform.position.ToString());
        Assert.Equal("(4.44, 0.00, -9.00)", Find("apiBook").transform.position.ToString());
        Assert.Equal("(-8.89, -5.00, -9.00)", Find("PopUpWindow").transform.position.ToString());
        Host.Step("press PopUpWindow closeWindow");
        Host.Step("click key");
        Assert.Equal("(-4.44, 0.00, -9.00)", Find("UserScriptWriter").transform.position.ToString());
    }

    [Fact]
    public void ApiButtonOpensOneBookWithTheExampleAndCloseMenuClosesIt () {
        Host.LoadScene();
        Host.Step("click APIbutton");
        // A second click leaves a single book rather than adding another.
        Host.Step("click APIbutton");
        Assert.Single((GameObject[])Object.FindObjectsOfType(typeof(GameObject)), o => o.name.Contains("apiBook"));
        Assert.StartsWith("void OnTriggerEnter(Collider col){", Find("apiTextField").GetComponent<InputField>().text);
        Host.Step("press apiBook closeMenu");
        Assert.Null(Find("apiBook"));
    }

    [Fact]
    public void MorphPromptOpensAndItsCloseStartsMorphMode () {
        Host.LoadScene();
        Host.Step("click MORPHbutton");
        Assert.Equal("Select An Object To Morph", Find("WindowText").GetComponent<Text>().text);
        Host.Step("press PopUpWindow closeWindow");
        // Closing the prompt removes it and puts both selectable objects into morph mode.
        Assert.Null(Find("PopUpWindow"));
        Assert.True(Find("moveableBlock").GetComponent<selectableObject>().morphInProcess);
        Assert.True(Find("key").GetComponent<selectableObject>().morphInProcess);
    }

    [Fact]
    public void ObjectsAreSelectableOnlyInMorphMode () {
        Host.LoadScene();
        // Outside morph mode, hovering and clicking change nothing.
        Host.Step("hover key");
        Host.Step("click key");
        Assert.Null(Find("highlighter"));
        Assert.Null(Find("UserScriptWriter"));
        Host.Step("click MORPHbutton");
        Host.Step("press PopUpWindow closeWindow");
        Host.Step("hover key");
        Assert.Equal(Find("key").transform.position.ToString(), Find("highlighter").transform.position.ToString());
        Host.Step("leave key");
        Assert.Null(Find("highlighter"));
        Host.Step("click moveableBlock");
        // Instantiate appends "(Clone)", yet the plain name still finds the writer.
        Assert.Equal("UserScriptWriter(Clone)", Find("UserScriptWriter").name);
        Assert.Equal(ScriptFile("blockScript.cs"), Typed());
        Assert.False(Find("moveableBlock").GetComponent<selectableObject>().morphInProcess);
    }

    [Fact]
    public void CompileWritesTheScriptSpawnsRuntimeAndClosesTheWriter () {
        OpenWriter("moveableBlock");
        // The C# escape gives a literal backslash-n, which Step turns into a newline. The saved
        // file then ends with one more newline.
        Host.Step("type InputField public class blockScript {\\n}");
        Host.Step("click compile");
        Assert.Equal("public class blockScript {\n}\n", ScriptFile("blockScript.cs"));
        Assert.NotNull(Find("runtime(Clone)"));
        Assert.Null(Find("UserScriptWriter"));
    }

    [Fact]
    public void ResetFillsTheTemplateNamedAfterTheObjectsFile () {
        OpenWriter("key");
        Host.Step("type InputField nothing");
        Host.Step("click reset");
        // Reset drops the typed text and refills the template, named after key's file
        // keyScript.cs.
        Assert.Contains("public class keyScript : MonoBehaviour {", Typed());
    }

    [Fact]
    public void CloseLeavesTheFileUnchanged () {
        // The file is read before the writer opens, so the comparison would see any write made on
        // close.
        string before = ScriptFile("keyScript.cs");
        OpenWriter("key");
        Host.Step("type InputField changed");
        Host.Step("click close");
        Assert.Null(Find("UserScriptWriter"));
        Assert.Equal(before, ScriptFile("keyScript.cs"));
    }
}
