/*
 * Drives a 2D player: it reads keyboard and gamepad input, moves and jumps the Rigidbody2D body,
 * and keeps the animator, footstep audio and ground shadow in step with contact triggers. It also
 * respawns the body at the last checkpoint when it falls below a height limit or touches a hazard.
 * Update records the jump press and checks for falls, and FixedUpdate applies movement and the
 * jump. FixedUpdate then runs four timed shrine sequences, started by static flags that
 * SantuarioController raises. Static fields share grounded state, the checkpoint, the fall limit
 * and the timers with the shrines, and Start resets them.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour
{
    private Rigidbody2D r;

    public Animator playerAnimator;
    public Animator auras;
    public Animator olas;

    public Animator santuarioRojo;
    public Animator santuarioAmarillo;
    public Animator santuarioAzul;
    public Animator santuarioVerde;

    public Sprite transparente;
    public Sprite idleSprite;

    /// <summary>
    /// Indexed 0 to 2 by the red, yellow and blue shrine sequences in FixedUpdate, so each array
    /// needs at least three entries.
    /// </summary>
    public RuntimeAnimatorController[] playerControllers;
    public RuntimeAnimatorController[] auraControllers;
    public RuntimeAnimatorController[] olaControllers;

    public GameObject player;
    public GameObject aura;
    public GameObject ola;

    public SpriteRenderer sombra;

    [HideInInspector]
    public static bool isGrounded;

    [HideInInspector]
    public static bool checkpoint1;

    [HideInInspector]
    public static bool checkpoint2;

    [HideInInspector]
    public static bool checkpoint3;

    public static bool verde;

    public static bool roja;

    public static bool azul;

    public static bool amarilla;

    /// <summary>
    /// Respawn point; the origin means no shrine has been reached yet, and Death treats that case
    /// as always valid.
    /// </summary>
    public static Vector2 checkPoint;

    /// <summary>
    /// Height below which Death respawns the body; Start sets -10 and the yellow shrine raises it
    /// to 14.
    /// </summary>
    public static float limit;

    public static float counter;
    public static float counter2;
    public static float counter3;
    public static float counter4;

    /// <summary>
    /// Shadow tint: 70 percent opaque while grounded, fully transparent while airborne.
    /// </summary>
    private Color alpha;

    private Color sinAlpha;

    private AudioSource audio;

    /// <summary>
    /// True while no footstep loop has been started, so Play runs once per run rather than on every
    /// step.
    /// </summary>
    private bool flag;

    private bool salto;
    // Start is called before the first frame update
    void Start()
    {
        r = GetComponent<Rigidbody2D>();

        // Static fields outlive this object, so each new start resets them here.
        isGrounded = true;

        checkPoint = new Vector2(0, 0);

        limit = -10f;

        alpha = new Color(1, 1, 1, 0.7f);

        sinAlpha = new Color(1, 1, 1, 0);

        counter4 = counter3 = counter2 = counter = 0f;

        audio = GetComponent<AudioSource>();

        flag = true;
    }

    private void Update()
    {

        if (r.velocity.y < -0.5f)
        {
            playerAnimator.SetBool("falling", true);
        }

        if (!isGrounded)
        {
            // Footsteps stop as soon as the body leaves the ground.
            audio.Stop();
        }

        Death();

        // A press is kept until the next physics step, which may come in a later frame or more than
        // once in this one.
        if (Input.GetKeyDown(KeyCode.Space) || Input.GetButtonDown("ButtonA"))
        {
            salto = true;
        }
    }

    private void FixedUpdate()
    {
        // Movement and the jump run in physics steps so the impulse is applied in step with the
        // Rigidbody2D.
        Controls();

        if (SantuarioController.perdidaRoja)
        {
            playerAnimator.SetBool("perdida", true);
            // Inside FixedUpdate, Time.deltaTime returns the fixed step, so with a 0.02 s step the
            // 0.8 s threshold is passed after about 41 steps.
            counter += Time.deltaTime;
        }

        // The animator bool makes this hand-off run once: it is cleared here, so later steps skip
        // it even though counter stays above 0.8.
        if (counter > 0.8f && playerAnimator.GetBool("perdida"))
        {
            playerAnimator.SetBool("perdida", false);
            santuarioRojo.SetBool("perdida", true);
            // Blanks all three sprites before the controllers switch to the index 0 set.
            aura.GetComponent<SpriteRenderer>().sprite = transparente;
            player.GetComponent<SpriteRenderer>().sprite = transparente;
            ola.GetComponent<SpriteRenderer>().sprite = transparente;
            playerAnimator.runtimeAnimatorController = playerControllers[0];
            olas.runtimeAnimatorController = olaControllers[0];
            auras.runtimeAnimatorController = auraControllers[0];
            SantuarioController.perdidaRoja = false;
        }

        if (SantuarioController.perdidaAmarilla)
        {
            playerAnimator.SetBool("perdida2", true);
            counter2 += Time.deltaTime;
        }

        if (counter2 > 0.8f && playerAnimator.GetBool("perdida2"))
        {
            playerAnimator.SetBool("perdida2", false);
            santuarioAmarillo.SetBool("perdida2", true);
            playerAnimator.runtimeAnimatorController = playerControllers[1];
            olas.runtimeAnimatorController = olaControllers[1];
            auras.runtimeAnimatorController = auraControllers[1];
            SantuarioController.perdidaAmarilla = false;
        }

        if (SantuarioController.perdidaAzul)
        {
            playerAnimator.SetBool("perdida3", true);
            counter3 += Time.deltaTime;
        }

        if (counter3 > 0.8f && playerAnimator.GetBool("perdida3"))
        {
            playerAnimator.SetBool("perdida3", false);
            santuarioAzul.SetBool("perdida3", true);
            playerAnimator.runtimeAnimatorController = playerControllers[2];
            olas.runtimeAnimatorController = olaControllers[2];
            auras.runtimeAnimatorController = auraControllers[2];
            SantuarioController.perdidaAzul = false;
        }

        if (SantuarioController.perdidaVerde)
        {
            playerAnimator.SetBool("perdida4", true);
            counter4 += Time.deltaTime;
        }

        // The green sequence only starts the shrine's animation; it switches no controllers.
        if(counter4 > 0.8f && playerAnimator.GetBool("perdida4"))
        {
            playerAnimator.SetBool("perdida4", true);
            playerAnimator.SetBool("perdida4", false);
            santuarioVerde.SetBool("perdida4", true);
            SantuarioController.perdidaVerde = false;
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {

        if (other.tag == "Ground")
        {
            playerAnimator.SetBool("grounded", true);
            // Landing shows the shadow at 0.7 alpha; leaving the ground hides it again.
            sombra.color = alpha;
        }

        if (other.tag == "BolaDeFuego")
        {
            // Touching a fireball sends the body straight back to the checkpoint.
            this.transform.position = checkPoint;
        }

        if(other.tag == "Piedra")
        {
            this.transform.position = checkPoint;
        }
    }

    private void OnTriggerStay2D(Collider2D other)
    {
        if (other.tag == "Ground")
        {
            // Stay refreshes this on every physics step, so grounded state comes back if an Exit
            // from one Ground collider fires while another is still touched.
            isGrounded = true;
            playerAnimator.SetBool("falling", false);
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.tag == "Ground")
        {
            playerAnimator.SetBool("grounded", false);
            isGrounded = false;
            sombra.color = sinAlpha;

        }
    }

    private void Death()
    {

        // At the origin checkpoint any fall below limit respawns the body; once a shrine has moved
        // the checkpoint, one of the checkpoint flags must also be set. Example: with limit 14 and
        // checkpoint2 true, a y of 13 respawns at the yellow shrine.
        if (this.transform.position.y < limit && checkPoint == new Vector2(0, 0))
        {
            this.transform.position = checkPoint;
            
        }

        if (this.transform.position.y < limit && checkPoint != new Vector2(0, 0) && checkpoint1)
        {
            this.transform.position = checkPoint;
            
        }

        if (this.transform.position.y < limit && checkPoint != new Vector2(0, 0) && checkpoint2)
        {
            this.transform.position = checkPoint;

        }

        if (this.transform.position.y < limit && checkPoint != new Vector2(0, 0) && checkpoint3)
        {
            this.transform.position = checkPoint;

        }

    }

    void Controls()
    {
        float joystick = Input.GetAxis("Horizontal");

        // Translate works in local space, so after the 180 degree turn on Y the same right vector
        // moves the body left.
        if (Input.GetKey(KeyCode.A) || joystick < 0)
        {
            playerAnimator.SetBool("run", true);
            r.transform.Translate(Vector2.right * 5 * Time.deltaTime);
            transform.rotation = Quaternion.Euler(new Vector3(0, 180, 0));

            // Starts the footstep loop only when grounded and not already started.
            if(flag == true && isGrounded == true)
            {
                audio.Play();
                flag = false;
            }
        }

        if (Input.GetKey(KeyCode.D) || joystick > 0)
        {
            playerAnimator.SetBool("run", true);
            r.transform.Translate(Vector2.right * 5 * Time.deltaTime);
            transform.rotation = Quaternion.Euler(new Vector3(0, 0, 0));

            if (flag == true && isGrounded == true)
            {
                audio.Play();
                flag = false;
            }
        }

        // Only with no key held and a centred stick does the run end, stopping the footsteps and
        // re-arming flag.
        if (!Input.GetKey(KeyCode.D) && !Input.GetKey(KeyCode.A) && joystick == 0)
        {
            playerAnimator.SetBool("run", false);

            if(flag == false)
            {
                audio.Stop();
                flag = true;
            }
            
        }

        if (salto && isGrounded)
        {
            // Impulse of 1000 times the step: with a 0.02 s fixed step the body gets an upward
            // impulse of 20.
            r.AddForce(Vector2.up * 1000 * Time.deltaTime, ForceMode2D.Impulse);
            // verde is true only on the step that jumps.
            verde = true;
            playerAnimator.SetBool("jump", true);
        }

        else
        {
            verde = false;
            playerAnimator.SetBool("jump", false);
        }
        // The press is consumed whether or not it jumped, so a press made in mid-air is not held
        // until landing.
        salto = false;
    }
}
