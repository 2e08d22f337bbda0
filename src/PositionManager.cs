/*
 * Ranks the race cars every frame and shows the player's place as an ordinal on screen, passing it
 * on through the Position PlayerPrefs key.
 */
using UnityEngine;

public class PositionManager : MonoBehaviour {

	public LapManager[] allCars;
	public LapManager[] carOrder;

	public UnityEngine.UI.Text positionNumber;
    public int positon;
  

    // Use this for initialization
    public void Start () {
		// Start sizes carOrder to match allCars before Update fills it by slot.
		carOrder = new LapManager[allCars.Length];
        positon = 0;
		

    }
	
	// Update is called once per frame
	public void Update () {
        if(!Constants.Isgameover)
        {
            for (int x = 0; x < allCars.Length; x++)
            {
                if (!allCars[x].iscompleted)
                {
                    // CompareDistanceToOthers returns a one-based place, so subtracting one gives
                    // the carOrder slot; cars that have finished are skipped and keep their last
                    // slot.
                    int CarPosition = allCars[x].CompareDistanceToOthers(allCars) - 1;
                    carOrder[CarPosition] = allCars[x];

                    // setting the player position 
                    if (carOrder[CarPosition].gameObject.tag == "Player")
                    {
                        positon = CarPosition + 1;
                        PlayerPrefs.SetInt("Position", positon);

                    }
                }
            }

           int place = PlayerPrefs.GetInt("Position");
           // Only places 1 to 3 get their own suffix; every other place, such as 4, gets th.
           positionNumber.text = place.ToString() + (place == 1 ? "st" : place == 2 ? "nd" : place == 3 ? "rd" : "th");
        }
	}

    public int ReturnPosition()
    {
        return positon;

    }
}
