/*
 * Runs a pickup that a player collects: a star worth money, or one of four power-ups. After an
 * optional delay it flies to a landing point on a curve, then waits out a lifetime that starts at
 * 25 seconds, and shrinks away if nobody takes it. A player within range pulls it in with growing
 * speed. Contact plays the glow, applies the type's effect and deactivates the object with scale
 * reset to 2, so it can be reused. initStar resets every per-spawn flag for that reuse.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Pathfinding;

public class ItemDrop : NormalWalker {
	private float timeLive = 25;
	private GameObject glowEff;
	private Vector3 lastScale;
	private int type;
	private Vector3[] to;
	/// <summary>
	/// Values for type; BOMB through ENERGY pass type minus one to receiveItem.
	/// </summary>
	public const int STAR = 0, BOMB = 1, HEAL = 2, SHIELD=3, ENERGY=4;
	public void setType(int t){
		type = t;
	}
	public void setTo(Vector3[] vTo){
		to = vTo;
	}
	private bool isHomming;
	private float timeHomming;
	private bool starDie;
	private bool isUpdate = true;
	private bool flyIn;
	private float detalV = 10;
	private float timeFall;
	private RaycastHit hit;
	private bool starOnGround;
	private void Awake(){
		glowEff = Lib.loadGameObj(LoadResources.glow);
		glowEff.SetActive(false);
	}
	void Start () {
		initStar();
	}
	public void updateCurved(){
		if(!isUpdate){
			return;
		}
		timeFall += Time.deltaTime;
		// Turns the item so its up axis matches to[1] in a single step each frame, so the moves
		// below run along that direction.
		transform.rotation = Quaternion.FromToRotation(transform.up, to[1])*transform.rotation;
		// For the first 0.2 seconds the item rises along to[1], then sinks back, while MoveTowards
		// pulls it to to[0] at 20 units per second; this gives the arc.
		if(!isHomming){
			transform.position += transform.up*10*Time.deltaTime;
			timeHomming+=Time.deltaTime;
			if(timeHomming>0.2f){
				isHomming = true;
			}
		}else{
			transform.position -= transform.up*10*Time.deltaTime;
		}
		transform.position = Vector3.MoveTowards(transform.position, to[0], Time.deltaTime*20);
		if(Vector3.Distance(transform.position, to[0])<=0.2f){
			transform.position = to[0];
			transform.up = to[1];
			isUpdate = false;
			glowEff.transform.position = transform.position;
			glowEff.transform.rotation = transform.rotation;
			starOnGround = true;
		}
	}
	bool way;
	float tWay;
	float delay;
	/// <summary>
	/// Hides child 0 until Update counts the delay down.
	/// </summary>
	public void setDelay(float t){
		delay = t;
		transform.GetChild(0).gameObject.SetActive(false);
	}
	int money;
	internal bool notUpdate;
	void Update () {
		// With delay 0 this still takes one frame: delay goes negative, child 0 is shown, and the
		// frame ends.
		if(delay>=0){
			delay-=Time.deltaTime;
			if(delay<=0){
				transform.GetChild(0).gameObject.SetActive(true);
			}
			return;
		}
		if(!gameObject.activeSelf) return;
		timeLive -= Time.deltaTime;
		// With notUpdate set the flight is skipped, and the item counts as landed where it stands.
		if(!notUpdate){
			updateCurved();
		}else{
			isUpdate = false;
		}
		if(isUpdate){
			return;
		}
		// Lerp at rate 5 shrinks the scale each frame until x drops below 0.1; only a star that
		// had landed reports a missed gem.
		if(starDie){
			transform.localScale = Vector3.Lerp(transform.localScale, Vector3.zero, Time.deltaTime *5);
			if(transform.localScale.x<=0.1f){
				gameObject.SetActive(false);
				gameObject.transform.localScale = Vector3.one *2;
				if(type==STAR){
					if(starOnGround){
						Mission.missGem();
					}
				}
			}
			return;
		}
		if(timeLive<0){
			timeLive = 0;
			starDie = true;
		}
		if(Main.p == null){
			return;
		}
		if(!flyIn){
			// Pickup radius grows with the level of item 4, e.g. level 2 gives 7 units; collection
			// needs 1 unit.
			if(Vector3.Distance(Main.p.transform.position, transform.position)<=5+Item.getItem(4).getLevel()){
				if(Vector3.Distance(Main.p.transform.position, transform.position)<=1 && !flyIn){
					glowEff.transform.position = transform.position;
					glowEff.transform.rotation = transform.rotation;
					flyIn = true;
					Lib.reActiveParticle(glowEff);
					glowEff.SetActive(true);
					gameObject.SetActive(false);
					gameObject.transform.localScale = Vector3.one*2;
					if(type==STAR){
						Main.addMoneyOnMap(money);
						Main.sound.PlaySound(6);

					}
					if(type==BOMB){
						Main.sound.PlaySound(61);
						Main.getInstance().receiveItem(0);
					}
					if(type==HEAL){
						Main.sound.PlaySound(61);
						Main.getInstance().receiveItem(1);

					}
					if(type==SHIELD){
						Main.sound.PlaySound(61);
						Main.getInstance().receiveItem(2);

					}
					if(type==ENERGY){
						Main.sound.PlaySound(61);
						Main.getInstance().receiveItem(3);
					}
				}
				// Pull speed rises by 0.5 each frame from 10 up to 100 (after 180 frames), scaled
				// by Main.scale().
				detalV +=0.5f;
				if(detalV>100){
					detalV = 100;
				}
				transform.position = Vector3.MoveTowards(transform.position, Main.p.transform.position, detalV*Time.deltaTime*Main.scale());
				Main.setGroundTransform(gameObject);
				return;
			}
			// An idle star spins child 0 about world up at 50 degrees per second and reverses
			// every second.
			if(type==STAR){
				tWay+=Time.deltaTime;
				if(tWay>1){
					tWay = 0;
					way = !way;
				}
				transform.GetChild(0).RotateAround(transform.GetChild(0).position, Vector3.up, way?50*Time.deltaTime:-50*Time.deltaTime);
			}
		}else{
			Vector3 vMoney = Main.moneyUI.transform.position+new Vector3(0, 0, 12);
			Vector3 t = Camera.main.ScreenToWorldPoint(vMoney);
			transform.position = Vector3.MoveTowards(transform.position, t , 50*Time.deltaTime);
			if(Vector3.Distance(transform.position, t)<=0.2f){
				gameObject.SetActive(false);
				gameObject.transform.localScale = Vector3.one*2;
			}
		}
	}
	public void setMoney(int m){
		money = m;
	}
	public void setTimeLive(float t){
		timeLive = t;
	}
	public void initStar(){
		starOnGround = false;
		timeFall = 0;
		isHomming = false;
		delay = 0;
		timeHomming = 0;
		isUpdate = true;
		flyIn = false;
		starDie = false;
		if(!notUpdate){
			setTimeLive(25);
			// Adds a random integer tilt of 0 to 59 degrees about x; items with notUpdate keep
			// their lifetime and rotation.
			transform.Rotate(new Vector3(Random.Range(0,60),0,0 ));
		}
		detalV = 10;
	}
}
