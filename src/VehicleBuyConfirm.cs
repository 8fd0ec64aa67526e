/*
 * Confirmation dialog where No destroys its own GameObject and Yes requests a package purchase
 * through the GameManager singleton.
 */
using UnityEngine;

public class VehicleBuyConfirm : MonoBehaviour
{
	public UILabel displayText;

	public void ClickNo()
	{
		Object.Destroy(gameObject);
	}

	public void ClickYes()
	{
		SingeltonBase<GameManager>.Instance.PurchasePackage("com.brilaro.borderpolice.adventure.sim3d.unlockall");
	}
}
