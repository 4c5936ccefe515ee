/*
 * Steers an enemy toward Target, hits the player at close range and reacts to bullets. Each
 * unpaused frame Update measures the distance to Target and calls Attack, which inside 30 units
 * plays run. Inside 25 it plays swing, drains 5 health per 0.2 seconds, plays Target's sound and
 * flags a full-screen overlay. Update also finds a bullet; one within 10 units, or the first
 * bullet hit, sets dead, which moves the creature toward a point 22 units past Target.
 * Walk_To_Player and Walk_To_Player2 each start their own 0.03-second Running loop. The fifth hit
 * adds a point, cancels all timed calls, plays die and destroys the object after 4 seconds.
 */
using UnityEngine;

[System.Serializable]
public class stegosaurus : MonoBehaviour
{
    /// <summary>
    /// Hits by Bullet-tagged colliders; Update stops attacking once it reaches 5.
    /// </summary>
    public int count;
    public Transform Target;
    public int Distanc;
    public Texture tex;
    public bool kill1;
    /// <summary>
    /// Bullet distance in whole units; 100 means none has been measured since the last devalue
    /// reset.
    /// </summary>
    public int DistBull;
    public GameObject bullet;
    /// <summary>
    /// Drives the move toward Target in Update; the first hit or a near miss sets it, the fifth hit
    /// clears it.
    /// </summary>
    public bool dead;
    public int i;
    /// <summary>
    /// Set by the first near miss so that reaction never repeats.
    /// </summary>
    public bool Active;
    /// <summary>
    /// Last time Dam took health; left at 0 until the first bite.
    /// </summary>
    public float delay;
    public float adelay;


    public void Start()
    {
        DistBull = 100;
        // devalue runs every 0.02 seconds from the first frame, holding DistBull at 100 between
        // bullet readings.
        if (!gui_script.stopescene)
            InvokeRepeating("devalue", 0, 0.02f);
    }
    public void Update()
    {
        if (dead)
        {

            transform.LookAt(Target);
            // The goal sits 22 units from Target along world z; at 15 units per second a gap of 30
            // units closes in 2 seconds.
            transform.position = Vector3.MoveTowards(transform.position, new Vector3(Target.position.x, Target.position.y, Target.position.z + 22), Time.deltaTime * 15);
            print("dead..............");
        }
        // From the killing hit on, a dying creature neither attacks nor charges.
        if (!gui_script.stopescene && count < 5)
        {

            // Whole-unit distance to Target, truncated; Attack compares it against 30 and 25.
            Distanc = (int)Vector3.Distance(Target.position, transform.position);

            Attack();
            // Unlike Attack's lookup, this one refreshes bullet right before it is measured.
            bullet = GameObject.FindGameObjectWithTag("Bullet");
            if (bullet)
            {
                DistBull = (int)Vector3.Distance(bullet.transform.position, transform.position);
                print("buu=" + DistBull);
            }

            // Once Active is set this never runs again, even after dead is cleared.
            if (DistBull < 10 && !dead && !Active)
            {
                Active = true;

                CancelInvoke("Running");
                CancelInvoke("Walk_To_Player");
                // The second run begins 2 seconds after the near miss, with a fresh sideways jump.
                Invoke("Walk_To_Player2", 2);
                print("dead");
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


                // Hits 2 to 4 only advance the count.
                count += 1;


                if (count == 1)
                {
                    dead = true;
                    // A pending near-miss run is dropped so the hit reaction alone moves the
                    // creature.
                    CancelInvoke("Walk_To_Player2");
                    CancelInvoke("Running2");
                    animation.Play("swing", PlayMode.StopAll);
                    Invoke("Walk_To_Player", 1);
                }
                else if (count == 5)
                {
                    // With dead cleared and count at 5, Update neither moves nor attacks while die
                    // plays.
                    dead = false;
                    gui_script.currentscore++;
                    CancelInvoke("Attack");
                    CancelInvoke("Running");
                    CancelInvoke("Walk_To_Player");
                    CancelInvoke("Walk_To_Player2");
                    CancelInvoke("Running2");
                    animation.Play("die", PlayMode.StopAll);
                    // The object is removed 4 seconds after the killing hit.
                    Destroy(gameObject, 4);
                }
            }
        }
    }

    public void Walk_To_Player()
    {
        if (!gui_script.stopescene)
        {

            transform.LookAt(Target);
            // Truncated float range: jumps are whole units from -10 to 10, zero being most likely.
            i = (int)Random.Range(-10f, 10f);
            transform.position = new Vector3(transform.position.x + i, transform.position.y, transform.position.z);
            animation.Play("run", PlayMode.StopAll);
            // Stepping continues until Attack, a near miss or death cancels Running.
            InvokeRepeating("Running", 0, 0.03f);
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
            InvokeRepeating("Running2", 0, 0.03f);
        }
    }

    /// <summary>
    /// Moves forward 5 × Time.deltaTime per call along the facing LookAt set.
    /// </summary>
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

                // Queued run animation; cancelled below when the creature is within 25 units.
                Invoke("animat", 0);

                if (Distanc < 25)
                {
                    animation.Play("swing", PlayMode.StopAll);

                    Dam();
                    audioplay();
                    CancelInvoke("animat");
                    // Both run loops stop so the creature stands while striking.
                    CancelInvoke("Running");
                    CancelInvoke("Running2");
                    kill1 = true;


                }


            }
        }
    }

    public void animat()
    { if (!gui_script.stopescene) animation.Play("run", PlayMode.StopAll); }


    /// <summary>
    /// Draws tex over the whole screen on each GUI pass while kill1 is true.
    /// </summary>
    public void OnGUI()
    { if (!gui_script.stopescene && kill1) GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), tex); }

    public void devalue()
    {
        // Resetting to 100 keeps the 10-unit check from firing on a stale reading.
        if (!gui_script.stopescene) DistBull = 100;
    }
    public void Dam()
    {

        if (!gui_script.stopescene)
        {
            // The first bite only starts the clock; health then falls by 5 every 0.2 seconds in
            // range.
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
                // Sound plays on Target at most once per second, and stops at once when
                // gui_script.kill is set.
                Target.audio.Play(); print("nva");
                adelay = Time.time;
                if (gui_script.kill) Target.audio.Stop();
            }
        }
    }
}
