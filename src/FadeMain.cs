/*
 * Shows a full-screen image that fades out, and, when an object named "RateBoxPrefab" exists at
 * Awake, first spends one frame per step building the main menu behind it. Frame 0 creates the
 * Main prefab with its MainUI, scroll snapping and grid layout disabled. Frames 1 to 11 add map
 * pieces 0 to 10 under Scroll/Panel, and frame 13 creates Sound. Frame 16 re-enables everything
 * and hides the loading bar. Only then does the one-second fade start, ending with the object
 * destroying itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class FadeMain : MonoBehaviour {
	Image img;
	Image load;
	MainUI main;
	ScrollSnapRect scroll;
	bool haveMain;
	private float time = 1;
	void Awake () {
		haveMain = GameObject.Find("RateBoxPrefab")!=null;
		if(!haveMain){
			return;
		}
	}
	
	void Start () {
		img = GetComponentInChildren<Image>();
		if(haveMain){
			load = transform.Find("load").GetChild(0).GetComponent<Image>();
		}
		Lib.setAlpha(img, 1);
	}
	private float index;
	void Update () {
		// Each pass runs one step, increments index and returns, so the fade waits until all 17
		// steps (0 to 16) are done; index is a float, so index/15 divides as a float, e.g. index 5
		// loads "prefabs/MapUI/4" and fills the bar to about 0.33.
		if(haveMain && index<=16){
			if(index==0){
				GameObject o = Lib.loadGameObj(Lib.loadResource("prefabs/Main"));
				o.name = "Main";
				main = o.GetComponent<MainUI>();
				main.GetComponent<Canvas>().worldCamera = GameObject.Find("CameraUI").GetComponent<Camera>();
				scroll = o.GetComponentInChildren<ScrollSnapRect>();
				main.enabled = false;
				scroll.enabled = false;
				load.fillAmount = index/15;
				main.GetComponentInChildren<UnityEngine.UI.GridLayoutGroup>().enabled = false;
			}else if(index<12){
				GameObject o = Lib.loadGameObj(Lib.loadResource("prefabs/MapUI/"+(index-1)));
				o.transform.SetParent(main.transform.Find("Scroll/Panel"));
				o.transform.localScale = Vector3.one;
				o.transform.localPosition = Vector3.zero;
				o.name = (index-1)+"";
				load.fillAmount = index/15;
			}else if(index==12){
				load.fillAmount = 1;
				load.fillAmount = index/15;
			}else if(index==13){
				GameObject o = Lib.loadGameObj(Lib.loadResource("prefabs/Sound"));
				o.name = "Sound";
				load.fillAmount = index/15;
			}else if(index==14){
				load.fillAmount = index/15;
			}else if(index==15){
				load.fillAmount = 1;
				load.fillAmount = index/15;
			}else if(index==16){
				main.enabled = true;
				scroll.enabled = true;
				load.transform.parent.gameObject.SetActive(false);
				main.GetComponentInChildren<UnityEngine.UI.GridLayoutGroup>().enabled = true;
			}
			index++;
			return;
		}
		// time starts at 1, so the fade lasts about one second; clamping to 0 lets the final frame
		// draw fully transparent before the deferred Destroy.
		time-=Time.deltaTime;
		if(time<0){
			time = 0;
			Destroy(gameObject);
		}
		Lib.setAlpha(img, time);
	}
}
