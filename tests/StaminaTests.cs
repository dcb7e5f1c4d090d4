/*
 * Checks that the stamina bar slider and fill colour follow the stamina value and that its burst
 * particles react to AddStaminaEvent. Also checks that the first LoadingScreenManager outlives
 * both a copy of itself and a scene load. Each test runs on a scene started through
 * StartTests.Started.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class StaminaTests
{
    [Fact]
    public void TheBarFollowsStaminaAndBurstsWhenStaminaIsAdded()
    {
        var scene = StartTests.Started();
        var bar = scene.StaminaBar;
        var slider = bar.GetComponent<Slider>();
        Assert.Equal(100, slider.maxValue);
        Assert.Equal(100, slider.value);
        Assert.Equal(bar.ColorFull, bar.FillImage.color);
        scene.Stamina.CurrentStaminaValue = 20;
        Engine.Frame();
        Assert.Equal(20, slider.value);
        // At 20 of 100, the fill already shows ColorEmpty.
        Assert.Equal(bar.ColorEmpty, bar.FillImage.color);

        scene.Player.RaiseEvent(new AddStaminaEvent { isLooped = true });
        // A looped AddStaminaEvent leaves the particles off. Only a plain one starts them, and
        // they stay on for 15 frames and are off on the 16th.
        Assert.False(bar.Particles.activeSelf);
        scene.Player.RaiseEvent(new AddStaminaEvent());
        Assert.True(bar.Particles.activeSelf);
        for (int i = 0; i < 15; i++) Engine.Frame();
        Assert.True(bar.Particles.activeSelf);
        Engine.Frame();
        Assert.False(bar.Particles.activeSelf);
    }

    [Fact]
    public void TheFirstLoadingScreenOutlivesASceneLoadAndItsCopy()
    {
        var scene = StartTests.Started();
        var first = scene.LoadingScreen;
        Assert.Same(first.GetComponent<LoadingScreenManager>(), LoadingScreenManager.loadingManager);
        Assert.False(scene.Player.GetComponent<FootStepsSFX>().footSteps.enabled);
        var copy = Object.Instantiate(first);
        Engine.Frame();
        // Unity's overloaded == reports the destroyed copy as null, so only the first instance
        // stays registered as loadingManager.
        Assert.True(copy == null);
        SceneManager.LoadScene("Next");
        // The first screen survives LoadScene, while the player from the old scene is gone.
        Assert.True(first);
        Assert.True(scene.Player == null);
    }
}
