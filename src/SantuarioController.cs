/*
 * Makes a shrine into a checkpoint. While the player stays in its trigger and holds the shrine's
 * direction, it moves the player's respawn point here, updates the checkpoint flags and fall
 * limit, and raises a static flag that PlayerController plays out. FixedUpdate copies the input
 * manager's key states on each physics step, and the trigger reads those copies. After firing, the
 * component destroys itself, so each shrine acts once.
 */
using UnityEngine;

public class SantuarioController : MonoBehaviour
{
    /// <summary>
    /// Looked up by the object name Input Manager in Start; if that object is missing, the
    /// GetComponent call throws.
    /// </summary>
    private InputManager input;

    /// <summary>
    /// Only the slot matching santuario is true; any other value leaves every slot false, so that
    /// shrine never fires.
    /// </summary>
    private bool[] santuarios = new bool[4];

    /// <summary>
    /// Which shrine this is: 0 red (Up), 1 yellow (Left), 2 blue (Right).
    /// </summary>
    public int santuario;

    private bool arriba;
    private bool izquierda;
    private bool derecha;
    private bool flag4;

    [HideInInspector]
    public static bool perdidaRoja;

    [HideInInspector]
    public static bool perdidaAzul;

    [HideInInspector]
    public static bool perdidaAmarilla;

    [HideInInspector]
    public static bool perdidaVerde;



    [HideInInspector]
    public static bool ultimoEvento;


    // Start is called before the first frame update
    void Start()
    {
        input = GameObject.Find("Input Manager").GetComponent<InputManager>();

        // Each shrine's Start clears the shared flags; PlayerController clears each one again
        // after its sequence.
        perdidaRoja = perdidaVerde = perdidaAmarilla = perdidaAzul = false;

        ultimoEvento = true;

        santuarios[0] = santuario == 0;
        santuarios[1] = santuario == 1;
        santuarios[2] = santuario == 2;
        santuarios[3] = false;

    }

    void FixedUpdate()
    {
        // Copies the held state of each direction for the trigger check below.
        if (input.keyUp.down)
        {
            arriba = true;
        }
        else
        {
            arriba = false;
        }

        if (input.keyLeft.down)
        {
            izquierda = true;
        }
        else
        {
            izquierda = false;
        }

        if (input.keyRight.down)
        {
            derecha = true;
        }
        else
        {
            derecha = false;
        }

    }

    private void OnTriggerStay2D(Collider2D other)
    {
        // Fires only when the player is inside the trigger and the matching direction was held at
        // the last physics step.
        if (other.tag == "Player" && santuarios[0] && arriba)
        {
            PlayerController.checkPoint = this.transform.position;
            PlayerController.checkpoint1 = true;
            perdidaRoja = true;
            santuarios[0] = false;
            // Destroying the component stops later triggers.
            Destroy(GetComponent<SantuarioController>());
        }


        if (other.tag == "Player" && santuarios[1] && izquierda)
        {
            PlayerController.checkPoint = this.transform.position;
            // With the limit at 14, Death respawns the player here whenever y drops below 14.
            PlayerController.limit = 14f;
            PlayerController.checkpoint1 = false;
            PlayerController.checkpoint2 = true;
            perdidaAmarilla = true;
            santuarios[1] = false;
            Destroy(GetComponent<SantuarioController>());

        }

        if(other.tag == "Player" && santuarios[2] && derecha)
        {
            PlayerController.checkPoint = this.transform.position;
            // Each shrine clears the previous checkpoint flag, so Death sees one flag at a time.
            PlayerController.checkpoint2 = false;
            PlayerController.checkpoint3 = true;
            perdidaAzul = true;
            santuarios[2] = false;
            santuarios[3] = true;
            Destroy(GetComponent<SantuarioController>());

        }

    }
}
