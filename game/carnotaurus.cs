using UnityEngine;

/// <summary>
/// Each shot bullet that touches it adds to count. The first hit starts a charge and the fifth
/// kills it. Hits two to four only add to the count.
/// </summary>
[System.Serializable]
public class carnotaurus : MonoBehaviour {

public int count;//count the number of bullet hits
public Transform Target;//gets the position of player
public int Distanc;//distance between lion and player
public Texture tex;//texture getting displayed wen lion kills player
public bool kill1;//if it is true, display the texture
public int DistBull;//distance between bullet and lion
public GameObject bullet;//bullet object gets stored when it is instantiated
public bool dead;//lion dead or not
public int i;//random variable to make lion move in different directions
public bool Active;//wenever bullet comes nearby, witn a range,it will run towards the player

public float delay;
public float adelay;
    // Use this for initialization
    void  Start (){
// 100 is far outside the 10-unit trigger range, so no charge can start before a real bullet
// distance is measured.
DistBull = 100;
// Every 0.02 s this resets the bullet distance to 100. A charge then needs a bullet within 10
// units in a frame soon after the last reset, not a stale reading.
if(!gui_script.stopescene)InvokeRepeating("devalue",0,0.02F);
	dead =false;
}

// This function is called every frame
  void  Update (){

if(dead)
{
// While dead is set, it heads each frame for a point 22 units past the player on z, at 15 units
// per second.
transform.LookAt(Target);
Vector3 dc=new Vector3(Target.position.x,Target.position.y,Target.position.z+22);
transform.position = Vector3.MoveTowards(transform.position,dc,Time.deltaTime*15);
}
// From the killing hit on, a dying creature neither attacks nor charges.
if(!gui_script.stopescene && count < 5)
{
// The cast drops the fraction, so 24.9 counts as 24 and is already inside the 25-unit bite range.
Distanc = (int)Vector3.Distance(Target.position, transform.position);
Attack();
if(bullet)
DistBull = (int)Vector3.Distance(bullet.transform.position,transform.position);

// Active is never cleared, so this bullet-triggered charge can start at most once in the object's
// life.
if(DistBull <10 && dead==false && Active == false)
{
Active = true;
CancelInvoke("Running");
CancelInvoke("Walk_To_Player");
// Walk_To_Player2 runs after 2 s and starts the forward movement.
Invoke("Walk_To_Player2",2);
print("dead");
dead = true;
}



}
}
//collision detection between bullet
void OnCollisionEnter(Collision collision) {
if(!gui_script.stopescene)
{
if(collision.other.tag == "Bullet"){

count++;
// The first hit cancels the bullet-triggered run and starts the other run one second later.
if(count == 1)
{
dead = true;
CancelInvoke("Walk_To_Player2");
CancelInvoke("Running2");
animation.Play("run",PlayMode.StopSameLayer);
Invoke("Walk_To_Player",1);
}
else if(count == 5){
dead = false;
gui_script.currentscore++;
CancelInvoke("Attack");
CancelInvoke("Running");
CancelInvoke("Walk_To_Player");
CancelInvoke("Walk_To_Player2");
CancelInvoke("Running2");
animation.Play("die",PlayMode.StopSameLayer);
// The 4 s delay leaves time for the die animation before the object is removed.
Destroy(gameObject,4);
}
}
}
}
void Walk_To_Player(){
if(!gui_script.stopescene)
{
transform.LookAt(Target);
// The cast truncates toward zero, so sidesteps run from -9 to 9 and 0 is the most likely.
i  = (int)Random.Range(-10.0F, 10.0F);
Vector3 v = transform.position;
v.x =transform.position.x+i;
transform.position = v;
animation.Play("run",PlayMode.StopSameLayer);
// This repeats until cancelled. Calling it again adds another repeat, and each repeat moves the
// creature forward.
InvokeRepeating("Running",0,0.03F);

}

}

void Walk_To_Player2(){
if(!gui_script.stopescene)
{
transform.LookAt(Target);
i  = (int)Random.Range(-10.0F, 10.0F);
Vector3 v = transform.position;
v.x =transform.position.x+i;
transform.position = v;
animation.Play("run",PlayMode.StopSameLayer);
InvokeRepeating("Running2",0,0.03F);
}
}
void Running(){
if(!gui_script.stopescene)
transform.Translate(Vector3.forward * Time.deltaTime*5);
}
void Running2(){
if(!gui_script.stopescene)
transform.Translate(Vector3.forward * Time.deltaTime*5);
}

void Attack(){
if(!gui_script.stopescene)
{
bullet = GameObject.FindGameObjectWithTag("Bullet");
// The overlay shows only while the creature is in attack range.
kill1 = false;
if(Distanc < 30)
{
// Inside 30 units the run animation plays. Inside 25 units the bite replaces it.
Invoke("animat",0);

if(Distanc<25)
{
animation.Play("bite",PlayMode.StopSameLayer);
Dam();
audioplay();
CancelInvoke("animat");
CancelInvoke("Running");
CancelInvoke("Running2");
kill1 = true;
}
}
}
}

void animat(){
if(!gui_script.stopescene)
animation.Play("run",PlayMode.StopSameLayer);
}
void OnGUI(){
if(!gui_script.stopescene)
if(kill1){
GUI.DrawTexture(new Rect( 0, 0, Screen.width, Screen.height), tex);

}
}
void devalue(){
if(!gui_script.stopescene)
DistBull = 100;
}

public void Dam(){
	if(!gui_script.stopescene){
// The first call only records the time, so damage starts 0.2 s later. After that the player loses
// 5 health every 0.2 s, which is 25 per second while in range.
if(delay==0)
	delay=Time.time;
if(delay+0.2f<=Time.time)
{
gui_script.HEALTH-=5;
delay=Time.time;
}
}
}
public void audioplay(){
	// The single & evaluates both sides. The sound plays only when the scene is running and sound
	// is switched on.
	if(!gui_script.stopescene&MyMenu.soundbool){
		// The first call only records the time, so the sound waits 1 s and then repeats at most
		// once per second.
		if(adelay==0)
			adelay=Time.time;
		if(adelay+1<=Time.time){
			Target.audio.Play();
			print ("nva");
			adelay=Time.time;
			if(gui_script.kill)
			Target.audio.Stop();
		}
	}
}



}
