/*
 * Drives a Scene through Engine.Frame, one call per frame with an optional key held. Covers
 * movement, pausing, the interactor prompt, switching control between player and bird, the intro
 * movie and stamina gating. Most tests begin with Started, because the movie blocks movement until
 * Return, and WithBird builds on it to reach the bird. The item and stamina tests reuse AssertAt
 * and Started.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class StartTests
{
    /// <summary>The scene with the movie stopped by Return, as a user starts playing.</summary>
    internal static Scene Started()
    {
        var scene = new Scene();
        Engine.Frame(KeyCode.Return);
        return scene;
    }

    /// <summary>
    /// Compares x and y to three decimal places, so small float drift from physics still passes.
    /// </summary>
    internal static void AssertAt(GameObject o, float x, float y)
    {
        Assert.Equal(x, o.transform.position.x, 3);
        Assert.Equal(y, o.transform.position.y, 3);
    }

    /// <summary>
    /// Two frames to the right bring the bird into reach in front, as the prompt test shows, and
    /// then E switches control to it.
    /// </summary>
    static Scene WithBird()
    {
        var scene = Started();
        Engine.Frame(KeyCode.RightArrow);
        Engine.Frame(KeyCode.RightArrow);
        Engine.Frame(KeyCode.E);
        return scene;
    }

    [Fact]
    public void ArrowsAndWasdMoveTheTarget()
    {
        var scene = Started();
        Engine.Frame(KeyCode.RightArrow);
        Engine.Frame(KeyCode.W);
        // Each arrow or WASD frame moves one unit, so Right followed by W ends at (1, 1).
        AssertAt(scene.Player, 1, 1);
    }

    [Fact]
    public void EscapePausesAndGoesOn()
    {
        var scene = Started();
        var body = scene.Player.GetComponent<Rigidbody2D>();
        Engine.Frame(KeyCode.Escape);
        Engine.Frame(KeyCode.RightArrow);
        AssertAt(scene.Player, 0, 0);
        // While paused, the body is kinematic and input does not move it. A second Escape restores
        // both.
        Assert.True(body.isKinematic);
        Engine.Frame(KeyCode.Escape);
        Engine.Frame(KeyCode.RightArrow);
        AssertAt(scene.Player, 1, 0);
        Assert.False(body.isKinematic);
    }

    [Fact]
    public void InteractorTurnsToTheLastMoveAndShowsThePromptInReach()
    {
        var scene = Started();
        var prompt = scene.Bird.GetComponent<Controllable>().ButtonPrompt;
        Engine.Frame(KeyCode.RightArrow);
        // Rotating Vector3.down by the interactor's rotation gives +x after a Right move, so its
        // down axis follows the last move.
        Assert.Equal(1, (scene.Interactor.transform.rotation * Vector3.down).x, 3);
        Assert.False(prompt.activeSelf);
        Engine.Frame(KeyCode.RightArrow);
        Assert.True(prompt.activeSelf);
        Engine.Frame(KeyCode.UpArrow);
        Assert.False(prompt.activeSelf);
    }

    [Fact]
    public void InteractingWithTheBirdTakesControlOnlyWithStaminaAndTheBirdInFront()
    {
        var scene = Started();
        // The first feather is moved next to the bird at (2.5, -0.5), so Space has something to
        // pick up while the bird is in front.
        Engine.Objects.First(o => o.name == "Feather").transform.position = new Vector3(2.5f, -0.5f, 0);
        Engine.Frame(KeyCode.E);
        Engine.Frame(KeyCode.RightArrow);
        Engine.Frame(KeyCode.RightArrow);
        // Picking up a feather lying by the bird leaves the bird detected.
        Engine.Frame(KeyCode.Space);
        scene.Stamina.CurrentStaminaValue = 0;
        // With stamina at 0, E in front of the bird keeps the player as target and active.
        Engine.Frame(KeyCode.E);
        Assert.Same(scene.Player, scene.BaseController.CurrentTarget);
        Assert.True(scene.Player.activeSelf);

        scene.Stamina.CurrentStaminaValue = 100;
        Engine.Frame(KeyCode.E);
        Assert.False(scene.Player.activeSelf);
        Assert.Same(scene.Bird, scene.BaseController.CurrentTarget);
        AssertAt(scene.Bird, 2, 0);
        Engine.Frame(KeyCode.UpArrow);
        AssertAt(scene.Bird, 2, 1);
    }

    [Fact]
    public void InteractingWhileControllingGivesControlBack()
    {
        var scene = WithBird();
        Engine.Frame(KeyCode.UpArrow);
        // Controlled is set to 1 by hand before E. Giving control back resets it to 0, freezes the
        // bird's body and places the player at the bird's position (2, 1).
        scene.Bird.GetComponent<BirdControl>().Controlled = 1;
        Engine.Frame(KeyCode.E);
        Assert.True(scene.Player.activeSelf);
        AssertAt(scene.Player, 2, 1);
        Assert.Equal(RigidbodyConstraints2D.FreezeAll, scene.Bird.GetComponent<Rigidbody2D>().constraints);
        Assert.Equal(0, scene.Bird.GetComponent<BirdControl>().Controlled);
        Engine.Frame(KeyCode.LeftArrow);
        AssertAt(scene.Player, 1, 1);
        AssertAt(scene.Bird, 2, 1);
    }

    [Fact]
    public void ASwitchShowsParticlesAtThePlayerForFiveSeconds()
    {
        var scene = WithBird();
        Engine.Frame();
        // Single requires exactly one active particle clone.
        var particles = Engine.Objects.Single(o => o.name == "Particles(Clone)" && o.activeSelf);
        Assert.Equal(-1, particles.transform.position.z);
        AssertAt(particles, 2, 0);
        // Counting the frame above, the particles are still on 50 frames after the switch and off
        // on the 51st.
        for (int i = 0; i < 49; i++) Engine.Frame();
        Assert.True(particles.activeSelf);
        Engine.Frame();
        Assert.False(particles.activeSelf);
    }

    [Fact]
    public void TheMemoryMoviePlaysFullScreenUntilReturn()
    {
        var scene = new Scene();
        // Without Return, the movie keeps playing full screen and arrows do not move the player.
        Engine.Frame(KeyCode.RightArrow);
        Assert.True(scene.Movie.isPlaying);
        Assert.True(Screen.fullScreen);
        AssertAt(scene.Player, 0, 0);
        Engine.Frame(KeyCode.Return);
        Assert.False(scene.Movie.isPlaying);
        Assert.False(Screen.fullScreen);
        Engine.Frame(KeyCode.RightArrow);
        AssertAt(scene.Player, 1, 0);
    }

    [Fact]
    public void BaseControllerKeepsThePlayerWithoutStamina()
    {
        var scene = Started();
        scene.Stamina.CurrentStaminaValue = 0;
        var e = new SwitchActorEvent { NewActor = scene.Bird };
        // The event is raised directly rather than through E, and without stamina it is refused:
        // the target is unchanged and isActorSwitched stays false.
        scene.Player.RaiseEvent(e);
        Assert.Same(scene.Player, scene.BaseController.CurrentTarget);
        Assert.True(scene.Player.activeSelf);
        Assert.False(e.isActorSwitched);
    }
}
