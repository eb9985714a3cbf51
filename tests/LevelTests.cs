/*
 * Checks the level scene's win and loss paths: the parking bay's probes and progress bar, the star
 * and gold reward and how it is saved, crashes into solid objects followed by game over, obstacles
 * that cost points, and the retry and menu buttons with their ads. Probe delivers a trigger
 * message, with the car's collider, straight to one of the bay's probes, and collisions are sent
 * to the car the same way.
 */
using System.Linq;
using Heyzap;
using UnityEngine;
using Xunit;

/// <summary>Parking and winning, crashes and obstacles, retry and menu.</summary>
public class LevelTests : GameTest
{
    static void Probe(Scenes.Level l, int probe, string message) =>
        l.probes[probe].gameObject.SendMessage(message, l.car.GetComponent<Collider>());

    [Fact]
    public void ParkingForWaitTimeWinsOnceAndSavesStarsGoldAndTheNextLevel()
    {
        Scenes.Level l = Level1();
        // With all five probes entered, 19 frames of 0.5 s make 9.5 s and a bar of 0.95, so the
        // wait is 10 s and the twentieth frame wins.
        for (int probe = 0; probe < 5; probe++) Probe(l, probe, "OnTriggerEnter");
        Frames(19, 0.5f);
        Assert.False(l.complete.activeSelf);
        Assert.Equal(0.95f, l.bay.ProgressBar.GetComponent<UISprite>().fillAmount, 3);
        Frames(1, 0.5f);

        Assert.True(l.complete.activeSelf);
        Assert.False(l.gas.activeSelf);
        Assert.False(l.bay.ProgressBar.activeSelf);
        Assert.True(l.success.starMainRight.activeSelf);
        // Progress is saved under the car's name plus a key: three stars for level 1, level 1
        // marked 1 and level 2 marked 2, the marks the grid draws as done and opened.
        Assert.Equal(new[] { 3, 1, 2 }, new[] { "star_1", "level_1", "level_2" }.Select(k => PlayerPrefs.GetInt("Sedan" + k)));
        // 290 is the 40 gold that Level1 saved plus 250 for this three-star win.
        Assert.Equal("290", l.success.PointsTop.text);
        Assert.Equal(290, staticVar.gold);
        Assert.StartsWith("I have completed the level: 1.", l.success.shareButton.Text);
        AudioSource music = l.complete.GetComponent<AudioSource>();
        Assert.Contains(music.clip, l.success.SuccessMusic);
        Assert.True(music.isPlaying);
        Frames(2, 0.5f);
        Assert.Equal(290, PlayerPrefs.GetInt("gold"));

        Click(l.ok);
        Assert.False(l.complete.activeSelf);
        Assert.True(l.levels.activeSelf);
    }

    [Fact]
    public void TheBayCountsOnlyWithTheCentreAndThreeEdgesAndStartsOverOnABreak()
    {
        Scenes.Level l = Level1();
        // The centre probe 4 with edges 0 and 1 is not enough, so the bar stays hidden.
        Probe(l, 4, "OnTriggerEnter");
        Probe(l, 0, "OnTriggerEnter");
        Probe(l, 1, "OnTriggerEnter");
        Frames(4, 0.5f);
        Assert.False(l.bay.ProgressBar.activeSelf);

        // A third edge starts the timer: 2 s of the 10 s wait fill 0.2.
        Probe(l, 2, "OnTriggerEnter");
        Frames(4, 0.5f);
        Assert.Equal(0.2f, l.bay.ProgressBar.GetComponent<UISprite>().fillAmount, 3);
        // Leaving an edge hides the bar, and entering again starts over at 0.05, one 0.5 s frame
        // out of ten seconds.
        Probe(l, 0, "OnTriggerExit");
        Frames(1, 0.5f);
        Assert.False(l.bay.ProgressBar.activeSelf);
        Probe(l, 0, "OnTriggerEnter");
        Frames(1, 0.5f);
        Assert.Equal(0.05f, l.bay.ProgressBar.GetComponent<UISprite>().fillAmount, 3);

        // Four edges without the centre do not count, so the centre probe is required.
        Probe(l, 3, "OnTriggerEnter");
        Probe(l, 4, "OnTriggerExit");
        Frames(1, 0.5f);
        Assert.False(l.bay.ProgressBar.activeSelf);
    }

    [Fact]
    public void StarsFollowThePointsLeftAndCoinsPayOnAFirstWinOrMoreStars()
    {
        Scenes.Level l = Level1();
        // Sets the hits taken, calls Success directly without running frames, and reads the saved
        // stars for level 1.
        int Win(int hits)
        {
            l.playing.hitPoint = hits;
            l.success.Success();
            return PlayerPrefs.GetInt("Sedanstar_1");
        }

        // Stars by hits: 300 gives one, 50 two, 75 one, 0 three; the saved stars follow each win,
        // even a worse one. Saved gold reads 0 after the first win, not the 40 that Level1 saved,
        // then rises by 200 on the two-star win and by 250 on the first three-star win; the
        // one-star wins and the repeated three pay nothing.
        Assert.Equal(1, Win(300));
        Assert.Equal(0, PlayerPrefs.GetInt("gold"));
        Assert.Equal(2, Win(50));
        Assert.Equal(200, PlayerPrefs.GetInt("gold"));
        Assert.Equal(1, Win(75));
        Assert.Equal(200, PlayerPrefs.GetInt("gold"));
        Assert.Equal(3, Win(0));
        Assert.Equal(450, PlayerPrefs.GetInt("gold"));
        Assert.Equal(3, Win(0));
        Assert.Equal(450, PlayerPrefs.GetInt("gold"));
    }

    [Fact]
    public void ASecondSolidContactCrashesTheCarAndGameOverShowsAfterASecondAndAHalf()
    {
        Scenes.Level l = Level1();
        Camera camera = Camera.main;
        Rigidbody body = l.car.GetComponent<Rigidbody>();
        GameObject wall = Scenes.Make("Wall");
        // One contact at (3, 0, 4) is reused; the loop shows that Finish, street and box tags
        // never crash, and neither does the first untagged contact.
        var hit = new Collision { gameObject = wall, contacts = new[] { new ContactPoint(new Vector3(3, 0, 4)) } };
        foreach (string tag in new[] { "Finish", "street", "box", "Untagged" })
        {
            wall.tag = tag;
            l.car.SendMessage("OnCollisionEnter", hit);
        }
        Assert.False(body.isKinematic);

        body.velocity = new Vector3(0, 0, 3);
        string log = Log(() => l.car.SendMessage("OnCollisionEnter", hit));
        Assert.True(body.isKinematic);
        Assert.Equal(Vector3.zero, body.velocity);
        Assert.Contains(Object.FindObjectsOfType(typeof(GameObject)).Cast<GameObject>(),
            g => g.name == "HitEffect" && g.transform.position == new Vector3(3, 0, 4));
        Assert.True(camera.GetComponent<CrashShow>().enabled);
        Assert.False(camera.GetComponent<VehicleCamera>().enabled);
        Assert.Contains(camera.GetComponent<AudioSource>().clip, l.car.GetComponent<crash>().CrashSound);
        Assert.Contains("Analytics GameOver", log);
        Assert.Equal(1, staticVar.crashCount);

        Frames(2, 0.5f);
        Assert.False(l.gameOver.activeSelf);
        // After 1 s the camera faces x = 0.6, which is 3/5, the x of (3, 0, 4) scaled to length 1;
        // the third frame, 1.5 s after the crash, shows game over.
        Assert.Equal(0.6f, camera.transform.forward.x, 3);
        Frames(1, 0.5f);
        Assert.True(l.gameOver.activeSelf);
        Assert.Equal("lose", camera.GetComponent<AudioSource>().clip.name);
    }

    [Fact]
    public void AnObstacleCostsItsPointsOnceABarrelExplodesAndAHydrantSpouts()
    {
        Scenes.Level l = Level1();
        collisionbarrel barrel = Scenes.Make<collisionbarrel>("Barrel");
        barrel.gameObject.AddComponent<MeshFilter>();
        barrel.gameObject.AddComponent<AudioSource>();
        barrel.ps = Scenes.Make<ParticleSystem>("Fire", barrel.gameObject, false);
        barrel.Explosion = new[] { new AudioClip("boom") };
        GameObject cone = Scenes.Make("Cone");
        foreach ((GameObject obstacle, int points) in new[] { (barrel.gameObject, 200), (cone, 100) })
        {
            obstacle.tag = "box2";
            obstacle.AddComponent<hitPoint>().point = points;
        }
        // The barrel is hit twice but costs its 200 once, and with the cone's 100 that makes 300,
        // all without crashing the car.
        foreach (GameObject obstacle in new[] { barrel.gameObject, barrel.gameObject, cone })
            l.car.SendMessage("OnCollisionEnter", new Collision { gameObject = obstacle });

        Assert.Equal(300, l.playing.hitPoint);
        Assert.Equal(0, l.playing.PointText.max);
        Assert.False(l.car.GetComponent<Rigidbody>().isKinematic);
        Assert.Equal("minus", Camera.main.GetComponent<AudioSource>().clip.name);
        Assert.Null(barrel.GetComponent<MeshFilter>().mesh);
        Assert.Equal("boom", barrel.GetComponent<AudioSource>().clip.name);
        Assert.True(barrel.ps.gameObject.activeSelf);
        Engine.Frame(0.1f);
        // One frame later the barrel is gone from the scene.
        Assert.DoesNotContain(barrel.gameObject, Object.FindObjectsOfType(typeof(GameObject)));

        hydrantwater hydrant = Scenes.Make<hydrantwater>("Hydrant");
        hydrant.ps = Scenes.Make<ParticleSystem>("Water", hydrant.gameObject, false);
        hydrant.transform.position = new Vector3(2, 0, 0);
        // The spout is detached from the hydrant and left at the hydrant's position, (2, 0, 0).
        hydrant.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = l.car });
        Assert.True(hydrant.ps.gameObject.activeSelf);
        Assert.Null(hydrant.ps.transform.parent);
        Assert.Equal(new Vector3(2, 0, 0), hydrant.ps.transform.position);
    }

    [Fact]
    public void RetryReloadsTheLevelWithAFetchedAdEverySecondCrashAndMenuGoesHome()
    {
        staticVar.currentLevel = 4;
        onPressRepeat retry = Scenes.Make<onPressRepeat>("Retry");
        HZInterstitialAd.Fetch();
        // An ad shows on every second crash: after one crash retry reloads level 4 with no ad, and
        // after two it shows the fetched ad and resets the count.
        staticVar.crashCount = 1;
        Assert.DoesNotContain("HZInterstitialAd", Log(() => Click(retry)));
        Assert.Equal(4, BuildIndex);

        // Switching to scene 0 first shows that the retry really loads scene 4 again.
        Application.LoadLevel(0);
        staticVar.crashCount = 2;
        Assert.Contains("an ad shows", Log(() => Click(retry)));
        Assert.Equal(4, BuildIndex);
        Assert.Equal(0, staticVar.crashCount);

        Click(Scenes.Make<onpresstomainmenu>("Menu"));
        Assert.Equal(0, staticVar.currentLevel);
        Assert.Equal(0, BuildIndex);
    }
}
