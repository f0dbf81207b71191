/*
 * A power-up button that is bought with gold and used by dragging it onto the board. A click buys
 * one if the stored gold covers the cost kept under the object's name plus Cost; otherwise it
 * opens the buy-gold screen. The stock is kept under the name plus Inventory. Pressing with stock
 * starts a drag, and Update moves an icon with the pointer. Releasing over a panel spends one item
 * and runs the power chosen by itemType at that panel. The label shows x count while stock remains
 * and the price once it runs out.
 */
using UnityEngine;

public class UseItem : MonoBehaviour
{
    public enum ItemType
    {
        special6,
        special5,
        horizontal,
        vertical,
        bomb
    }

    int ItemCost;
    int ItemInInventory;
    string SpecialName;
    string SpecialItemCost;
    string SpecialItemInventory;
    GameObject GoldIcon;
    GameObject GoldTxt;
    GameObject InventoryTxt;
    int GoldAmount;
    public GameObject BuyGoldScreen;


    tk2dTextMesh movesText;
    public GameObject dragIcon;
    GameObject iconObj;
    public ItemType itemType;
    bool isDragging;


    // Use this for initialization
    void Start()
    {
        
        isDragging = false;
        iconObj = null;
        
        SpecialName = gameObject.transform.name;
        GoldAmount = PlayerPrefs.GetInt("Gold");
        SpecialItemCost = SpecialName + "Cost";
        // An object named Special1 reads the Special1Cost key written by LaunchController; a
        // missing key gives a cost of 0.
        ItemCost = PlayerPrefs.GetInt(SpecialItemCost);
        SpecialItemInventory = SpecialName + "Inventory";
        ItemInInventory = PlayerPrefs.GetInt(SpecialItemInventory);

        GoldIcon = GameObject.Find(SpecialName + "/GoldIcon");
        GoldTxt = GameObject.Find(SpecialName + "/GoldTxt");
        InventoryTxt = GameObject.Find (SpecialName + "/InventoryTxt");

        // The two checks cover every count: a stock of at least one shows x count, and anything
        // lower shows the gold price.
        if (ItemInInventory >= 1)
        {
            InventoryTxt.renderer.enabled = true;
            GoldIcon.renderer.enabled = false;
            GoldTxt.renderer.enabled = false;
            GameObject.Find(SpecialName + "/InventoryTxt").GetComponent<tk2dTextMesh>().text = "x " + (ItemInInventory).ToString();
        }

        if (ItemInInventory < 1)
        {
            InventoryTxt.renderer.enabled = false;
            GoldIcon.renderer.enabled = true;
            GoldTxt.renderer.enabled = true;
            GameObject.Find(SpecialName + "/GoldTxt").GetComponent<tk2dTextMesh>().text = (ItemCost).ToString();

        }
    }

    void OnClick()
    {
    GoldAmount = PlayerPrefs.GetInt("Gold");

    
        // Uses the cost read in Start, and each purchase adds exactly one item. For example, gold
        // 50 and cost 20 leave 30 gold and raise the stock by one.
        if(ItemCost <= GoldAmount)
        {
            GoldAmount = GoldAmount - ItemCost;
            ItemInInventory = ItemInInventory + 1;
            InventoryTxt.renderer.enabled = true;
            GoldIcon.renderer.enabled = false;
            GoldTxt.renderer.enabled = false;
            
            PlayerPrefs.SetInt("Gold", GoldAmount);
            PlayerPrefs.SetInt(SpecialItemInventory, ItemInInventory);
            PlayerPrefs.Save();
            GameObject.Find("CurrentGold/GoldTxt").GetComponent<tk2dTextMesh>().text = (GoldAmount).ToString();
            GameObject.Find(SpecialName + "/InventoryTxt").GetComponent<tk2dTextMesh>().text = "x " + (ItemInInventory).ToString();
            
        }
    
        else if (BuyGoldScreen != null)
        {
            Instantiate(BuyGoldScreen);
        }        
    }

    void OnMouseDown()
    {
        // A drag starts only with stock and while isGameOver is false. hoverOverPanel is cleared
        // here so that a value set before this press is not used on release.
        if (ItemInInventory > 0 && !JMFUtils.gm.isGameOver)
        {
            isDragging = true;

            JMFRelay.hoverOverPanel = null;
        }
    }

    void OnMouseUp()
    {
        if (isDragging)
        {
            if (JMFRelay.hoverOverPanel != null)
            {
                // The item is spent before its power runs, and releasing away from a panel spends
                // nothing.
                useAnItem();

                switch (itemType)
                {
                    case ItemType.special6:
                        JMFUtils.gm.pieceManager.GetComponent<SpecialSix>().doPower6Match(JMFRelay.hoverOverPanel);
                        break;
                    case ItemType.special5:
                        // The coroutine is started on this component with a 2-second argument, so
                        // it stops if this object is destroyed.
                        StartCoroutine(JMFUtils.gm.pieceManager.GetComponent<SpecialFive>().doPower5Match(JMFRelay.hoverOverPanel, 2f));
                        break;
                    case ItemType.horizontal:
                        JMFUtils.gm.pieceManager.GetComponent<HorizontalPiece>().doPowerHorizontal(JMFRelay.hoverOverPanel);
                        break;
                    case ItemType.vertical:
                        JMFUtils.gm.pieceManager.GetComponent<VerticalPiece>().doPowerVertical(JMFRelay.hoverOverPanel);
                        break;
                    case ItemType.bomb:
                        JMFUtils.gm.pieceManager.GetComponent<BombPiece>().doPowerTMatch(JMFRelay.hoverOverPanel);
                        break;
                }
            }

            if (iconObj != null)
            {
                Destroy(iconObj);
            }
        }
        isDragging = false;
    }

    void Update()
    {
        if (isDragging)
        {
            if (iconObj == null)
            {
                // One icon is created per drag and destroyed in OnMouseUp.
                iconObj = Instantiate(dragIcon) as GameObject;
            }

            iconObj.transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));
        }
    }

    void useAnItem()
    {
        GoldAmount = PlayerPrefs.GetInt("Gold");
        // The cost is re-read so the price shown when the stock runs out matches the stored value.
        ItemCost = PlayerPrefs.GetInt(SpecialItemCost);
        // A count of 2 or more drops by one and keeps the x count label, so 3 becomes x 2. Exactly
        // 1 drops to 0 and switches the label back to the price. A count of 0 changes nothing.
        if (ItemInInventory >= 2)
        {
            ItemInInventory = ItemInInventory - 1;
            InventoryTxt.renderer.enabled = true;
            GoldIcon.renderer.enabled = false;
            GoldTxt.renderer.enabled = false;
            PlayerPrefs.SetInt(SpecialItemInventory, ItemInInventory);
            PlayerPrefs.Save();
            GameObject.Find(SpecialName + "/InventoryTxt").GetComponent<tk2dTextMesh>().text = "x " + (ItemInInventory).ToString();
            
        }
        
        else if (ItemInInventory == 1)
        {
            ItemInInventory = 0;
            PlayerPrefs.SetInt(SpecialItemInventory, ItemInInventory);
            PlayerPrefs.Save();
            InventoryTxt.renderer.enabled = false;
            GoldIcon.renderer.enabled = true;
            GoldTxt.renderer.enabled = true;
            GameObject.Find(SpecialName + "/GoldTxt").GetComponent<tk2dTextMesh>().text = (ItemCost).ToString();
        }
    }
}
