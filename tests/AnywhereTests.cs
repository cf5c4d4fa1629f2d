/*
 * Checks helpers that work in any scene: the five random players of SoundManager and its
 * single-instance rule, the slow motion of TimeManager and its return to normal speed, and the
 * offset and facing of TransformFollower. Each test builds only the objects it needs, except the
 * sound test, which uses the SoundManager of the main menu.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>The jobs that any scene may use: sound, slow motion and the follower.</summary>
public class AnywhereTests : Harness
{
    [Fact]
    public void TheSoundManagerPlaysAGivenClipAtAPitchInRangeOnItsOwnSource()
    {
        Menu();
        SoundManager sound = SoundManager.instance;
        AudioClip a = new AudioClip("a"), b = new AudioClip("b");
        var players = new (System.Action<AudioClip[]> play, AudioSource source)[]
        {
            (sound.RandomizeSfx, sound.efxSource), (sound.RandomizeSfx2, sound.efxSource2), (sound.RandomizeEnemies, sound.efxEnemies),
            (sound.RandomizeAnimals, sound.efxAnimals), (sound.RandomizeCollectables, sound.efxCollectables),
        };
        foreach (var player in players)
        {
            for (int i = 0; i < 20; i++)
            {
                player.play(new[] { a, b });
                Assert.Contains(player.source.clip, new[] { a, b });
                Assert.InRange(player.source.pitch, sound.lowPitchRange, sound.highPitchRange);
            }
            // Exactly 20 plays per source shows that each call plays once, and only on its own
            // source.
            Assert.Equal(20, player.source.timesPlayed);
        }
        // PlaySingle3 shares efxEnemies with RandomizeEnemies, so its play is the 21st counted
        // there.
        sound.PlaySingle3(a);
        Assert.Same(a, sound.efxEnemies.clip);
        Assert.Equal(21, sound.efxEnemies.timesPlayed);

        GameObject second = new GameObject("SoundManager2", typeof(SoundManager));
        Engine.Frame();
        // A second SoundManager is expected to destroy itself within a frame. The == null check is
        // Unity's test for a destroyed object.
        Assert.True(second == null);
        Assert.Same(sound, SoundManager.instance);
    }

    [Fact]
    public void SlowMotionBringsTimeBackOverItsLength()
    {
        TimeManager time = new GameObject("TimeManager", typeof(TimeManager)).GetComponent<TimeManager>();
        time.DoSlowMotion();
        Assert.Equal(0.05f, Time.timeScale);
        // 0.001 is the 0.05 scale times Unity's default fixed step of 0.02. The later values fit a
        // rise of 0.5 per second back to 1, where the scale then stays.
        Assert.Equal(0.001f, Time.fixedDeltaTime, 5);
        Engine.RunSeconds(1f);
        Assert.Equal(0.55f, Time.timeScale, 3);
        Engine.RunSeconds(1f);
        Assert.Equal(1f, Time.timeScale);
    }

    static TransformFollower Follower(Transform target, Vector3 offset, Space space, bool lookAt)
    {
        TransformFollower follower = new GameObject("Follower", typeof(TransformFollower)).GetComponent<TransformFollower>();
        // Set as the inspector sets serialized fields.
        foreach (var field in new (string name, object value)[] { ("target", target), ("offsetPosition", offset), ("offsetPositionSpace", space), ("lookAt", lookAt) })
            typeof(TransformFollower).GetField(field.name, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(follower, field.value);
        return follower;
    }

    [Fact]
    public void TheFollowerKeepsItsOffsetInEitherSpaceAndFacesItsTarget()
    {
        Transform target = new GameObject("Target").transform;
        target.position = new Vector3(10f, 0f, 0f);
        target.rotation = Quaternion.Euler(0f, 90f, 0f);

        TransformFollower self = Follower(target, new Vector3(0f, 0f, -5f), Space.Self, true);
        TransformFollower world = Follower(target, new Vector3(0f, 0f, -5f), Space.World, true);
        Transform pitched = new GameObject("Pitched").transform;
        pitched.rotation = Quaternion.Euler(30f, 90f, 0f);
        TransformFollower level = Follower(pitched, new Vector3(0f, 2f, 0f), Space.World, false);
        Engine.Frames(2);
        // Self space turns the offset by the target's 90 degree yaw, so (0,0,-5) becomes (-5,0,0),
        // and adding (10,0,0) gives (5,0,0). World space adds the offset unturned, giving
        // (10,0,-5). Both followers then face the target, along +x and +z.
        Assert.Equal(new Vector3(5f, 0f, 0f), self.transform.position);
        Assert.Equal(new Vector3(10f, 0f, -5f), world.transform.position);
        Assert.Equal(Vector3.right, self.transform.forward);
        Assert.Equal(Vector3.forward, world.transform.forward);
        // Without lookAt it keeps only the target's pitch: 30 degrees down, facing forward.
        Vector3 levelForward = level.transform.forward;
        Assert.Equal(0f, levelForward.x, 3);
        Assert.Equal(-0.5f, levelForward.y, 3);
        // These are sin 30 = 0.5 and cos 30 ≈ 0.866; the pitched target's 90 degree yaw plays no
        // part.
        Assert.Equal(0.866f, levelForward.z, 3);

        target.position = new Vector3(0f, 0f, 20f);
        Engine.Frame();
        // One frame after the move the follower already sits at its offset, so it follows without
        // lag.
        Assert.Equal(new Vector3(0f, 0f, 15f), world.transform.position);

        TransformFollower lost = Follower(null, Vector3.one, Space.World, true);
        lost.transform.position = new Vector3(1f, 2f, 3f);
        Engine.Frame();
        Assert.Equal(new Vector3(1f, 2f, 3f), lost.transform.position);
        // A missing target leaves the follower where it was. The message must be logged below
        // error level, since Dispose in Harness fails any test that logged an error.
        Assert.Contains("Missing target ref !", logs);
    }
}
