/*
 * Sells one gun per button, chosen by the object's name, with ownership kept as bit flags in the
 * gunType preference and coins in the money preference. Start works out which flag this gun uses
 * and whether it is already set; OnClick refuses an owned gun, otherwise deducts the price, sets
 * the flag and reports through the sibling Notice.
 */
using UnityEngine;

public class BuyGuns : MonoBehaviour {
    private int price = 2000;
    Notice notice;
    bool hasTheGun;
    int gunType;
    int gun;
    string gunName;

	// Use this for initialization
	void Start () {
        gunType = PlayerPrefs.GetInt("gunType", 0);
        if (gameObject.name == "Gun1")
        {
            price = 1000;
            // gun is the flag value: Gun1 is bit 0 (1), Gun2 bit 1 (2), up to Gun6 bit 5 (32),
            // matching the shifts tested in the other branches.
            gun = 1;
            gunName = "M16A2";
            if ((gunType & 1) == 1)
            {
                hasTheGun = true;
            }
        }
        else if (gameObject.name == "Gun2")
        {
            price = 1000;
            gun = 2;
            gunName = "W066";
            if (((gunType>>1) & 1) == 1)
            {
                hasTheGun = true;
            }
        }
        else if (gameObject.name == "Gun3")
        {
            price = 2000;
            gun = 4;
            gunName = "M870";
            if (((gunType >>2 )& 1) == 1)
            {
                hasTheGun = true;
            }
        }
        else if (gameObject.name == "Gun4")
        {
            price = 5000;
            gun = 8;
            gunName = "Barrett";
            if (((gunType >>3 )& 1) == 1)
            {
                hasTheGun = true;
            }
        }
        else if (gameObject.name == "Gun5")
        {
            price = 5000;
            gun = 16;
            gunName = "M134";
            if (((gunType >>4 )& 1) == 1)
            {
                hasTheGun = true;
            }
        }
        else if (gameObject.name == "Gun6")
        {
            price = 10000;
            gun = 32;
            gunName = "Bazooka";
            if (((gunType >>5 )& 1) == 1)
            {
                hasTheGun = true;
            }
        }

        // The Notice must be a sibling object named Notice under the same parent.
        notice = gameObject.transform.parent.Find("Notice").GetComponent<Notice>();
	}

    void OnClick()
    {
        if (hasTheGun)
        {
            notice.Show("You already have the gun!");
            return;
        }
        if (PlayerPrefs.GetInt("money",0) >= price)
        {
           
            PlayerPrefs.SetInt("money", PlayerPrefs.GetInt("money") - price);
            gameObject.transform.parent.Find("LabelCoin").GetComponent<UILabel>().text = ""+PlayerPrefs.GetInt("money",0);
            hasTheGun = true;
            // Adding the flag sets its bit because the hasTheGun check above returns first for an
            // owned gun; for example, gunType 1 plus Gun3's 4 gives 5.
            PlayerPrefs.SetInt("gunType", PlayerPrefs.GetInt("gunType", 0) + gun);
            notice.Show("You get "+gunName);
        }
        else
        {
            notice.Show("Not Enough Money!");
        }
    }
}
