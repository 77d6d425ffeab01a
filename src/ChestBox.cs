/*
 * A weapon chest the player buys with cash. Awake keeps only the weapons marked available. While
 * the chest is unopened, the player entering its trigger registers it with GameController, and
 * leaving unregisters it. OpenBox compares the stored cash with openPrice, charges it and starts a
 * coroutine that flickers through the available weapon meshes for a random time. It then hides the
 * last mesh shown and gives the player the matching weapon by selecting it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class WeaponGift
{
    public string name;
    public GameObject weaponMesh;
    public int weaponIndex;
    public int weaponammo;
    public bool isAvailable;
}

public class ChestBox : MonoBehaviour
{

    [SerializeField]
    private WeaponGift[] weapons;
    [SerializeField]
    private Animator animBox;

    private List<WeaponGift> availableWeapons = new List<WeaponGift>();
    public int openPrice;
    private bool isOpened;

    private WeaponBehavior weaponComponent;


    void Awake()
    {
        InitAvailableWeaponsList();
    }

    void InitAvailableWeaponsList()
    {
        foreach (WeaponGift weapon in weapons)
        {
            if (weapon.isAvailable)
            {
                availableWeapons.Add(weapon);
            }
        }
    }

    void OnTriggerEnter(Collider col)
    {
        if (col.tag.Equals("Player") && !isOpened)
        {
            GameController.instance.RegisterChestBox(this);
        }
    }

    void OnTriggerExit(Collider col)
    {
        if (col.tag.Equals("Player"))
        {
            GameController.instance.UnRegisterChestBox(this);
        }
    }

    public void OpenBox(System.Action response)
    {


        int currentCoins = GameConfiguration.GetIntegerGameKeyValue(GameConfiguration.gameCashKey);
        // The response callback runs before the price check, so it fires whether or not the box
        // opens.
        response();
        if (openPrice <= currentCoins)
        {
            // The cash key is given the negated price, through the same call LootBoxController
            // uses to add reward amounts.
            GameConfiguration.SetVariableIntegerGameKeyValue(GameConfiguration.gameCashKey, -openPrice);
            GameController.instance.InitCashInHand();
            OpenTheBox();
        }
        else
        {
            Debug.Log("not opening");
            GameController.instance.NotEnoughCash();
        }
    }

    void OpenTheBox()
    {
        isOpened = true;
        animBox.enabled = true;

        animBox.SetBool("Open", true);

        StartCoroutine(WaitBeforeRandomWeapon(0.5f));
    }

    IEnumerator WaitBeforeRandomWeapon(float t)
    {
        int cycleIndex = 0;
        // Each pass subtracts 0.2 and waits 0.15 s. A timer of 3.0 gives about 15 mesh changes,
        // roughly 2.25 s of cycling after the 0.5 s delay.
        float timer = Random.Range(2f, 4.5f);
        Debug.Log(timer);
        yield return new WaitForSeconds(t);

        while (timer > 0.1f)
        {
            timer -= 0.2f;
            foreach (WeaponGift w in availableWeapons)
            {
                w.weaponMesh.SetActive(false);
            }
            // This indexes availableWeapons directly, so at least one weapon must be marked
            // available.
            availableWeapons[cycleIndex].weaponMesh.SetActive(true);
            cycleIndex++;
            if (cycleIndex >= availableWeapons.Count)
            {
                cycleIndex = 0;
            }
            yield return new WaitForSeconds(0.15f);
        }

        // cycleIndex has moved one past the mesh left showing; step back to it.
        cycleIndex = (cycleIndex + availableWeapons.Count - 1) % availableWeapons.Count;
        Debug.Log(cycleIndex);

        availableWeapons[cycleIndex].weaponMesh.SetActive(false);
        animBox.SetBool("Open", false);

        // weaponIndex is treated as 1-based, so weaponIndex 3 picks weaponOrder[2].
        weaponComponent = GameController.instance.playerWeapons.weaponOrder[availableWeapons[cycleIndex].weaponIndex - 1].GetComponent<WeaponBehavior>();
        weaponComponent.haveWeapon = true;

        StartCoroutine(GameController.instance.playerWeapons.SelectWeapon(availableWeapons[cycleIndex].weaponIndex - 1, false, false));
    }
}
