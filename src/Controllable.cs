/*
 * Lets the player take control of this object. An interact event from a source with stamina raises
 * a switch event on that source, and this object becomes switched if the source writes back that
 * it switched. The isSwitched property ties that state to the rigidbody constraints and to whether
 * the Interactor is active. The first source that interacts is stored and subscribed for later
 * switch events, and both cancel events raise an unswitch on it. Start clears the switch, so the
 * body begins fully frozen.
 */
using UnityEngine;


public class Controllable : Interactable
{
    public GameObject Interactor;

    public Sprite InstructionImage;

    private GameObject source;
    private Rigidbody2D rigidBody;

    private bool switchState;
    
    private GameObject actor;

    private SwitchActorEvent switchDetails = new SwitchActorEvent();

    /// <summary>
    /// Setting true leaves only rotation frozen so the body can move, and setting false freezes
    /// position and rotation; rigidBody must already be set by Awake.
    /// </summary>
    public bool isSwitched
    {
        get { return switchState; }

        set
        {
            switchState = value;
            if (value)
            {
				rigidBody.constraints = RigidbodyConstraints2D.None;
                rigidBody.constraints = RigidbodyConstraints2D.FreezeRotation;

                if(Interactor != null)
                {
                    Interactor.SetActive(true);
                }
                
            }
            else
            {
                rigidBody.constraints = RigidbodyConstraints2D.FreezeAll;

                if (Interactor != null)
                {
                    Interactor.SetActive(false);
                }
            }
                

        }
    }

    // Use this for initialization
    protected override void OnEnable()
    {
		base.OnEnable();
        this.AddEventListener<InteractEvent>(OnObjectInteracted);
        this.AddEventListener<CancelEvent>(OnCancelButtonEvent);
        

        

    }

    protected override void OnDisable()
    {
		base.OnDisable();
        this.RemoveEventListener<InteractEvent>(OnObjectInteracted);
        source.RemoveEventListener<SwitchActorEvent>(OnSwitchEvent);
        this.RemoveEventListener<CancelEvent>(OnCancelButtonEvent);
    }

    void Awake()
    {
       
        rigidBody = GetComponent<Rigidbody2D>();
        // Cancel is subscribed once in Awake and is not removed in OnDisable, unlike the other
        // listeners.
        this.AddEventListener<Cancel>(OnCancel);

    }
    void Start()
    {
        isSwitched = false;
    }

    void OnObjectInteracted(InteractEvent e)
    {
        // sanity check
        if (e.Source == null) return;

        // The stamina check is raised on the interacting object; if no handler sets
        // IsStaminaAvailable, it stays false and the interaction is ignored.
        CheckStaminaEvent check = new CheckStaminaEvent();
        e.Source.RaiseEvent(check);

        if (!check.IsStaminaAvailable)
            return;


        // if source object hasn't been switch
        if (!isSwitched)
        {
            // switchDetails is a shared field, so OnSwitchEvent may later overwrite the flag that
            // is read below.
            switchDetails.NewActor = gameObject;
            switchDetails.isActorSwitched = true;
            e.Source.RaiseEvent(switchDetails);
            ButtonPrompt.SetActive(false);

            // Only the first source is stored and subscribed; later interactions reuse it.
            if (source == null)
            {
                source = e.Source;
                source.AddEventListener<SwitchActorEvent>(OnSwitchEvent);
            }


            CheckStaminaEvent checkStaminaEvent = new CheckStaminaEvent();
            source.RaiseEvent(checkStaminaEvent);

            // The player's controller writes back whether it switched to this object.
            if (switchDetails.isActorSwitched)
            {
                isSwitched = true;
            }
            else
            {
                isSwitched = false;
            }

           

            actor = e.Source;
        }
    }

    void OnCancelButtonEvent(CancelEvent e)
    {
        // A fresh event is raised so that the source's listeners can change isActorSwitched, and
        // the switch state then follows what comes back.
        switchDetails = new SwitchActorEvent();
        switchDetails.isActorSwitched = false;
        source.RaiseEvent(switchDetails);

        isSwitched = switchDetails.isActorSwitched;
        source.RemoveEventListener<SwitchActorEvent>(OnSwitchEvent);
    }

    void OnCancel(Cancel e)
    {
        switchDetails = new SwitchActorEvent();
        switchDetails.isActorSwitched = false;
        source.RaiseEvent(switchDetails);

        isSwitched = switchDetails.isActorSwitched;
        source.RemoveEventListener<SwitchActorEvent>(OnSwitchEvent);
    }

    /// <summary>
    /// Mirrors the switch state that the source reports.
    /// </summary>
    void OnSwitchEvent(SwitchActorEvent e)
    {
        switchDetails.isActorSwitched = e.isActorSwitched;
        isSwitched = switchDetails.isActorSwitched;
    }
}
