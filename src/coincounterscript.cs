/*
 * Coin pickup: a Player-tagged collider entering adds one to the shared run coin count and removes
 * the coin.
 */
using UnityEngine;

public class coincounterscript : MonoBehaviour
{
    int coin;


    private void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag=="Player")
        {
            playermovement.coinscore+=1;
            Destroy(gameObject);
        }
    }
}
