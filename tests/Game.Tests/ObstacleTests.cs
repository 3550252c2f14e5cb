/*
 * Checks obstacle behaviours on the level scene, with the game state set to Playing first.
 * Obstacle<T> adds a component on a new object in the level at a chosen z before the scene is
 * activated. PlayerAt moves the player and steps once so distance checks see the new place. Linear
 * builds a curve from 0 at time 0 to endValue at endTime with a chosen post-wrap mode.
 */
using UnityEngine;
using Xunit;

public class ObstacleTests : EngineTest
{
    readonly Transform scene;
    readonly Transform player;

    public ObstacleTests()
    {
        scene = Scenes.Level().transform;
        player = scene.Find("Player");
        // Set before any step, since several obstacles here move only while the state is Playing.
        GameManager.CurrentState = GameManager.GameState.Playing;
    }

    T Obstacle<T>(float z = 30) where T : Component
    {
        // The name joins the type name and z, such as FallingPillar31, so it differs from level
        // objects found by plain name like FallingPillar.
        return Scenes.Obstacle<T>(typeof(T).Name + z, scene, z);
    }

    void PlayerAt(float z, float x = 0)
    {
        player.position = new Vector3(x, 0, z);
        EngineHost.Step(0.1f);
    }

    static AnimationCurve Linear(float endTime, float endValue, WrapMode post = WrapMode.Clamp)
    {
        AnimationCurve curve = AnimationCurve.Linear(0, 0, endTime, endValue);
        // The post-wrap mode sets the value past endTime: Clamp holds endValue, PingPong runs back
        // toward 0.
        curve.postWrapMode = post;
        return curve;
    }

    static void Near(float expected, float actual)
    {
        Assert.InRange(actual, expected - 0.01f, expected + 0.01f);
    }

    [Fact]
    public void FallingPillarTipsAsThePlayerClosesInHoldsItAndStandsUpWhenDisabled()
    {
        // An added pillar at z 31 tipping 90° to the right within 20 of the player; left is the
        // level's own pillar, resting at (0, 0, 30).
        FallingPillar right = Obstacle<FallingPillar>(31);
        right.motionCurve = Linear(1, 1);
        right.Zoffset = 20;
        right.Direction = Directions.right;
        right.DegreesToRotate = 90;
        Activate(scene.gameObject);
        FallingPillar left = scene.Find("FallingPillar").GetComponent<FallingPillar>();

        // At z 5 the left pillar stands; at z 20 it leans 45° and has moved from rest, and the
        // right one is 11 away, so it leans (20 − 11) / 20 × 90 = 40.5°, read as 360 − 40.5. At z
        // 40 the left pillar holds its 45°.
        PlayerAt(5);
        Assert.Equal(Vector3.zero, left.transform.eulerAngles);
        PlayerAt(20);
        Near(45, left.transform.eulerAngles.z);
        Assert.NotEqual(new Vector3(0, 0, 30), left.transform.position);
        Near(360 - 40.5f, right.transform.eulerAngles.z);
        PlayerAt(40);
        Near(45, left.transform.eulerAngles.z);

        // Disabling stands the pillar back up at its rest position.
        left.gameObject.SetActive(false);
        Assert.Equal(Vector3.zero, left.transform.eulerAngles);
        Assert.Equal(new Vector3(0, 0, 30), left.transform.position);
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void MovingBlockTipsNinetyDegreesSnapsAndVibratesOnceUnlessRepeating(bool repeat)
    {
        // Speed 90 gives 45° after 0.5 s, so it is in degrees per second.
        MovingBlock block = Obstacle<MovingBlock>();
        block.Direction = Directions.forward;
        block.speed = 90;
        block.repeat = repeat;
        Activate(scene.gameObject);
        int vibrations = Handheld.vibrationCount;

        EngineHost.Run(0.5f, 0.1f);
        Near(45, block.transform.eulerAngles.x);
        Assert.False(block.IsReady());
        // Past 90° a single tip snaps to exactly 90° and to (0, 0.5, 30.5), is ready, and stays
        // put for a further second; a repeating block keeps rolling, leaving y above 0.5.
        EngineHost.Run(0.6f, 0.1f);
        if (!repeat)
        {
            Assert.Equal(new Vector3(90, 0, 0), new Vector3(block.transform.eulerAngles.x, 0, 0));
            Assert.Equal(new Vector3(0, 0.5f, 30.5f), block.transform.position);
            Assert.True(block.IsReady());
            EngineHost.Run(1f, 0.1f);
            Assert.Equal(new Vector3(0, 0.5f, 30.5f), block.transform.position);
        }
        else
        {
            Assert.True(block.transform.position.y > 0.5f);
        }
        // A single tip vibrates once when it ends; the repeating block adds none in this time.
        Assert.Equal(repeat ? 0 : 1, Handheld.vibrationCount - vibrations);
    }

    [Fact]
    public void MoverFollowsItsCurvesOnlyWhilePlayingAndRestsWhenDisabled()
    {
        Mover mover = Obstacle<Mover>();
        mover.XmovingCurve = Linear(1, 1, WrapMode.PingPong);
        mover.YmovingCurve = new AnimationCurve();
        mover.ZmovingCurve = Linear(1, 1);
        mover.DistanceScaler = new Vector3(2, 5, 0);
        // startPhase 0.5 starts the ping-pong X curve halfway through its 1 s.
        mover.startPhase = 0.5f;
        Activate(scene.gameObject);

        // At 0.5 s the X curve is at time 1, value 1 × 2 = 2; at 1 s it has ponged back to 0.5,
        // giving 1. The empty Y curve and a Z scale of 0 keep y at 0 and z at rest 30.
        EngineHost.Run(0.5f, 0.1f);
        Near(2, mover.transform.localPosition.x);
        EngineHost.Run(0.5f, 0.1f);
        Near(1, mover.transform.localPosition.x);
        Assert.Equal(0, mover.transform.localPosition.y);
        Assert.Equal(30, mover.transform.localPosition.z);

        // Outside Playing the mover holds still; disabling it puts it back at its rest position.
        GameManager.CurrentState = GameManager.GameState.Menu;
        EngineHost.Run(0.5f, 0.1f);
        Near(1, mover.transform.localPosition.x);
        mover.gameObject.SetActive(false);
        Assert.Equal(new Vector3(0, 0, 30), mover.transform.localPosition);
    }

    [Fact]
    public void MoverDistanceBasedMovesWithinZoffsetOfThePlayerOrItsDummy()
    {
        Activate(scene.gameObject);
        MoverDistanceBased mover = scene.Find("MoverDistanceBased").GetComponent<MoverDistanceBased>();
        // The level's own mover: still at player z 60, up 1.5 at 80, and held at 1.5 at 95.
        PlayerAt(60);
        Assert.Equal(0, mover.transform.position.y);
        PlayerAt(80);
        Near(1.5f, mover.transform.position.y);
        PlayerAt(95);
        Near(1.5f, mover.transform.position.y);

        // In Menu with usePlayerDummy on, a dummy at z 85 set into the private player field drives
        // the mover to about 2.53; disabling then puts y back to 0.
        GameManager.CurrentState = GameManager.GameState.Menu;
        GameObject dummy = Scenes.Make("Dummy", null);
        dummy.transform.position = new Vector3(0, 0, 85);
        EngineHost.SetField(mover, "player", dummy);
        mover.usePlayerDummy = true;
        EngineHost.Step(0.1f);
        Near(2.53f, mover.transform.position.y);
        mover.gameObject.SetActive(false);
        Assert.Equal(0, mover.transform.position.y);
    }

    [Fact]
    public void ObstacleMoveLoopsAddEachCycleAndSpeedScalesTime()
    {
        ObstacleMove move = Obstacle<ObstacleMove>();
        // X climbs to 3 over 2 s and loops continuously, so each cycle adds 3 to the last; speed 2
        // reads the curves twice as fast.
        move.XmovingCurve = Linear(2, 3);
        move.YmovingCurve = Linear(1, 1);
        move.ZmovingCurve = new AnimationCurve();
        move.loopContinuousX = true;
        move.speed = 2;
        move.DistanceScaler = new Vector3(1, 2, 1);
        Activate(scene.gameObject);

        // 2.5 s at speed 2 is curve time 5: two X cycles (6) plus half a third (1.5) gives 7.5,
        // and Y, clamped at 1, scales by 2 to 2.
        EngineHost.Run(2.5f, 0.1f);
        Near(7.5f, move.transform.localPosition.x);
        Near(2, move.transform.localPosition.y);
        move.gameObject.SetActive(false);
        Assert.Equal(new Vector3(0, 0, 30), move.transform.localPosition);
    }

    [Fact]
    public void ObstacleUtilitiesArmsCollidersNearThePlayerAndRetiresOncePassed()
    {
        ObstacleUtilities utilities = Obstacle<ObstacleUtilities>();
        // With the obstacle at z 30 and Zoffset 10, the collider turns on only within 10 along z
        // and 2 along x: off at z 10 and 15 and at x 5, on at z 25 and x 1. Five past it at 35 it
        // stays active; 11 past at 41 it deactivates and its collider is off.
        EngineHost.SetField(utilities, "Zoffset", 10f);
        EngineHost.SetField(utilities, "Xoffset", 2f);
        Collider body = utilities.GetComponentsInChildren<Collider>(true)[0];
        body.enabled = false;
        Activate(scene.gameObject);

        PlayerAt(10);
        PlayerAt(15);
        Assert.False(body.enabled);
        PlayerAt(25, 5);
        Assert.False(body.enabled);
        PlayerAt(25, 1);
        Assert.True(body.enabled);
        PlayerAt(35);
        Assert.True(utilities.gameObject.activeSelf);
        PlayerAt(41);
        Assert.False(utilities.gameObject.activeSelf);
        Assert.False(body.enabled);
    }

    [Fact]
    public void RotatingTunnelTurnsItsCollidersOffInItsRangeAndOpposite()
    {
        RotatingTunnel tunnel = Obstacle<RotatingTunnel>();
        // Two colliders: the obstacle's first child collider and an added box.
        tunnel.colliders = new Collider[] { tunnel.GetComponentsInChildren<Collider>(true)[0], Scenes.Add<BoxCollider>("Other", tunnel.transform) };
        tunnel.minRotation = 30;
        tunnel.maxRotation = 60;
        Activate(scene.gameObject);

        // 45 lies in the 30–60 range and 225 in its opposite 210–240, so both colliders go off;
        // 100 is in neither, so both are on.
        foreach (float angle in new[] { 45f, 225f, 100f })
        {
            tunnel.transform.rotation = Quaternion.Euler(0, 0, angle);
            EngineHost.Step(0.1f);
            Assert.Equal(angle == 100f, tunnel.colliders[0].enabled);
            Assert.Equal(angle == 100f, tunnel.colliders[1].enabled);
        }
    }

    [Fact]
    public void MeshActivatorShowsItsMeshWhenTheActivatorEnters()
    {
        // The hidden mesh is a trigger at z 50 and the tagged activator sits 20 ahead of the
        // player.
        GameObject mesh = Scenes.Make("Mesh", scene, typeof(MeshRenderer), typeof(BoxCollider), typeof(MeshActivator));
        mesh.transform.position = new Vector3(0, 0, 50);
        mesh.GetComponent<BoxCollider>().isTrigger = true;
        mesh.GetComponent<MeshRenderer>().enabled = false;
        GameObject other = Scenes.Make("Other", player, typeof(BoxCollider));
        GameObject activator = Scenes.Make("Activator", player, typeof(BoxCollider));
        activator.tag = "ObstaclesActivator";
        activator.transform.localPosition = new Vector3(0, 0, 20);
        Activate(scene.gameObject);

        // At player z 50 only the untagged box overlaps the mesh and it stays hidden; at 30 the
        // activator reaches 50 and the mesh shows.
        PlayerAt(50);
        Assert.False(mesh.GetComponent<MeshRenderer>().enabled);
        PlayerAt(30);
        Assert.True(mesh.GetComponent<MeshRenderer>().enabled);
    }

    [Fact]
    public void RandomScalerScalesEachAxisWithinItsBounds()
    {
        RandomScaler scaler = Obstacle<RandomScaler>();
        // Each axis is drawn between its bounds; y's bounds are equal, so it must be exactly 2.
        scaler.minScale = new Vector3(1, 2, 3);
        scaler.maxScale = new Vector3(2, 2, 5);
        Activate(scene.gameObject);
        EngineHost.Step(0.1f);
        Vector3 scale = scaler.transform.localScale;
        Assert.InRange(scale.x, 1, 2);
        Assert.Equal(2, scale.y);
        Assert.InRange(scale.z, 3, 5);
        Assert.NotEqual(Vector3.one, scale);
    }

    [Fact]
    public void PulsingBlockFollowsTheBeatOfTheMusicAtTheChosenVolume()
    {
        SoundManager sound = Scenes.Make("Sound", scene, typeof(AudioSource), typeof(SoundManager)).GetComponent<SoundManager>();
        // The private music source and a tempo of 150 bpm are set by name.
        EngineHost.SetField(sound, "music", sound.GetComponent<AudioSource>());
        EngineHost.SetField(sound, "beatsPerMinute", 150f);
        PulsingBlock block = Obstacle<PulsingBlock>();
        block.motionCurve = Linear(1, 1);
        block.maxScaleDifference = new Vector3(1, 0, 0);
        // A music volume pref of 0 must leave the source silent.
        PlayerPrefs.SetInt("MusicVolume", 0);
        Activate(scene.gameObject);

        // At 150 bpm a beat is 0.4 s, so 0.3 s gives phase 0.3 / 0.4 = 0.75; after one more step
        // the block's x scale is checked as 1 plus that phase times its x difference of 1.
        EngineHost.Run(0.3f, 0.1f);
        float phase = SoundManager.GetPhase();
        Near(0.75f, phase);
        EngineHost.Step(0.1f);
        Near(1 + phase, block.transform.localScale.x);
        Assert.Equal(0f, sound.GetComponent<AudioSource>().volume);
    }

    [Fact]
    public void PulsingBlockColorsCyclesAtItsBpmWhilePlayingAndStartsOverOutside()
    {
        PulsingBlockColors colors = Scenes.Make("Colors", scene, typeof(MeshRenderer), typeof(PulsingBlockColors)).GetComponent<PulsingBlockColors>();
        Material shared = new Material();
        colors.GetComponent<MeshRenderer>().sharedMaterial = shared;
        // 30 bpm is 2 s per beat: 0.5 s gives red 0.25; Menu holds it, and back in Playing it
        // starts over, so one 0.1 s step gives 0.05.
        colors.beatsPerMinute = 30;
        colors.startingColor = new Color(0, 0, 0, 1);
        colors.maxColorDifference = new Color(1, 1, 1, 1);
        colors.motionCurve = Linear(1, 1);
        Activate(scene.gameObject);

        EngineHost.Run(0.5f, 0.1f);
        Near(0.25f, shared.color.r);
        GameManager.CurrentState = GameManager.GameState.Menu;
        EngineHost.Run(0.5f, 0.1f);
        Near(0.25f, shared.color.r);
        GameManager.CurrentState = GameManager.GameState.Playing;
        EngineHost.Step(0.1f);
        Near(0.05f, shared.color.r);
    }

    [Fact]
    public void RobotStompVibratesEveryDurationWhilePlaying()
    {
        // Every 0.33 s over 2 s of 0.1 s steps gives 6 vibrations; in Menu none are added.
        Obstacle<RobotStompVibrations>().duration = 0.33f;
        Activate(scene.gameObject);
        EngineHost.Run(2f, 0.1f);
        Assert.Equal(6, Handheld.vibrationCount);
        GameManager.CurrentState = GameManager.GameState.Menu;
        EngineHost.Run(2f, 0.1f);
        Assert.Equal(6, Handheld.vibrationCount);
    }
}
