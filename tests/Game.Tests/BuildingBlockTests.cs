/*
 * Checks small reusable parts outside any scene: an object pool, a singleton, a block's size from
 * two marker transforms, value tweens and easing curves. The pool and singleton tests step the
 * engine host so that destruction takes effect. The tween tests call Update by hand with chosen
 * deltas and read the values each setter received.
 */
using SimpleTween;
using UnityEngine;
using Xunit;

public class BuildingBlockTests : EngineTest
{
    [Fact]
    public void ObjectsContainerHandsOutFreeCopiesGrowsAndTakesThemBack()
    {
        GameObject prefab = new GameObject("Coin");
        // A new pool already holds 20 inactive copies under its inactive holder before any
        // request.
        ObjectsContainer pool = new ObjectsContainer(prefab, new GameObject("Pools"));
        Assert.Equal(20, pool.deactiveObjectsContainer.childCount);
        Assert.All(pool.objects, copy => Assert.False(copy.activeSelf));

        GameObject first = pool.GetObject();
        Assert.True(first.activeSelf);
        Assert.Same(pool.activeObjectsContainer, first.transform.parent);
        // Once all 20 prebuilt copies are out, the 21st request makes a new copy with no parent
        // and the list grows to 21.
        for (int i = 0; i < 19; i++)
        {
            pool.GetObject();
        }
        GameObject extra = pool.GetObject();
        Assert.Equal(21, pool.objects.Count);
        Assert.Null(extra.transform.parent);

        // Returning a copy deactivates it and resets its position to zero; the next request hands
        // that same copy out, since it is the only free one.
        first.transform.position = new Vector3(1, 2, 3);
        pool.ReturnObject(first);
        Assert.False(first.activeSelf);
        Assert.Equal(Vector3.zero, first.transform.position);
        Assert.Same(first, pool.GetObject());
    }

    [Fact]
    public void SingletonKeepsTheFirstInstanceUntilItIsDestroyed()
    {
        // The first instance takes Instance and gets a PlayServicesRanking; the second gets none
        // and is gone after the next step, which Unity's overloaded == reports as null.
        RankingCloudAdapter first = new GameObject("First", typeof(RankingCloudAdapter)).GetComponent<RankingCloudAdapter>();
        GameObject second = new GameObject("Second", typeof(RankingCloudAdapter));
        Assert.Same(first, RankingCloudAdapter.Instance);
        Assert.NotNull(first.GetComponent<PlayServicesRanking>());
        Assert.Null(second.GetComponent<PlayServicesRanking>());
        EngineHost.Step(0.1f);
        Assert.True(second == null);

        // After the first is destroyed and a step runs, a new instance takes the Instance slot.
        Object.Destroy(first.gameObject);
        EngineHost.Step(0.1f);
        RankingCloudAdapter third = new GameObject("Third", typeof(RankingCloudAdapter)).GetComponent<RankingCloudAdapter>();
        Assert.Same(third, RankingCloudAdapter.Instance);
    }

    [Fact]
    public void BlockDetailsMeasuresBetweenItsMarkersInEitherOrder()
    {
        BlockDetails block = new GameObject("Block", typeof(BlockDetails)).GetComponent<BlockDetails>();
        block.StartLeft = Scenes.Make("Start", block.transform).transform;
        block.EndRight = Scenes.Make("End", block.transform).transform;
        // End lies before Start on both axes, so the sizes need absolute differences: length 10 −
        // 2 = 8 along z, width 5 − 1 = 4 along x.
        block.StartLeft.position = new Vector3(5, 0, 10);
        block.EndRight.position = new Vector3(1, 0, 2);
        // GetPlane must return this child, made after the two markers.
        GameObject plane = Scenes.Make("Plane", block.transform);
        Assert.Equal(8, block.GetLength());
        Assert.Equal(4, block.GetWidth());
        Assert.Same(plane, block.GetPlane());
    }

    [Fact]
    public void TweensDriveTheirSettersFromStartToEndAndCompleteOnce()
    {
        float f = -1;
        int n = -1;
        Vector2 v2 = new Vector2(0, 0);
        Vector3 v3 = Vector3.zero;
        Color c = Color.white;
        int completed = 0;
        // Every tween runs for 1 s; building one already calls its setter with the start value, as
        // the asserts right after show.
        Tween[] tweens =
        {
            new TweenFloat(x => f = x, 0, 10, 1),
            new TweenInt(x => n = x, 0, 10, 1),
            new TweenVector2(x => v2 = x, new Vector2(1, 1), new Vector2(3, 5), 1),
            new TweenVector3(x => v3 = x, Vector3.zero, new Vector3(2, 4, 6), 1),
            new TweenColor(x => c = x, Color.white, Color.blue, 1),
        };
        Assert.Equal(0, f);
        Assert.Equal(new Vector2(1, 1), v2);
        foreach (Tween tween in tweens)
        {
            tween.onComplete = () => completed++;
            // 0.55 of 1 s is not done, so Update returns false; float reaches 5.5, int 5 and the
            // Vector3 0.55 × (2, 4, 6) = (1.1, 2.2, 3.3).
            Assert.False(tween.Update(0.55f));
        }
        Assert.Equal(5.5f, f, 3);
        Assert.Equal(5, n);
        Assert.Equal(new Vector3(1.1f, 2.2f, 3.3f), v3);
        foreach (Tween tween in tweens)
        {
            // The next 0.5 s takes time past 1 s, so Update returns true and the setters land
            // exactly on the end values; a further Update still returns true.
            Assert.True(tween.Update(0.5f));
            Assert.True(tween.Update(0.5f));
        }
        Assert.Equal(10, f);
        Assert.Equal(10, n);
        Assert.Equal(new Vector2(3, 5), v2);
        Assert.Equal(new Vector3(2, 4, 6), v3);
        Assert.Equal(Color.blue, c);
        // Five completions for five tweens each updated past the end twice, so onComplete fires
        // once per tween.
        Assert.Equal(5, completed);
    }

    /// <summary>
    /// Each row is a time into a 1 s tween from 0 to 10 and the value expected: EaseIn at 0.5 gives
    /// 10 × 0.5² = 2.5, EaseOut mirrors it at 7.5, EaseInOut at 0.25 gives 10 × 2 × 0.25² = 1.25,
    /// the Back easings overshoot below 0 or above 10, and EaseKick reaches 10 at 0.5.
    /// </summary>
    [Theory]
    [InlineData(Easing.EaseLinear, 0.25f, 2.5f)]
    [InlineData(Easing.EaseIn, 0.5f, 2.5f)]
    [InlineData(Easing.EaseOut, 0.5f, 7.5f)]
    [InlineData(Easing.EaseInOut, 0.25f, 1.25f)]
    [InlineData(Easing.EaseInBack, 0.25f, -0.641f)]
    [InlineData(Easing.EaseOutBack, 0.75f, 10.641f)]
    [InlineData(Easing.EaseKick, 0.5f, 10f)]
    public void EasingsShapeTheBlend(Easing easing, float time, float expected)
    {
        float value = 0;
        TweenFloat tween = new TweenFloat(x => value = x, 0, 10, 1);
        tween.easing = easing;
        tween.Update(time);
        // Compared after rounding to two decimals.
        Assert.Equal(expected, value, 2);
    }
}
