/*
 * Checks the car controls, the pause broadcast, the sound and music toggles and the camera
 * scripts. Each test lays out only the objects it needs with the Scenes helpers, sends the
 * messages the UI or physics would send, steps the engine with set frame times and asserts on
 * positions, sprite names, component flags and logged text.
 */
using UnityEngine;
using Xunit;

/// <summary>Driving, pause, sound and music, cameras.</summary>
public class DrivingTests : GameTest
{
    /// <summary>
    /// Ten frames of 0.1 s carry the car to z = 10, a speed of 10 units a second; after the gear
    /// click the same press gives -10, so five frames bring it back from 10 to z = 5.
    /// </summary>
    [Fact]
    public void GasDrivesForwardThenBackAfterAGearClickAndTheHandBrakeHolds()
    {
        Scenes.Level l = Level1();
        Rigidbody body = l.car.GetComponent<Rigidbody>();
        l.gas.SendMessage("OnPress", true);
        Frames(10);
        Assert.Equal(10f, l.car.transform.position.z, 3);

        Click(l.gas.GetComponent<OnPressGas>().shift);
        l.gas.SendMessage("OnPress", true);
        Frames(5);
        Assert.Equal(-10f, body.velocity.z, 3);
        Assert.Equal(5f, l.car.transform.position.z, 3);
        l.gas.SendMessage("OnPress", false);
        Frames(1);
        Assert.Equal(Vector3.zero, body.velocity);

        OnBrakePress brake = Scenes.Make<OnBrakePress>("Brake");
        brake.control = l.control;
        // Gas with the brake held for five frames leaves the car at z = 5; after the brake is
        // released, one frame of reverse at 10 units a second brings it to z = 4, so the gear
        // stayed in reverse.
        l.gas.SendMessage("OnPress", true);
        brake.gameObject.SendMessage("OnPress", true);
        Frames(5);
        Assert.Equal(5f, l.car.transform.position.z, 3);
        brake.gameObject.SendMessage("OnPress", false);
        Frames(1);
        Assert.Equal(4f, l.car.transform.position.z, 3);
    }

    /// <summary>
    /// Appends the name of each pause or resume message it receives, so the test can tell which
    /// objects were told and in what order.
    /// </summary>
    class Listener : MonoBehaviour
    {
        public string heard = "";
        void OnPauseGame() => heard += "pause ";
        void OnResumeGame() => heard += "resume ";
    }

    [Fact]
    public void PauseSwapsTheSpriteAndTellsEveryActiveObject()
    {
        OnPlayPress button = Scenes.Make<OnPlayPress>("Pause");
        button.gameObject.AddComponent<UISprite>();
        Listener shown = Scenes.Make<Listener>("Shown");
        // The inactive listener must end with an empty record, showing the broadcast reaches only
        // active objects.
        Listener hidden = Scenes.Make<Listener>("Hidden", active: false);

        Click(button);
        Assert.True(staticVar.isPause);
        Assert.Equal("pause", Sprite(button));
        Click(button);
        Assert.False(staticVar.isPause);
        Assert.Equal("play", Sprite(button));
        Assert.Equal("pause resume ", shown.heard);
        Assert.Equal("", hidden.heard);
    }

    [Fact]
    public void SoundAndMusicButtonsMuteAndUnmute()
    {
        // The sound button works on the main camera's AudioListener, and the music button on the
        // AudioSource of the camera's first child.
        Camera camera = Scenes.MainCamera();
        OnSoundPress sound = Scenes.Make<OnSoundPress>("Sound");
        sound.gameObject.AddComponent<UISprite>();
        OnMusicPress music = Scenes.Make<OnMusicPress>("Music");
        music.gameObject.AddComponent<UISprite>();

        Click(sound);
        Assert.False(camera.GetComponent<AudioListener>().enabled);
        Assert.Equal("soundmute", Sprite(sound));
        Click(sound);
        Assert.True(camera.GetComponent<AudioListener>().enabled);
        Assert.Equal("soundplay", Sprite(sound));

        Click(music);
        Assert.False(camera.transform.GetChild(0).GetComponent<AudioSource>().enabled);
        Assert.Equal("musicmute", Sprite(music));
        Click(music);
        Assert.True(camera.transform.GetChild(0).GetComponent<AudioSource>().enabled);
        Assert.Equal("musicplay", Sprite(music));
    }

    [Fact]
    public void CameraSwitchFollowsTheCarFromTheNextViewAndWraps()
    {
        Scenes.Level l = Level1();
        // With the car at (5, 0, 0), the first view puts the camera at offset (0, 3, -8) and the
        // next at (0, 12, -1); three clicks in all bring back the first view, so the views wrap
        // after three.
        l.car.transform.position = new Vector3(5, 0, 0);
        onClickCameraSwitch button = Scenes.Make<onClickCameraSwitch>("CameraButton");
        Transform camera = Camera.main.transform;
        Engine.Frame(0.1f);
        Assert.Equal(new Vector3(5, 3, -8), camera.position);

        Click(button);
        Engine.Frame(0.1f);
        Assert.Equal(new Vector3(5, 12, -1), camera.position);
        Click(button);
        Click(button);
        Engine.Frame(0.1f);
        Assert.Equal(new Vector3(5, 3, -8), camera.position);
    }

    [Fact]
    public void ChangeCameraLookTurnsAStepAFrameTowardItsTarget()
    {
        Scenes.MainCamera().transform.position = new Vector3(0, 0, 10);
        changecameralook look = Scenes.Make<changecameralook>("Sign");
        Engine.Frame(0.5f);
        // 0.7071 is sin 45 degrees, half of the quarter turn that the next frame of 1 s completes
        // at forward.x = 1.
        Assert.Equal(0.7071f, look.transform.forward.x, 3);
        Engine.Frame(1f);
        Assert.Equal(1f, look.transform.forward.x, 3);
    }

    [Fact]
    public void TheViewportFitsItsCameraBetweenItsMarkersOrStandsBy()
    {
        Scenes.MainCamera();
        Camera camera = Scenes.Make<Camera>("Viewport");
        UIViewport viewport = camera.gameObject.AddComponent<UIViewport>();
        Engine.Frame(0.1f);
        Assert.Equal(new Rect(0, 0, 1, 1), camera.rect);

        viewport.topLeft = Scenes.Make("TopLeft").transform;
        viewport.topLeft.position = new Vector3(0, 5, 0);
        viewport.bottomRight = Scenes.Make("BottomRight").transform;
        viewport.bottomRight.position = new Vector3(5, 0, 0);
        Engine.Frame(0.1f);
        // Markers at (0, 5, 0) and (5, 0, 0) give a region 0.3 × 800 = 240 pixels wide and 0.5 ×
        // 480 = 240 pixels high on the screen size that Screen sets.
        Assert.Equal(new Rect(0.5f, 0.5f, 0.3f, 0.5f), camera.rect);
        Assert.Equal(0.5f, camera.orthographicSize);
        Assert.True(camera.enabled);

        viewport.topLeft.gameObject.SetActive(false);
        Engine.Frame(0.1f);
        Assert.False(camera.enabled);
    }

    [Fact]
    public void ACameraSpriteClickLogsEveryTagUnderThePointerAndATouchTheNearest()
    {
        Scenes.MainCamera();
        Scenes.Make<onClickCameraSprite>("CameraSprites");
        foreach ((string tag, Vector3 at) in new[] { ("CameraCar", new Vector3(0, 0, 5)), ("Finish", new Vector3(0, 0, 9)), ("street", new Vector3(3, 0, 5)) })
        {
            Collider target = Scenes.Make<Collider>(tag);
            target.gameObject.tag = tag;
            target.transform.position = at;
        }
        Input.mousePosition = new Vector3(400, 240, 0);

        Input.mouseButtonDown = true;
        // Replace drops the carriage returns that Console.WriteLine writes where the newline is
        // "\r\n".
        Assert.Equal("Found Hit: CameraCar\nFound Hit: Finish\n", Log(() => Engine.Frame(0.1f)).Replace("\r", ""));
        Input.mouseButtonDown = false;
        Input.touches = new[] { new Touch(TouchPhase.Began) };
        Assert.Equal("Found Hit: CameraCar\nHit Camera\n", Log(() => Engine.Frame(0.1f)).Replace("\r", ""));
    }
}
