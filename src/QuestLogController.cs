/*
 * Shows the first quest in QuestManager's list as a title plus one text row per required item,
 * reading held counts from the inventory. Update builds the rows once while a quest is open and
 * not completed, and isOn stops it from rebuilding them every frame. The rows are torn down when
 * the list empties or the quest completes. Pickup notifications from the inventory rebuild the
 * rows so the counts stay current.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class QuestLogController : MonoBehaviour {

    private bool isQuestAvailable;

	public QuestManager QuestManager;
    public Image BG;
    public Text Title;
    public GameObject TextPrefab;
    public GameObject GridManager;
    public List<GameObject> texts;

    private bool isOn;

    private Quest currentQuest;

    // Use this for initialization
    void OnEnable () {
		
		QuestManager.inventory.AddEventListener<PickupNotifEvent>(UpdateUI);
	}
	
    private void OnDisable()
    {
		QuestManager.inventory.RemoveEventListener<PickupNotifEvent>(UpdateUI);
	}

    private void Awake()
    {
		// Awake runs before OnEnable, so this found instance replaces any assigned one before the
		// inventory listener is added.
		QuestManager = FindObjectOfType<QuestManager>();
	}

    // Update is called once per frame
    void Update () {

        if(QuestManager.QuestList.Count > 0)
        {
            currentQuest = QuestManager.QuestList[0];
        }
		
        if(currentQuest != null && !isOn && !currentQuest.isCompleted)
        {
            BG.enabled = true;
            Title.text = currentQuest.QuestID;

            foreach(var QuestItem in currentQuest.QuestItems)
            {
                GameObject temp = Instantiate(TextPrefab);
                temp.GetComponent<Text>().text = QuestItem.ItemData.Name + ": ";

                //Check Inventory
                temp.GetComponent<Text>().text += QuestManager.inventory.ItemCount(QuestItem.ItemData).ToString();
                // For example, holding 2 of 5 needed gives the row text "name: 2/5".
                temp.GetComponent<Text>().text += "/" + QuestItem.StackCount;

                temp.transform.SetParent(GridManager.transform, false);
                texts.Add(temp);
            }

            isOn = true;
        }

        // This check runs every frame, so while the list is empty or the quest is completed the UI
        // is cleared each frame.
        if((currentQuest == null && isOn) || (QuestManager.QuestList.Count == 0 || currentQuest.isCompleted))
        {
            BG.enabled = false;
            Title.text = string.Empty;

            foreach (var text in texts)
            {
                Destroy(text);
            }
            texts.Clear();

            isOn = false;
        }


	}

    /// <summary>
    /// Clears and rebuilds every row instead of editing counts in place.
    /// </summary>
    void UpdateUI(PickupNotifEvent e)
    {
        foreach (var Obj in texts)
        {
            Destroy(Obj);
        }
        texts.Clear();

        if (currentQuest == null)
            return;

        foreach (var QuestItem in currentQuest.QuestItems)
        {
            GameObject temp = Instantiate(TextPrefab);
            temp.GetComponent<Text>().text = QuestItem.ItemData.Name + ": ";

            //Check Inventory
            temp.GetComponent<Text>().text += QuestManager.inventory.ItemCount(QuestItem.ItemData).ToString();
            temp.GetComponent<Text>().text += "/" + QuestItem.StackCount;

            temp.transform.SetParent(GridManager.transform, false);
            texts.Add(temp);
        }
    }
}
