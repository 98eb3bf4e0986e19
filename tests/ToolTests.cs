/*
 * Drives the scene utility components through the shared Play, Example and Engine helpers and
 * checks what each component leaves behind. Each test either starts the game or builds a scene in
 * a callback, then acts through clicks, presses, frames or direct calls, and asserts on scene
 * index, active flags, labels, transforms and Time.timeScale. Time.timeScale is global, so the
 * menu test sets it before it acts.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.SceneUtils;
using Xunit;

public class ToolTests
{
    class Marked : MonoBehaviour
    {
        public Transform target;
        void SetTarget(Transform marker) { target = marker; }
    }

    [Fact]
    public void LevelResetReloadsTheScene()
    {
        Play.Game();
        Example.Do("wait 1");
        new GameObject("Reset").AddComponent<LevelReset>();
        Example.Do("click Reset");
        // 3 is the scene index the tutorial test also expects once it hands over to the game.
        Assert.Equal(3, Play.Scene);
        Assert.False(Engine.objects.Exists(o => o.name == "Reset"));
        // A runner back at z 0 after the one-second wait shows that a fresh copy of the scene was
        // loaded.
        Assert.Equal(0, Play.Runner.transform.position.z);
    }

    [Fact]
    public void CameraSwitchActivatesTheNextCameraAndShowsItsName()
    {
        CameraSwitch cameras = null;
        Play.Build(() =>
        {
            cameras = new GameObject("Switch").AddComponent<CameraSwitch>();
            cameras.objects = new[] { new GameObject("Front"), new GameObject("Side"), new GameObject("Top") };
            cameras.text = new GameObject("Label").AddComponent<Text>();
        });
        // The label already shows the first camera before any NextCamera call.
        Assert.Equal("Front", cameras.text.text);
        cameras.NextCamera();
        Assert.Equal("Side", cameras.text.text);
        Assert.Equal(new[] { false, true, false }, System.Array.ConvertAll(cameras.objects, o => o.activeSelf));
        cameras.NextCamera();
        // With three cameras the index runs 1, 2, then wraps to 0, so two more calls land back on
        // Front.
        cameras.NextCamera();
        Assert.Equal("Front", cameras.text.text);
        Assert.Equal(new[] { true, false, false }, System.Array.ConvertAll(cameras.objects, o => o.activeSelf));
    }

    [Fact]
    public void MenuSceneLoaderSpawnsTheMenuWhoseLoaderSwitchesThePauseMenuOffOrOpensAnAddress()
    {
        var output = Play.Build(() =>
        {
            var menu = new GameObject("MenuUI");
            menu.AddComponent<SceneAndURLLoader>();
            new GameObject("PauseMenu").AddComponent<PauseMenu>().transform.parent = menu.transform;
            Engine.MakePrefab(menu);
            new GameObject("Loader").AddComponent<MenuSceneLoader>().menuUI = menu;
        });
        SceneAndURLLoader loader = Play.Find("MenuUI(Clone)").GetComponent<SceneAndURLLoader>();
        loader.LoadURL("https://example.com/help");
        Assert.EndsWith("Open URL: https://example.com/help\n", output.ToString());
        Time.timeScale = 0;
        loader.SceneLoad("MainMenu");
        Assert.False(Play.Find("PauseMenu").activeSelf);
        Assert.Equal(1, Time.timeScale);
        // The new scene index is checked only after a frame.
        Engine.Frame();
        Assert.Equal(1, Play.Scene);
    }

    [Fact]
    public void PlaceTargetWithMouseSetsTheMarkerAboveTheSurfaceClicked()
    {
        PlaceTargetWithMouse marker = null;
        Play.Build(() =>
        {
            var camera = new GameObject("Camera") { tag = "MainCamera" };
            camera.AddComponent<Camera>();
            camera.transform.position = new Vector3(2, 10, 3);
            camera.transform.eulerAngles = new Vector3(90, 0, 0);
            var ground = new GameObject("Ground");
            // The ground box is 1 unit thick, so the expected y of 2 lies above its surface.
            ground.AddComponent<Collider>().size = new Vector3(20, 1, 20);
            marker = new GameObject("Marker").AddComponent<PlaceTargetWithMouse>();
            marker.setTargetOn = new GameObject("Follower");
            marker.setTargetOn.AddComponent<Marked>();
        });
        Engine.Press(new Vector3(400, 300, 0));
        Engine.Frame();
        // x and z equal the camera's, so the press hits straight below the downward-looking
        // camera; comparing strings uses the formatted, rounded values.
        Assert.Equal(new Vector3(2, 2, 3).ToString(), marker.transform.position.ToString());
        Assert.Same(marker.transform, marker.setTargetOn.GetComponent<Marked>().target);
    }

    [Fact]
    public void FollowScriptKeepsItsObjectAtItsParent()
    {
        Play.Start();
        var parent = new GameObject("Parent");
        parent.transform.position = new Vector3(1, 2, 3);
        var child = new GameObject("Child");
        child.transform.parent = parent.transform;
        child.AddComponent<FollowScript>();
        // The offset is set after the component is added, so the test shows that FollowScript
        // undoes later moves as well.
        child.transform.localPosition = new Vector3(5, 0, 0);
        Engine.Frame();
        Engine.Frame();
        Assert.Equal(parent.transform.position.ToString(), child.transform.position.ToString());
    }
}
