using UnityEngine;

[System.Serializable]
public class lionScript : MonoBehaviour {

/// <summary>
/// Each bullet that touches it adds to count. Hit 1 starts a charge, hit 5 kills it, and hits 2 to
/// 4 do nothing.
/// </summary>
private int count;//count the number of bullet hits
public Transform Target;//gets the position of player
private int Distanc;//distance between lion and player
public Texture Bloodtex;//texture getting displayed wen lion kills player
private bool kill1;//if it is true, display the texture
private int DistBull;//distance between bullet and lion
private GameObject bullet;//bullet object gets stored when it is instantiated
private bool dead;//lion dead or not
private int i;//random variable to make lion move in different directions
private bool Active;//wenever bullet comes nearby, witn a range,it will run towards the player
public float delay;
public float adelay;

    // Use this for initialization
    void  Start (){
// 100 keeps the 10-unit charge trigger off until a bullet has been measured.
DistBull = 100;

// Every 0.02 s this resets the bullet distance to 100, so a charge needs a fresh reading within 10
// units.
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
print ("dead..............");
}
// From the killing hit on, a dying creature neither attacks nor charges.
if(!gui_script.stopescene && count < 5)
{
// The cast truncates, so 24.9 counts as 24 and is inside swing range.
Distanc = (int)Vector3.Distance(Target.position, transform.position);
Attack();
// This searches for a bullet again every frame, after Attack has already searched once.
bullet = GameObject.FindGameObjectWithTag("Bullet");
if(bullet)
{
DistBull = (int)Vector3.Distance(bullet.transform.position,transform.position);
print("buu="+DistBull);
}
// Active is never cleared, so this charge happens at most once.
if(DistBull <10 && dead==false && Active == false)
{
Active = true;
CancelInvoke("Running");
CancelInvoke("Walk_To_Player");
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
// The first hit swings, cancels the bullet-triggered run, and starts the other run after 1 s.
if(count == 1)
{
dead = true;
CancelInvoke("Walk_To_Player2");
CancelInvoke("Running2");
animation.Play("swing",PlayMode.StopSameLayer);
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
// The 4 s delay leaves time for the die animation.
Destroy(gameObject,4);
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
animation.Play("swing",PlayMode.StopSameLayer);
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
GUI.DrawTexture(new Rect( 0, 0, Screen.width, Screen.height), Bloodtex);

}
}
void devalue(){
if(!gui_script.stopescene)
DistBull = 100;
}
public void Dam(){
	if(!gui_script.stopescene)
	{
// The first call only records the time. Then 5 health is taken every 0.2 s, which is 25 per
// second.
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
	// The single & evaluates both sides. Sound needs a running scene and sound switched on.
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
