using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fills while the lightning special recharges.
/// </summary>
public class powerRechargeMeter : MonoBehaviour {

    public Image image;
    public static powerRechargeMeter powerRechargeMeter_INST;

	// Use this for initialization
	void Start () {
        powerRechargeMeter_INST = this;
	}

    public void SetMeterFill(float timePass, float rechargeTime)
    {
        image.fillAmount = timePass / rechargeTime;
    }
}
