using UnityEngine;

/// <summary>
/// Deals the five card backs that go with RandomCard's five cards and flags the one in the correct
/// slot.
/// </summary>
public class RandomCardBack : MonoBehaviour
{
    public GameObject shuffleCardBack;

    public void setCardBack(int randomJawaban)
    {
        // Removes the previous deal's backs, as RandomCard.destroyAll removes the old cards.
        GameObject[] clones = GameObject.FindGameObjectsWithTag("Kartu Belakang");
        for (int i = 0; i < clones.Length; i++)
        {
            Destroy(clones[i]);
        }

        for (int i = 0; i < 5; i++)
        {
            GameObject shuffleCardBackClone = Instantiate(shuffleCardBack);
            shuffleCardBackClone.transform.SetParent(gameObject.transform.parent, false);
            shuffleCardBackClone.GetComponent<CardBackEvent>().CheckFlag = (i == randomJawaban);
        }
    }
}
