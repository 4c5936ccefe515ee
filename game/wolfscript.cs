/*
 * Makes one wolf hunt the player Target: within 60 units it sets dead, which steers it toward a
 * point 22 units past Target and lets Attack run. Attack plays run inside 30 units, and inside 25
 * it plays standBite, drains health every 0.2 seconds, plays Target's sound and flags a
 * full-screen texture. A bullet within 10 units or the first hit also sets dead. The third hit
 * adds a point, plays death and removes the wolf 2 seconds later. Unlike the other creatures, no
 * Invoke chain moves it here; all motion comes from Update.
 */
using UnityEngine;

[System.Serializable]
public class wolfscript : MonoBehaviour
{
    /// <summary>
    /// Bullet hits; Update stops hunting and attacking once it reaches 3.
    /// </summary>
    public int count;
    public Transform Target;
    public int Distanc;
    public Texture tex;
    public bool kill1;
    public int DistBull;
    public GameObject bullet;
    /// <summary>
    /// While true, Update moves the wolf and lets it attack; it is set within 60 units, by a near
    /// miss or by hit 1.
    /// </summary>
    public bool dead;
    public int i;
    /// <summary>
    /// Lets the near-miss trigger fire only once.
    /// </summary>
    public bool Active;
    public float delay;
    public float adelay;
    /// <summary>
    /// Static, so one value is shared by every wolf; this class only ever sets it to false.
    /// </summary>
    public static bool ismove = true;

    public void Start()
    {
        DistBull = 100;
        dead = false;
        // devalue repeats every 0.02 seconds, returning DistBull to 100 between readings.
        if (!gui_script.stopescene)
            InvokeRepeating("devalue", 0, 0.02f);
    }
    public void Update()
    {
        if (dead)
        {

            transform.LookAt(Target);
            // Moves at up to 15 units per second toward Target shifted 22 along world z, even
            // while the scene is stopped.
            transform.position = Vector3.MoveTowards(transform.position, new Vector3(Target.position.x, Target.position.y, Target.position.z + 22), Time.deltaTime * 15);
        }
        // From the killing hit on, a dying creature neither attacks nor charges.
        if (!gui_script.stopescene && count < 3)
        {

            Distanc = (int)Vector3.Distance(Target.position, transform.position);
            // Re-set every frame, so inside 60 units dead stays true whatever the hits did.
            if (Distanc < 60)
            {
                dead = true;
                ismove = false;
            }

            // Attack runs only while dead is set, so a distant, unhit wolf never bites.
            if (dead) Attack();

            bullet = GameObject.FindGameObjectWithTag("Bullet");
            if (bullet) DistBull = (int)Vector3.Distance(bullet.transform.position, transform.position);

            // Near miss: a bullet within 10 units starts the hunt once for a wolf not already
            // hunting.
            if (DistBull < 10 && !dead && !Active)
            {
                Active = true;
                dead = true;
            }

        }
    }

    public void OnCollisionEnter(Collision collision)
    {
        if (!gui_script.stopescene)
        {
            if (collision.other.tag == "Bullet")
            {

                // Only colliders tagged Bullet count.
                count += 1;

                // Hit 1 makes the wolf charge, hit 3 kills it, and any other hit clears dead;
                // after hit 2 the 60-unit check can set it again in the next frame.
                if (count == 1)
                {
                    // The first hit sets the shared flag for all wolves.
                    ismove = false;
                    dead = true;

                    animation.Play("runBite", PlayMode.StopAll);
                }
                else if (count == 3)
                {

                    // Clearing dead stops movement and attacks while death plays.
                    dead = false;
                    CancelInvoke("Attack");
                    animation.Play("death", PlayMode.StopAll);
                    gui_script.currentscore++;
                    // The wolf is removed 2 seconds after the third hit.
                    Destroy(gameObject, 2);

                }
                else dead = false;
            }
        }
    }

    public void Walk_To_Player()
    {
        if (!gui_script.stopescene)
        {

            transform.LookAt(Target);
            // Truncated float roll: a whole sideways step from -10 to 10, most often 0.
            i = (int)Random.Range(-10f, 10f);
            transform.position = new Vector3(transform.position.x + i, transform.position.y, transform.position.z);
            animation.Play("run", PlayMode.StopAll);

        }
    }

    public void Walk_To_Player2()
    {
        if (!gui_script.stopescene)
        {
            transform.LookAt(Target);
            i = (int)Random.Range(-10f, 10f);
            transform.position = new Vector3(transform.position.x + i, transform.position.y, transform.position.z);
            animation.Play("run", PlayMode.StopAll);

        }
    }

    public void Running()
    { if (!gui_script.stopescene) transform.Translate(Vector3.forward * Time.deltaTime * 5); }

    public void Running2()
    { if (!gui_script.stopescene) transform.Translate(Vector3.forward * Time.deltaTime * 5); }

    public void Attack()
    {
        if (!gui_script.stopescene)
        {
            bullet = GameObject.FindGameObjectWithTag("Bullet");
            // The overlay shows only while the creature is in attack range.
            kill1 = false;

            if (Distanc < 30)
            {

                // Run animation for 25 to 29 units; cancelled below once the wolf is close enough
                // to bite.
                Invoke("animat", 0);

                if (Distanc < 25)
                {
                    // Biting replaces the run animation while the wolf stays under 25 units.
                    animation.Play("standBite", PlayMode.StopAll);

                    Dam();
                    audioplay();
                    // Cancels the queued run animation and any Running calls so the wolf stands
                    // while biting.
                    CancelInvoke("animat");
                    CancelInvoke("Running");
                    CancelInvoke("Running2");
                    kill1 = true;


                }


            }
        }
    }

    public void animat()
    {
        if (!gui_script.stopescene) animation.Play("run", PlayMode.StopAll);
    }


    public void OnGUI()
    {
        // Covers the screen with tex on each GUI pass while kill1 is true.
        if (!gui_script.stopescene && kill1) GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), tex);
    }

    public void devalue()
    {
        // Keeps the 10-unit check from acting on a reading older than 0.02 seconds.
        if (!gui_script.stopescene) DistBull = 100;
    }
    public void Dam()
    {

        if (!gui_script.stopescene)
        {
            // The first bite only starts the clock; then 5 health goes every 0.2 seconds, or 25
            // per second in range.
            if (delay == 0) delay = Time.time;
            if (delay + 0.2f <= Time.time)
            {
                gui_script.HEALTH -= 5;
                delay = Time.time;
            }
        }
    }
    public void audioplay()
    {
        if (!gui_script.stopescene && MyMenu.soundbool)
        {
            if (adelay == 0) adelay = Time.time;
            if (adelay + 1 <= Time.time)
            {
                // Replays Target's sound at most once a second; when gui_script.kill is set it
                // stops right after starting.
                Target.audio.Play(); print("nva");
                adelay = Time.time;
                if (gui_script.kill) Target.audio.Stop();
            }
        }
    }
}
