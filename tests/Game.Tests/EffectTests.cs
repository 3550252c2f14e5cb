/*
 * Checks visual effects on a scene root built inactive for each test: sky and fog blending,
 * material pulses, texture scrolling, canvas particles and the reward sweep in the prize menu.
 * Each test adds components under the root, sets their fields, activates the root, then advances
 * the host with Step or Run and checks values within a tolerance.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class EffectTests : EngineTest
{
    readonly GameObject scene;

    /// <summary>
    /// The root starts inactive so the components under it don't start before their fields are set.
    /// </summary>
    public EffectTests()
    {
        scene = new GameObject("Scene");
        scene.SetActive(false);
    }

    static void Near(float expected, float actual, float tolerance = 0.01f)
    {
        // Passes when actual lies within tolerance of expected on either side, ends included.
        Assert.InRange(actual, expected - tolerance, expected + tolerance);
    }

    [Fact]
    public void ColorManagerBlendsSkyAndFogTowardTheColourThenStops()
    {
        ColorManager colors = Scenes.Add<ColorManager>("Colors", scene.transform);
        colors.camera = Scenes.Add<Camera>("Camera", scene.transform);
        colors.speed = 2;
        Activate(scene);
        // At speed 2 one 0.1 s step brings the red channel to 0.2, and the fog colour is kept
        // equal to the background.
        colors.changeSkyboxColor(Color.red);
        EngineHost.Step(0.1f);
        Near(0.2f, colors.camera.backgroundColor.r);
        Assert.Equal(colors.camera.backgroundColor, RenderSettings.fogColor);

        // Once red is reached the manager stops writing, so a colour set by hand afterwards
        // survives a step.
        EngineHost.Run(20f, 0.1f);
        Assert.Equal(Color.red, colors.camera.backgroundColor);
        colors.camera.backgroundColor = Color.blue;
        EngineHost.Step(0.1f);
        Assert.Equal(Color.blue, colors.camera.backgroundColor);
    }

    [Fact]
    public void PlanePulseBlendsTheLevelMaterialsAndMaterialManagerPutsCopiesBack()
    {
        Material level = new Material();
        MaterialManager materials = Scenes.Add<MaterialManager>("Materials", scene.transform);
        materials.levelMaterialList = new List<Material> { level };
        materials.obstacleMaterialList = new List<Material>();
        PlanePulseOnPickup pulse = Scenes.Add<PlanePulseOnPickup>("Pulse", scene.transform);
        pulse.pulseTime = 1;
        // The curve peaks at 1 halfway through the 1 s pulse and falls back to 0 at its end.
        pulse.pulseCurve = new AnimationCurve(new Keyframe(0, 0), new Keyframe(0.5f, 1), new Keyframe(1, 0));
        Activate(scene);
        EngineHost.Step(0.1f);

        // At the peak green reads 0.5, halfway from white's 1 toward the target's 0, matching the
        // target alpha of 0.5.
        pulse.PulseToColor(new Color(1, 0, 0, 0.5f));
        EngineHost.Run(0.5f, 0.1f);
        Near(0.5f, level.color.g);
        // After 1.1 s in all the pulse is over and the material is exactly white again.
        EngineHost.Run(0.6f, 0.1f);
        Assert.Equal(Color.white, level.color);

        pulse.PulseToColor(Color.red);
        EngineHost.Run(0.5f, 0.1f);
        // Destroying the manager mid-pulse leaves a different, white material in its list, not the
        // pulsed one.
        Object.Destroy(materials.gameObject);
        EngineHost.Step(0.1f);
        Assert.NotSame(level, materials.levelMaterialList[0]);
        Assert.Equal(Color.white, materials.levelMaterialList[0].color);
    }

    [Fact]
    public void UVScrollerScrollsItsOwnMaterialBySpeed()
    {
        UVScroller scroller = Scenes.Make("Scroller", scene.transform, typeof(MeshRenderer), typeof(UVScroller)).GetComponent<UVScroller>();
        Material shared = new Material();
        scroller.GetComponent<MeshRenderer>().sharedMaterial = shared;
        scroller.ySpeed = 0.5f;
        Activate(scene);
        // After 1 s with ySpeed 0.5 the offset is (1, 0.5); it lands on the renderer's own
        // material and the shared one stays at zero.
        EngineHost.Run(1f, 0.1f);
        Assert.Equal(new Vector2(1, 0.5f), scroller.GetComponent<MeshRenderer>().material.mainTextureOffset);
        Assert.Equal(new Vector2(0, 0), shared.mainTextureOffset);
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void CanvasParticlesGrowAndFadeThenGoUnlessRepeating(bool repeat)
    {
        CanvasParticles2 particle = Scenes.Make("Particle", scene.transform, typeof(Image), typeof(CanvasParticles2)).GetComponent<CanvasParticles2>();
        // These fields are private, so they are set by name before activation.
        EngineHost.SetField(particle, "repeat", repeat);
        EngineHost.SetField(particle, "scaleCurve", AnimationCurve.Linear(0, 0, 1, 2));
        EngineHost.SetField(particle, "fadeCurve", AnimationCurve.Linear(0, 1, 1, 0));
        EngineHost.SetField(particle, "minDuration", 1f);
        EngineHost.SetField(particle, "maxDuration", 1f);
        Activate(scene);

        // Duration is fixed at 1 s: at 0.5 s the scale curve 0→2 gives 1 and the fade curve 1→0
        // gives alpha 0.5.
        EngineHost.Run(0.5f, 0.1f);
        Near(1f, particle.transform.localScale.x);
        Near(0.5f, particle.GetComponent<Image>().color.a);
        // At 1.5 s in all the particle is destroyed unless repeating, which != null reports
        // through Unity's overloaded comparison; a repeating one is 0.5 s into its second run, so
        // its scale is 1 again.
        EngineHost.Run(1f, 0.1f);
        Assert.Equal(repeat, particle != null);
        if (repeat)
        {
            Near(1f, particle.transform.localScale.x);
        }
    }

    [Fact]
    public void RewardInfoHidesThenSweepsTheNamedRewardAcrossAndHidesAgain()
    {
        // After the prize menu opens and one step runs, the reward panel stays inactive until
        // StartRewardInfo is called.
        GameObject prize = Activate(Scenes.Prize());
        GameObject menu = Child(prize, "PrizeMenu");
        GameManager.MenuSystem.Open(menu);
        EngineHost.Step(0.1f);
        RewardInfo reward = menu.GetComponentsInChildren<RewardInfo>(true)[0];
        Assert.False(reward.gameObject.activeSelf);

        // Only the child named after the given reward, here WorldReward, is switched on.
        reward.StartRewardInfo("World");
        Assert.True(Child(menu, "RewardInfo/WorldReward").activeSelf);
        Assert.False(Child(menu, "RewardInfo/ShipReward").activeSelf);
        Assert.False(Child(menu, "RewardInfo/CoinReward").activeSelf);
        EngineHost.Step(0.1f);
        // One step later the panel sits left of x = −400 and only the first sparkle shows.
        Assert.True(reward.transform.localPosition.x < -400);
        Assert.True(Child(menu, "RewardInfo/Sparkle 1").activeSelf);
        Assert.False(Child(menu, "RewardInfo/Sparkle 2").activeSelf);

        // By 0.9 s the panel has slid to x 0, the background is opaque and the second sparkle is
        // on; a further second hides the panel and its background.
        EngineHost.Run(0.8f, 0.1f);
        Near(0, reward.transform.localPosition.x);
        Near(1, Child(menu, "RewardInfo/Background").GetComponent<CanvasGroup>().alpha);
        Assert.True(Child(menu, "RewardInfo/Sparkle 2").activeSelf);
        EngineHost.Run(1f, 0.1f);
        Assert.False(reward.gameObject.activeSelf);
        Assert.False(Child(menu, "RewardInfo/Background").activeSelf);
    }
}
