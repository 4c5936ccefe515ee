using UnityEngine;

[System.Serializable]
public class dianasor_script : MonoBehaviour {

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
// 100 keeps the 10-unit charge trigger off until a bullet is measured.
DistBull = 100;
// Every 0.02 s this resets the bullet distance to 100, so the charge needs a fresh reading within
// 10 units.
if(!gui_script.stopescene)InvokeRepeating("devalue",0,0.02F);
}

// This function is called every frame
  void  Update (){

if(dead)
{
// While dead is set, it heads for a point 22 units past the player on z, at 15 units per second.
transform.LookAt(Target);
Vector3 dc=new Vector3(Target.position.x,Target.position.y,Target.position.z+22);
transform.position = Vector3.MoveTowards(transform.position,dc,Time.deltaTime*15);
}
// From the killing hit on, a dying creature neither attacks nor charges.
if(!gui_script.stopescene && count < 5)
{
// The cast truncates, so 24.9 counts as 24 and is inside the 25-unit swing range.
Distanc = (int)Vector3.Distance(Target.position, transform.position);
Attack();
if(bullet)
DistBull = (int)Vector3.Distance(bullet.transform.position,transform.position);

// Active is never cleared, so this charge can start at most once per object.
if(DistBull <10 && dead==false && Active == false)
{
Active = true;
print("active...........................");
CancelInvoke("Running");
CancelInvoke("Walk_To_Player");
// After a 2 s pause, Walk_To_Player2 faces the player and starts moving forward.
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
// The first hit swings, then starts a run toward the player after 1 s.
if(count == 1)
{
dead = true;
CancelInvoke("Walk_To_Player2");
CancelInvoke("Running2");
animation.Play("swing1",PlayMode.StopSameLayer);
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
// The object is destroyed 3 s after the die animation starts, which is shorter than the 4 s the
// other predators use.
Destroy(gameObject,3);
}
}
}
}
void Walk_To_Player(){
if(!gui_script.stopescene)
{
transform.LookAt(Target);
// The cast truncates toward zero, giving sidesteps from -9 to 9.
i  = (int)Random.Range(-10.0F, 10.0F);
Vector3 v = transform.position;
v.x =transform.position.x+i;
transform.position = v;
animation.Play("run",PlayMode.StopSameLayer);
// Each call stacks another repeating forward move until it is cancelled.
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
Invoke("animat",0);

if(Distanc<25)
{
animation.Play("swing1",PlayMode.StopSameLayer);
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
DistBull = 100;}

public void Dam(){
	if(!gui_script.stopescene){
// The first call only records the time. Then 5 health is taken every 0.2 s, which is 25 per second
// while within 25 units.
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
	// The single & evaluates both sides. Sound needs a running scene and sound turned on.
	if(!gui_script.stopescene&MyMenu.soundbool){
		// The first call only records the time, so the sound repeats at most once per second after
		// a 1 s wait.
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
