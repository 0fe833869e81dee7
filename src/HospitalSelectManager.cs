/*
 * Runs the hospital selection screen. Awake copies the star requirements from GlobalVariables,
 * shows the star count and shows or hides each lock of World2 to World8 from its saved key.
 * SelectHospital stores an allowed choice and loads the doctor menu.
 */
using UnityEngine;
using UnityEngine.UI;

public class HospitalSelectManager : MonoBehaviour {

	public Text numberOfStarsText;

	public int world2StarsRequirement;
	public int world3StarsRequirement;
	public int world4StarsRequirement;
	public int world5StarsRequirement;
	public int world6StarsRequirement;
	public int world7StarsRequirement;
	public int world8StarsRequirement;

	public static HospitalSelectManager hospitalSelectManager;

	void Awake()
	{
		world2StarsRequirement = GlobalVariables.hospital2requirement;
		world3StarsRequirement = GlobalVariables.hospital3requirement;
		world4StarsRequirement = GlobalVariables.hospital4requirement;
		world5StarsRequirement = GlobalVariables.hospital5requirement;
		world6StarsRequirement = GlobalVariables.hospital6requirement;
		world7StarsRequirement = GlobalVariables.hospital7requirement;
		world8StarsRequirement = GlobalVariables.hospital8requirement;

		numberOfStarsText.text = GlobalVariables.numberOfStars.ToString();

		//the locks stay while the hospital is locked
		for (int i = 2; i <= 8; i++)
		{
			// Only a saved value of exactly "0" counts as locked, and then both the frame's Lock
			// and the LockCover show.
			bool locked = PlayerPrefs.GetString("OtkljucanaBolnica" + i) == "0";
			GameObject world = GameObject.Find("World" + i);
			world.transform.GetChild(0).GetChild(1).gameObject.SetActive(locked);
			world.transform.GetChild(1).gameObject.SetActive(locked);
		}

		hospitalSelectManager = this;
	}

	public void SelectHospital(int hospital)
	{
		// Hospital 1 is always allowed. A locked hospital does nothing: no choice is stored and no
		// scene loads.
		if (hospital == 1 || PlayerPrefs.GetString("OtkljucanaBolnica" + hospital) != "0")
		{
			GlobalVariables.selectedHospital = hospital;
			Application.LoadLevel((int)levels.DoctorMenu);
		}
	}
}
