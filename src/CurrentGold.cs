/*
 * Shows the gold total stored in PlayerPrefs under Gold in the child text object GoldTxt. On click
 * it opens the buy-gold screen if one is assigned, then re-reads and shows the total.
 */
using UnityEngine;

public class CurrentGold : MonoBehaviour
{

    private GameObject GoldTxt;
    private string SpecialName;
    public GameObject BuyGoldScreen;
    private int GoldAmount;

    // Use this for initialization
    void Start()
    {
        SpecialName = gameObject.transform.name;
        GoldAmount = PlayerPrefs.GetInt("Gold");

        // The label is found by a path built from this object's own name, so it must be a child
        // named GoldTxt.
        GameObject.Find(SpecialName + "/GoldTxt").GetComponent<tk2dTextMesh>().text = GoldAmount.ToString();
        }
    
    
    void OnClick()
    {
        if(BuyGoldScreen != null)
             
            {
            Instantiate(BuyGoldScreen);
            }
        
        GoldAmount = PlayerPrefs.GetInt("Gold");
        GameObject.Find(SpecialName + "/GoldTxt").GetComponent<tk2dTextMesh>().text = GoldAmount.ToString();
    }
}
