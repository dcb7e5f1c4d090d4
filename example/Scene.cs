using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's scene, built in code as Unity would load it: every field is set before the first
/// frame, which is then played.
/// </summary>
public class Scene
{
    public readonly GameObject Controller, Player, Interactor, Bird;
    public readonly BaseController BaseController;
    public readonly MovieTexture Movie = new MovieTexture();
    public readonly Stamina Stamina;

    public Scene()
    {
        Engine.Reset();
        Controller = new GameObject("Controller");
        Controller.AddComponent<PlayerController2D>();
        BaseController = Controller.AddComponent<BaseController>();
        Controller.AddComponent<MemoryCutScenesMngr>().movieTexture = Movie;
        Controller.AddComponent<PauseGame>();

        Player = Body("Player", 0);
        BaseController.Player = Player;
        Stamina = Player.AddComponent<Stamina>();
        Stamina.MaxStaminaValue = Stamina.CurrentStaminaValue = 100;
        Player.AddComponent<Inventory>().ItemList = new List<Item>();
        var particles = new GameObject("Particles");
        particles.SetActive(false);
        Player.AddComponent<SwitchAnim>().Particles = particles;
        Player.AddComponent<FootStepsSFX>().footSteps = Player.AddComponent<AudioSource>();
        Interactor = Child("Interactor", Player);
        var reach = Interactor.AddComponent<CircleCollider2D>();
        reach.radius = 0.4f;
        reach.offset = new Vector2(0, -1);
        Interactor.AddComponent<InteractorScript>();

        Bird = Body("Bird", 3);
        Bird.AddComponent<BirdControl>();
        Bird.AddComponent<Controllable>().ButtonPrompt = Child("ButtonPrompt", Bird);
        Bird.GetComponent<Controllable>().ButtonPrompt.SetActive(false);

        Engine.Frame();
    }

    /// <summary>A body that moves one unit a frame along its input.</summary>
    static GameObject Body(string name, float x)
    {
        var body = new GameObject(name);
        body.transform.position = new Vector3(x, 0, 0);
        body.AddComponent<Rigidbody2D>();
        body.AddComponent<CircleCollider2D>().radius = 0.4f;
        body.AddComponent<BaseMovement2D>().Speed = 100;
        return body;
    }

    static GameObject Child(string name, GameObject parent)
    {
        var child = new GameObject(name);
        child.transform.SetParent(parent.transform, false);
        return child;
    }
}
