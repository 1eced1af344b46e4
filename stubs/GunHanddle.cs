// Stand-in for the rifle of an asset kit that no registry serves: a small working replacement,
// written from its callers in GameManager. It counts a kill as the shot animal's own script would.
using UnityEngine;

public class GunHanddle : MonoBehaviour {

	public static GunHanddle Instance;
	public int ClipSize = 5, Ammo, ZoomLevel = 1, MaxZoom = 4;
	public bool Zoomed;
	public float Sway = 1;

	void Awake(){
		Instance = this;
	}

	void Start(){
		Ammo = ClipSize;
		gui_script.ShowZoomSlider = false;
	}

	// A round from the clip hits the first live target, if any is left.
	public void Shoot()
	{
		if (Ammo <= 0)
			return;
		Ammo--;
		foreach (GameObject target in GameObject.FindGameObjectsWithTag ("dianasor")) {
			target.SetActive (false);
			ScoreManager.Instance.TargerCount++;
			gui_script.currentscore++;
			return;
		}
	}

	public void Reload()
	{
		Ammo = ClipSize;
	}

	public void Zoom()
	{
		Zoomed = !Zoomed;
		gui_script.ShowZoomSlider = Zoomed;
	}

	public void ZoomAdjust(int step)
	{
		if (Zoomed)
			ZoomLevel = System.Math.Clamp (ZoomLevel + step, 1, MaxZoom);
	}

	public void HoldBreath(int sway)
	{
		Sway = sway;
	}
}
